/*
 * Registers a device push token at /api/regpush, marking it as iOS or Android, and reports the
 * outcome through a success or a failure delegate. Send stamps the payload security, serializes
 * the RegPushRequest and stores the WWW post. NetworkDone reads that post and, after any retries,
 * decodes a RegPushResponse or an Error.
 */
using System.IO;
using UnityEngine;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public class RestRegPush : NetworkRestCall {
	/// <summary>
	/// Handlers receive this call and read the response from PayloadReply.
	/// </summary>
	public delegate void Success(RestRegPush regPush);
	public delegate void Failure(Error error);
	
	private RegPushRequest _payloadSent;
	private RegPushResponse _payloadReply;
	private Success    _success;
	private Failure    _failure;

	// Push comes from native code, make it a string
	public RestRegPush(string platform, string pushToken, Success successDelegate, Failure failureDelegate)  {
		_payloadSent = new RegPushRequest();
		_payloadSent.deviceToken = pushToken;
		// The comparison is exact and case-sensitive: only "iOS" selects ios, while "ios",
		// "Android" or null all select android.
		if(platform == "iOS")
		{
			_payloadSent.deviceType = DeviceType.ios;
		}
		else
		{
			_payloadSent.deviceType = DeviceType.android;
		}
		_success = successDelegate;
		_failure = failureDelegate;
	}
	
	/// <summary>
	/// Holds the decoded RegPushResponse after a successful post, and null before.
	/// </summary>
	public RegPushResponse PayloadReply
	{
		get{ return _payloadReply;}
	}

	public override WWW Send () {
		
		MemoryStream stream = new MemoryStream();
		
		// Payload security is taken from NetworkManager each time Send runs.
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity ();
		NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

		// Resetting the shared headers means each post carries only Accept.
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		string url =  NetworkManager.Instance.Hostname + "/api/regpush";
		_wwwRequest = new WWW(url, stream.ToArray(), _httpHeader);
		
		gtLogger.LogWarning("FYI", "WebService Login attempted on {0}", url);
		return _wwwRequest;
	}
	
	public override void NetworkDone (NetworkRestWorker worker) 
	{
		if (!string.IsNullOrEmpty (_wwwRequest.error)) 
		{
			// While _retries stays above zero the post is retried; returning here skips
			// worker.Release.
			if(_retries > 0)
			{
				_retries--;
				worker.Retry(2.0f); 
				return;
			}
			
			Error serverError = null;
			// A "400" error text leads to decoding the body as an Error; any exception leaves
			// serverError null.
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
            _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(instream, null, typeof(RegPushResponse)) as RegPushResponse;

			// NetworkManager checks the reply's payload security before either callback.
			NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

			// An error of None or ErrSocialIdNotFound still counts as success.
			if(_failure != null && _payloadReply.error != null && _payloadReply.error.message != Error.ErrorMessage.None && _payloadReply.error.message != Error.ErrorMessage.ErrSocialIdNotFound)
			{
				_failure(_payloadReply.error);
			}
			else if(_success != null)
			{ 
				_success( this ); 
			}
		}
		// Reached after both final callbacks, never on a retry.
		worker.Release();
	}
}
