/*
 * Sends the user's record and a dirty indicator to /api/sync and exposes the SyncResponse. Like
 * RestInit, it adds a hash header over the serialized body and allows one retry. It also stamps
 * payload security on send and validates it on reply. Failure calls carry the raw WWW error text
 * alongside any decoded Error.
 */
using System;
using System.IO;
using AppProtos;
using ProtoBuf;
using UnityEngine;

public class RestSync : NetworkRestCall
{
    public delegate void Failure(Error error, string errorTxt);

    public delegate void Success(RestSync restSync);

    private Failure _failure;

    private SyncRequest _payloadSent;

    private SyncResponse _payloadReply;

    private Success _success;

    public RestSync(int dirtyIndicator, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new SyncRequest();
        _payloadSent.user = NetworkManager.Instance.userInfo.m_User;
        _payloadSent.dirtyIndicator = dirtyIndicator;
        // One retry: the first network error re-sends after 2 seconds, and the second reaches the
        // failure delegate.
        _retries = 1;
        _success = successDelegate;
        _failure = failureDelegate;
    }

    public SyncResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {
        MemoryStream memoryStream = new MemoryStream();
        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
        NetworkManager.Instance.MySerializer.Serialize(memoryStream, _payloadSent);
        // ComputeHash runs after payload security is set and receives the stream by ref, so the
        // body sent is whatever stream it leaves in memoryStream.
        string hashedParameters = NetworkManager.Instance.ComputeHash(ref memoryStream);

        // Cleared because the retry calls Send again, and Dictionary.Add throws on existing keys.
        _httpHeader.Clear();
        _httpHeader.Add("hash", hashedParameters);
        _httpHeader.Add("Accept", "application/x-protobuf");

        string url = NetworkManager.Instance.Hostname + "/api/sync";

        _wwwRequest = new WWW(url, memoryStream.ToArray(), _httpHeader);

        gtLogger.LogWarning("FYI", "WebService Login attempted on {0}", url);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2.0f);
                return;
            }

            Error errorProxy = null;
            // Only error text containing 400 has its body parsed as an Error; a parse exception
            // leaves null.
            if (_wwwRequest.error.Contains("400"))
            {
                try
                {
                    MemoryStream memoryStreamFailure = new MemoryStream(_wwwRequest.bytes);
                    errorProxy = (Error) NetworkManager.Instance.MySerializer.Deserialize(memoryStreamFailure, null, typeof (Error));
                }
                catch (Exception) { }
            }

            if (_failure != null)
            {
                _failure(errorProxy, _wwwRequest.error);
            }
        }
        else
        {
            MemoryStream memoryStreamSucess = new MemoryStream(_wwwRequest.bytes);
            _payloadReply = (SyncResponse) NetworkManager.Instance.MySerializer.Deserialize(memoryStreamSucess, null, typeof(SyncResponse));
            NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

            // The upgrade-available and operation-in-progress codes go to success. Other reply
            // errors go to failure with the WWW error text, which is empty or null on this path.
            if (_failure != null && _payloadReply.error != null && _payloadReply.error.message != Error.ErrorMessage.UPGRADE_AVAILABLE_EXCEPTION
                                    && _payloadReply.error.message != Error.ErrorMessage.OPERATION_IN_PROGRESS_EXCEPTION)
            {
                _failure(_payloadReply.error, _wwwRequest.error);
            }
            else
            {
                if (_success != null)
                {
                    _success(this);
                }
            }
        }

        // Release us.
        worker.Release();
    }
}
