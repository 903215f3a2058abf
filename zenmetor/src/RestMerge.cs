/*
 * Asks /api/merge to merge two zenmetor accounts and names which of the two is selected. Payload
 * security is taken once from NetworkUserProxy in the constructor rather than on each Send, and no
 * hash header is sent. NetworkDone decodes the MergeResponse, validates its payload security and
 * sends any reply error other than upgrade-available to the failure delegate.
 */
using System;
using System.IO;
using AppProtos;
using UnityEngine;

public class RestMerge : NetworkRestCall
{
    public delegate void Failure(Error error);

    public delegate void Success(RestMerge restMerge);

    private Failure _failure;

    private MergeRequest _payloadSent;

    private MergeResponse _payloadReply;

    private Success _success;

    public RestMerge(String ZenmetorID1, String ZenmetorID2, Boolean SelectedZenmetorID1, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new MergeRequest();
        _payloadSent.payloadSecurity = new PayloadSecurity();
        _payloadSent.payloadSecurity = NetworkUserProxy.Instance.PayloadSecurity;
        // The first ID doubles as the current one. The flag picks which ID goes into
        // selectedZenmetorId: true selects ZenmetorID1 and false selects ZenmetorID2.
        _payloadSent.currentZenmetorId = ZenmetorID1;
        _payloadSent.zenmetorId1 = ZenmetorID1;
        _payloadSent.zenmetorId2 = ZenmetorID2;
        
        if (SelectedZenmetorID1)
            _payloadSent.selectedZenmetorId = ZenmetorID1;
        else
            _payloadSent.selectedZenmetorId = ZenmetorID2;

        _success = successDelegate;
        _failure = failureDelegate;
    }

    public MergeResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {
        MemoryStream memoryStream = new MemoryStream();
        NetworkManager.Instance.MySerializer.Serialize(memoryStream, _payloadSent);
        // Cleared before adding so that a repeated Send does not throw on the existing Accept key.
        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");

        string url = NetworkManager.Instance.Hostname + "/api/merge";

        _wwwRequest = new WWW(url, memoryStream.ToArray(), _httpHeader);

        gtLogger.LogWarning("FYI", "WebService Merge attempted on {0}", url);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            // This class never sets _retries, so it stays zero and a network error goes straight
            // to failure.
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2.0f);
                return;
            }

            Error errorProxy = null;
            // A 400 response body is parsed as an Error; if that parse throws, the failure
            // delegate receives null.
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
            _payloadReply = (MergeResponse) NetworkManager.Instance.MySerializer.Deserialize(memoryStreamSucess, null, typeof (MergeResponse));
            NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

            // Only the upgrade-available code is excused, so operation-in-progress counts as a
            // failure here. Without a failure delegate, every decoded reply goes to success.
            if (_failure != null && _payloadReply.error != null && _payloadReply.error.message != Error.ErrorMessage.UPGRADE_AVAILABLE_EXCEPTION)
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
