/*
 * Looks up base user information for a list of string ids by posting a FindUserBaseInfoRequest to
 * /api/finduserbase. The caller gets the outcome through a delegate. Send serializes the request
 * with NetworkManager's serializer and stores the WWW post. NetworkDone then reads that post,
 * retrying on transport errors and decoding the FindUserBaseInfoResponse on success.
 */
using System.IO;
using UnityEngine;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public class RestFindUserBaseInfo : NetworkRestCall {
	/// <summary>
	/// The passed call gives access to the decoded reply through PayloadReply.
	/// </summary>
	public delegate void Success(RestFindUserBaseInfo userInfo);
	public delegate void Failure(Error error);
	
	private FindUserBaseInfoRequest _payloadSent;
	private FindUserBaseInfoResponse _payloadReply;
	private Success    _success;
	private Failure    _failure;

	/// <summary>
	/// All ids in the list are appended to a new request.
	/// </summary>
	public RestFindUserBaseInfo(List<string> zenmetorIds, Success successDelegate, Failure failureDelegate)  {
		_payloadSent = new FindUserBaseInfoRequest();
		_payloadSent.zenmetorIds.AddRange(zenmetorIds);
		_success = successDelegate;
		_failure = failureDelegate;
	}
	
	public FindUserBaseInfoResponse PayloadReply
	{
		get{ return _payloadReply;}
	}

	public override WWW Send () {
		
		MemoryStream stream = new MemoryStream();
		
		// Payload security is attached on each Send, just before serialization.
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity ();
		NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

		// Only the Accept header is sent; earlier entries are removed.
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		string url =  NetworkManager.Instance.Hostname + "/api/finduserbase";
		_wwwRequest = new WWW(url, stream.ToArray(), _httpHeader);
		gtLogger.LogWarning("FYI", "WebService Login attempted on {0}", url);
		return _wwwRequest;
	}
	
	public override void NetworkDone (NetworkRestWorker worker) 
	{
		if (!string.IsNullOrEmpty (_wwwRequest.error)) 
		{
			// Retries go through the worker until _retries reaches zero, and the early return
			// leaves the worker unreleased.
			if(_retries > 0)
			{
				_retries--;
				worker.Retry(2.0f); 
				return;
			}
			
			Error serverError = null;
			// An error text containing "400" triggers an attempt to decode the body as an Error;
			// exceptions are swallowed.
			if(_wwwRequest.error.Contains("400") == true) // Bad request
			{
	            try
	            {
	                MemoryStream instream = new MemoryStream(_wwwRequest.bytes);
	                serverError = NetworkManager.Instance.MySerializer.Deserialize(instream, null, typeof(Error)) as Error;
	            }
	            catch(Exception) { }
			}
			if(_failure != null)
			{
				_failure(serverError); 
			}
		}
		else
		{
            MemoryStream instream = new MemoryStream(_wwwRequest.bytes);
            _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(instream, null, typeof(FindUserBaseInfoResponse)) as FindUserBaseInfoResponse;
			
			// Validation of the reply's payload security happens before deciding between success
			// and failure.
			NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

			// None and ErrSocialIdNotFound both fall through to _success.
			if(_failure != null && _payloadReply.error != null && _payloadReply.error.message != Error.ErrorMessage.None && _payloadReply.error.message != Error.ErrorMessage.ErrSocialIdNotFound)
			{
				_failure(_payloadReply.error);
			}
			else if(_success != null)
			{ 
				_success( this ); 
			}
		}
		// Final step for both the success and failure branches.
		worker.Release();
	}
}
