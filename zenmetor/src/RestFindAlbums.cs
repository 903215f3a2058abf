/*
 * Looks up albums by id at /api/findalbums and exposes the decoded FindAlbumsResponse as
 * PayloadReply. Send stamps the request with the payload security currently held by NetworkManager
 * and posts it as protobuf. NetworkDone runs when the worker finishes. It retries transport errors
 * a limited number of times, turns the final result into a success or failure callback, stores any
 * security block the reply carries and releases the worker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using AppProtos;

public class RestFindAlbums : NetworkRestCall
{
    FindAlbumsRequest _payloadSent;
    public FindAlbumsResponse PayloadReply { get; private set; }

    public delegate void Success(RestFindAlbums restLeaderboard);
    public delegate void Failure(Error error);

    Success _success;
    Failure _failure;


    /// <summary>
    /// Looks up all the given ids in one request.
    /// </summary>
    public RestFindAlbums(List<string> albumIDs, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new FindAlbumsRequest();
        _payloadSent.albumIds.AddRange(albumIDs);
        _success = successDelegate;
        _failure = failureDelegate;
    }

    /// <summary>
    /// Convenience overload for a single album id.
    /// </summary>
    public RestFindAlbums(string albumID, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new FindAlbumsRequest();
        _payloadSent.albumIds.Add(albumID);
        _success = successDelegate;
        _failure = failureDelegate;
    }

    override public WWW Send()
    {
        MemoryStream outMs = new MemoryStream();
        // Set on each send, so the newest stored security block is used.
        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
        NetworkManager.Instance.MySerializer.Serialize(outMs, _payloadSent);
        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");

        String restUrl = NetworkManager.Instance.Hostname + "/api/findalbums";
        // A non-null body makes WWW send a POST.
        _wwwRequest = new WWW(restUrl, outMs.ToArray(), _httpHeader);
        gtLogger.LogWarning("FYI", "WebService Login attempted on {0}", restUrl);
        return _wwwRequest;
    }

    override public void NetworkDone(NetworkRestWorker worker)
    {
        // A failed transfer retries after 2 seconds while _retries remains. The return skips the
        // release because the same worker carries the retry.
        if (!String.IsNullOrEmpty(_wwwRequest.error))
        {
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2f);
                return;
            }
            else
            {
                Error wwwError = null;

                // A server Error is decoded from the body only for error text containing "400".
                // Any exception from decoding is ignored, so failure may receive null.
                if(_wwwRequest.error.Contains("400"))
                {
                    try
                    {
                        MemoryStream errorStream = new MemoryStream(_wwwRequest.bytes);
                        wwwError = (Error)NetworkManager.Instance.MySerializer.Deserialize(errorStream, null, typeof(Error));
                    }
                    catch (Exception) { }
                }

                if (_failure != null)
                {
                    _failure(wwwError);
                }
            }
        }
        else
        {
            MemoryStream replyStream = new MemoryStream(_wwwRequest.bytes);
            PayloadReply = (FindAlbumsResponse)NetworkManager.Instance.MySerializer.Deserialize(replyStream, null, typeof(FindAlbumsResponse));
            // Updates the shared security block only if the reply includes one.
            NetworkManager.Instance.ValidatePayloadSecurity(PayloadReply.payloadSecurity);

            // An error is routed to failure unless it is INACTIVE or ALREADYVOTED. If no failure
            // delegate exists, the reply is passed to success regardless.
            if (_failure != null && PayloadReply.error != null && 
                PayloadReply.error.message != Error.ErrorMessage.INACTIVE && 
                PayloadReply.error.message != Error.ErrorMessage.ALREADYVOTED)
            {
                _failure(PayloadReply.error);
            }
            else
            {
                if (_success != null)
                {
                    _success(this);
                }
            }
        }
        // Not reached after a retry is scheduled, so the worker stays busy until the call is
        // final.
        worker.Release();
    }
}
