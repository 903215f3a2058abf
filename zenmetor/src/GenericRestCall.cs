using System.IO;
using System.Reflection;
using UnityEngine;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;
using System;

/// <summary>
/// The GenericRestCall class is used to call protobuf request/response posts as a 
/// separate job to the NetworkWorkerThread.
/// In Send() a protobuf request ('TRequest') and the restcommand is posted to the server. Data from the 
/// response is deserialized as a response ('TResponse').
/// Both the protobuf 'TRequest' and 'TResponse' classes must have a payloadSecurity as a field. 
/// Protobuf messages can be added to the Request class 'payloadSent' and included in the post.
/// 'onDone' us a callback function that will be notified on completion of the post.  
/// </summary>
/// <typeparam name="TRequest"></typeparam>
/// <typeparam name="TResponse"></typeparam>
public class GenericRestCall<TRequest, TResponse> : NetworkRestCall
	where TResponse : new() 
	where TRequest : new()
{
	public delegate void OnDone (TResponse response, bool success, Error error);
	
	private string _restCommand;
	private TRequest _payloadSent;
	private TResponse _payloadReply;
	private OnDone _onDone;
	
	/// <summary> 
	/// Construct a protobuf post to the guild guru server.
	/// The protobuf 'TRequest' and 'TResponse' classes must have a payloadSecurity as a field.  
	/// If the 'TResponse' error field is set, 'success' is false.
	/// </summary>
	/// <param name='request'>
	/// Protobuf message request and response classes to be placed in the class. 
	/// Container must have a payloadSecurity field.
	/// </param>
	/// <param name='restCommand'>
	/// Rest command e.g. register, login.
	/// </param>
	/// <param name='onDone'>
	/// Completed call back. Will be set true when the post was sucessfully delivered 
	/// and that no errors were sent in the 'TResponse' class field 'errors'. 
	/// </param>
	public GenericRestCall(TRequest request, string restCommand, OnDone onDone)
	{
		_payloadSent = request;
		_restCommand = restCommand;
		_onDone = onDone;
	}

	/// <summary>
	/// Send this request.
	/// </summary>
	public override WWW Send()
	{
		MemoryStream stream = new MemoryStream();
		
		// If the serializer has a payload security set the request payload security 
		if (NetworkManager.Instance.GetPayloadSecurity() != null)
		{
			PropertyInfo pi = typeof(TRequest).GetProperty("payloadSecurity");
			if(pi != null)
			{
				pi.SetValue(_payloadSent, NetworkManager.Instance.GetPayloadSecurity(), null);
			}
		}

		// Serialize the message request container of type 'TRequest'
		NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

		// Send serialized request steam to the server.
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");

		string uri =  NetworkManager.Instance.Hostname + _restCommand; // Because of WWW I cannot use Relative Uris :/
		_wwwRequest = new WWW(uri, stream.ToArray(), _httpHeader);
		return _wwwRequest;
	}

	/// <summary>
	/// Response notification. (NetWorkRestCall i/f)
	/// </summary>
	public override void NetworkDone(NetworkRestWorker worker)
	{
		// If the searver post fails, retry a number of times before giving up. 
		if (!string.IsNullOrEmpty(_wwwRequest.error)) 
		{
			if(_retries > 0)
			{
				_retries--;
				worker.Retry(2.0f); 
				return;
			}
			// The post has failed, server or network related.
			Error serverError = null;
			if(_wwwRequest.error.Contains("400") == true) // Bad request
			{
	            try
	            {
	                MemoryStream instream = new MemoryStream(_wwwRequest.bytes);
	                serverError = NetworkManager.Instance.MySerializer.Deserialize(instream, null, typeof(Error)) as Error;
	            }
	            catch(Exception)
	            {
	                serverError = null;
	            }
			}
			
			if(_onDone != null)
			{
				_onDone(default(TResponse), false, serverError); 
			}
		}
		else
		{
			// The call has been delivered to the user. Try serializing return message into container type 'TResponse'.
            // If the response cannot be deserialized report failure.
            try
            {
                MemoryStream instream = new MemoryStream(_wwwRequest.bytes);
                _payloadReply = (TResponse)NetworkManager.Instance.MySerializer.Deserialize(instream, null, typeof(TResponse));
            }
            catch(Exception)
            {
                if(_onDone != null)
                { 
                    _onDone(default(TResponse), false, null); 
                }
                worker.Release();
                return;
            }

            Error error = null;
			PropertyInfo pi = typeof(TResponse).GetProperty("payloadSecurity");
			if(pi != null)
			{
				PayloadSecurity payloadSecurity = pi.GetValue(_payloadReply, null) as PayloadSecurity;

				if(payloadSecurity != null)
				{
					NetworkManager.Instance.ValidatePayloadSecurity(payloadSecurity);
				}
			}
			else
			{
				// If there is no payloadsecurity, the post has remote endpoint issues - give up here
				// Generate a remote endpoint error.
				error = new Error();
				error.message = Error.ErrorMessage.ErrRemoteEndPointInvalid;
			}

			if(error == null)
			{
				// Did the post respond with an error in payload class 'TResponse'?
				// If there is an error, report a failure.
				pi = typeof(TResponse).GetProperty("error");
				if(pi != null)
				{
					error = pi.GetValue(_payloadReply, null) as Error;
				}
			}

			if(error != null && error.message != Error.ErrorMessage.None && error.message != Error.ErrorMessage.ErrSocialIdNotFound)
			{
				if(_onDone != null)
				{
					_onDone(default(TResponse), false, error);
				}
			}
			else if(_onDone != null)
			{ 
				_onDone(_payloadReply, true, null);
			}
		}
		// Post is complete.
		worker.Release();
	}
}
