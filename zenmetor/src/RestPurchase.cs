using System.IO;
using UnityEngine;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

/// <summary>
/// Rest purchase.
/// This call is used to validate both Android and IOS purchases. 
/// This a SYNCHRONOUS call to the IOS/Android stores.
/// An ASYNCHRONOUS purchase is initiated beforehand to get a token from the store.
/// On success call back is called with the user handle. Failure call back is call with 
/// a proper error message.
/// </summary> 
public class RestPurchase : NetworkRestCall {
	public delegate void Success(RestPurchase restPurchase, Purchase purchaseCallback, object callbackObject);
	public delegate void Failure(Error error, Purchase purchaseCallback, object callbackObject);
	public delegate void Purchase(bool successfulPurchase, object callbackObject);
	
	private ItemPurchasesRequest _payloadSent;
	private ItemPurchasesResponse _payloadReply;
	private Success _success;
	private Failure _failure;
	private Purchase _purchase;
	private object _callbackObject;
	
	public RestPurchase(List<string> itemIds, Purchase purchaseCallback, object callbackObject, Success successDelegate, Failure failureDelegate)  
	{
		_payloadSent = new ItemPurchasesRequest();
		for (int idx = 0; idx < itemIds.Count; idx++) {
			ItemQuantity itemQty = new ItemQuantity ();
			itemQty.itemId = itemIds [idx];
			itemQty.quantity = 1; // Only one item is purchased at a time
			_payloadSent.items.Add (itemQty);
		}
		
		_success = successDelegate;
		_failure = failureDelegate;
		_purchase = purchaseCallback;
		_callbackObject = callbackObject;
	}
	
	public ItemPurchasesResponse PayloadReply
	{
		get{ return _payloadReply;}
	}

	public override WWW Send () {
		
		MemoryStream stream = new MemoryStream();
		
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity ();
		NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		string url =  NetworkManager.Instance.Hostname + "/api/purchase";
		_wwwRequest = new WWW(url, stream.ToArray(), _httpHeader);
		
		gtLogger.LogWarning("FYI", "WebService Login attempted on {0}", url);
		return _wwwRequest;
	}
	
	public override void NetworkDone (NetworkRestWorker worker) 
	{
		if (!string.IsNullOrEmpty (_wwwRequest.error)) 
		{
			if(_retries > 0)
			{
				_retries--;
				worker.Retry(2.0f); 
				return;
			}

			Error serverError = null;
			if(_wwwRequest.error.Contains("400") == true) // Bad request
			{
	            MemoryStream instream = new MemoryStream(_wwwRequest.bytes);
	            serverError = NetworkManager.Instance.MySerializer.Deserialize(instream, null, typeof(Error)) as Error;
			}
			if(_failure != null)
			{
				_failure(serverError, _purchase, _callbackObject); 
			}
		}
		else
		{
         MemoryStream instream = new MemoryStream(_wwwRequest.bytes);
         _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(instream, null, typeof(ItemPurchasesResponse)) as ItemPurchasesResponse;


			NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

			if(_failure != null && _payloadReply.error != null && _payloadReply.error.message != Error.ErrorMessage.None)
			{
				_failure(_payloadReply.error, _purchase, _callbackObject);
			}
			else if(_success != null)
			{ 
				_success( this, _purchase, _callbackObject); 
			}
		}
		worker.Release();
	}
}
