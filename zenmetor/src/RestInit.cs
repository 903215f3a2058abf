/*
 * Sends the startup handshake to /api/init: the game version, the platform and a checksum, with a
 * hash header. Unlike the other calls, it sets no payload security on the request and does not
 * validate the reply's. It allows one retry after two seconds. Failure delegates get both the
 * decoded Error and the raw WWW error text.
 */
using System;
using System.IO;
using AppProtos;
using ProtoBuf;
using UnityEngine;

internal class RestInit : NetworkRestCall
{
    public delegate void Failure(Error error, string errorTxt);

    public delegate void Success(RestInit restInit);

    private Failure _failure;

    private InitRequest _payloadSent;

    private InitResponse _payloadReply;

    // The delgates to call on completion.
    private Success _success;

    public RestInit(Success successDelegate, Failure failureDelegate)
    {
        // Create the payload to send with the rest message.
        _payloadSent = new InitRequest();
        _payloadSent.gameVersion = Application.version;
        _payloadSent.os = NetworkManager.Instance.GetPlatform();
        // One retry: a first network error re-sends after 2 seconds, and a second one goes to the
        // failure delegate.
        _retries = 1;
        // Default value, sent when StarGameManager has no EventValue; a non-empty EventValue
        // replaces it.
        _payloadSent.checksum = "-2075493314";
        if (null != StarGameManager.Instance && !string.IsNullOrEmpty(StarGameManager.Instance.EventValue))
        {
            _payloadSent.checksum = StarGameManager.Instance.EventValue;
        }
       else
        {
            Debug.Log("RestInit warning");
        }

        _success = successDelegate;
        _failure = failureDelegate;
    }

    public InitResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {
        MemoryStream memoryStream = new MemoryStream();
        NetworkManager.Instance.MySerializer.Serialize(memoryStream, _payloadSent);
        string hashedParameters = NetworkManager.Instance.ComputeHash(ref memoryStream);

        // Indexer assignment overwrites both keys, so the retry's second Send needs no Clear.
        // ComputeHash receives the stream by ref, so the body sent is whatever stream it leaves in
        // memoryStream.
        _httpHeader["hash"] = hashedParameters;
        _httpHeader["Accept"] = "application/x-protobuf";

        string url = NetworkManager.Instance.Hostname + "/api/init";

        _wwwRequest = new WWW(url, memoryStream.ToArray(), _httpHeader);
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
            if (_wwwRequest.error.Contains("400"))
            {
                try
                {
                    MemoryStream memoryStreamFailure = new MemoryStream(_wwwRequest.bytes);
                    errorProxy = (Error)NetworkManager.Instance.MySerializer.Deserialize(memoryStreamFailure, null, typeof(Error));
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
            _payloadReply = (InitResponse)NetworkManager.Instance.MySerializer.Deserialize(memoryStreamSucess, null, typeof(InitResponse));
            // Only the upgrade-available code counts as success here. The error text passed is the
            // WWW error, which is empty or null on this branch because the transport succeeded.
            if (_failure != null && _payloadReply.error != null && _payloadReply.error.message != Error.ErrorMessage.UPGRADE_AVAILABLE_EXCEPTION)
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
