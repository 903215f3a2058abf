/*
 * Network call that sends a Google Play purchase validation request as protobuf and reports the
 * outcome through delegates. The constructor wraps the validation object in a
 * GvsValidationRequest. Send attaches payload security from NetworkManager, serializes the request
 * and posts it to the host's /api/gvs path. NetworkDone, given the worker, retries transport
 * errors while retries remain. Otherwise it decodes either an Error or the response and calls the
 * failure or success delegate, passing the caller's ValidateIAP callback along unchanged.
 */
using UnityEngine;

using System;
using System.IO;
using AppProtos;


public class RestValidateIAP : NetworkRestCall
{

    public delegate void ValidateIAP(bool success);

    private GvsValidationRequest _payloadSent;

    private GvsValidationResponse _payloadReply;

    public delegate void Success(RestValidateIAP restPurchase, ValidateIAP validateCallback);

    private Success _success;

    public delegate void Failure(Error error, ValidateIAP validateCallback);

    private Failure _failure;

    private ValidateIAP _validateIAP;

    public RestValidateIAP(object validationObject, ValidateIAP validateCallback, Success successDelegate, Failure failureDelegate)
        : base()
    {
        _payloadSent = new GvsValidationRequest();
        // The cast throws InvalidCastException if validationObject is any other type; a null
        // passes through as null.
        _payloadSent.googleplayIapValidationRequest = (GoogleplayIapValidationRequest)validationObject;

        _success = successDelegate;

        _failure = failureDelegate;

        _validateIAP = validateCallback;
    }

    public GvsValidationResponse PayloadReply
    {
        get { return (_payloadReply); }
    }

    // Send our request
    public override WWW Send()
    {
        MemoryStream dataStream = new MemoryStream();

        // Payload security is filled in just before serialization, so it travels with the bytes
        // that are posted.
        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();

        NetworkManager.Instance.MySerializer.Serialize(dataStream, _payloadSent);

        // Cleared first so that a repeated Send starts from an empty header set.
        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");

        string serverUrl = NetworkManager.Instance.Hostname + "/api/gvs";
        _wwwRequest = new WWW(serverUrl, dataStream.ToArray(), _httpHeader);
        gtLogger.LogWarning("FYI", "WebService Login attempted on {0}", serverUrl);
        return (_wwwRequest);
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            // Each transport failure uses up one retry and waits 2 seconds. The method returns
            // before worker.Release, so the worker stays held for the retry. Once _retries reaches
            // 0, the failure path runs.
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2.0f);// back off for 2 seconds to retry so we give the requests time to clear
                return;
            }
            else
            {
                Error error = null;
                // The status is detected by finding "400" in the error text. Any other error
                // reaches the failure delegate with a null Error.
                if (_wwwRequest.error.Contains("400"))
                { //400 - may have an error message to parse
                    System.IO.MemoryStream dataStream = new System.IO.MemoryStream(_wwwRequest.bytes);
                    error = (Error)NetworkManager.Instance.MySerializer.Deserialize(dataStream, null, typeof(Error));
                }
                if (_failure != null)
                {
                    _failure(error, _validateIAP);
                }
            }
        }
        else
        {
            System.IO.MemoryStream dataStream = new System.IO.MemoryStream(_wwwRequest.bytes);
            _payloadReply = (GvsValidationResponse)NetworkManager.Instance.MySerializer.Deserialize(dataStream, null, typeof(GvsValidationResponse));
            NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

            // A reply that decodes cleanly but carries an error message other than None goes to
            // the failure delegate. When _failure is null, such a reply falls through to the
            // success delegate.
            if (_failure != null && _payloadReply.error != null && _payloadReply.error.message != AppProtos.Error.ErrorMessage.None)
            {
                _failure(_payloadReply.error, _validateIAP);
            }
            else if (_success != null)
            {
                _success(this, _validateIAP);
            }
        }
        // Reached on every final path, whether failure or success, but never after a retry is
        // scheduled.
        worker.Release();
    }

}
