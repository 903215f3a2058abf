using System;
using System.Collections.Generic;
using System.IO;
using AppProtos;
using UnityEngine;

public class RestFindCurrentClothing : NetworkRestCall
{
    public delegate void Failure(Error error);

    public delegate void Success(RestFindCurrentClothing restLogin);

    private Failure _failure;

    private FindCurrentClothingRequest _payloadSent;

    private FindCurrentClothingResponse _payloadReply;

    private Success _success;

    public RestFindCurrentClothing(List<String> zenmetorIDs, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new FindCurrentClothingRequest();
        _payloadSent.zenmetorIds.AddRange(zenmetorIDs);

        _success = successDelegate;
        _failure = failureDelegate;
    }

    public FindCurrentClothingResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {
        MemoryStream memoryStream = new MemoryStream();
        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
        NetworkManager.Instance.MySerializer.Serialize(memoryStream, _payloadSent);
        // Cleared first because Send can run again and Dictionary.Add throws when the key already
        // exists.
        _httpHeader.Clear();

        _httpHeader.Add("Accept", "application/x-protobuf");

        string url = NetworkManager.Instance.Hostname + "/api/findcurrclt";

        _wwwRequest = new WWW(url, memoryStream.ToArray(), _httpHeader);

        gtLogger.LogWarning("FYI", "WebService Login attempted on {0}", url);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        // A transport or HTTP error. This class never sets _retries, so it stays zero and the
        // error goes straight to the failure path.
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2.0f);
                return;
            }

            Error errorProxy = null;

            // Only error text containing 400 has its body parsed as an Error; a body that fails to
            // parse is ignored, and the failure delegate receives null.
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
                _failure(errorProxy);
            }
        }
        else
        {
            MemoryStream memoryStreamSucess = new MemoryStream(_wwwRequest.bytes);
            _payloadReply = (FindCurrentClothingResponse) NetworkManager.Instance.MySerializer.Deserialize(memoryStreamSucess, null, typeof (FindCurrentClothingResponse));
            NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

            // A reply error counts as a failure except for the upgrade-available and
            // operation-in-progress codes, which pass to success. With no failure delegate, any
            // decoded reply goes to success.
            if (_failure != null && _payloadReply.error != null && _payloadReply.error.message != Error.ErrorMessage.UPGRADE_AVAILABLE_EXCEPTION && _payloadReply.error.message != Error.ErrorMessage.OPERATION_IN_PROGRESS_EXCEPTION)
            {
                _failure(_payloadReply.error);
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
