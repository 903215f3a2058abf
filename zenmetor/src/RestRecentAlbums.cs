/*
 * Requests recent albums for one zenmetor ID, with a requested album count, from
 * /api/recentalbums. Send stamps payload security and posts the protobuf body, with no hash and no
 * log line. NetworkDone never inspects the reply's error field: any decoded reply goes to the
 * success delegate.
 */
using System;
using System.IO;
using AppProtos;
using UnityEngine;

public class RestRecentAlbums : NetworkRestCall
{
    public delegate void Failure(Error error);

    public delegate void Success(RestRecentAlbums recentAlbums);

    private Failure _failure;

    private RecentAlbumsRequest _payloadSent;

    private Success _success;

    public RestRecentAlbums(string starID, int numAlbums, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new RecentAlbumsRequest();
        _payloadSent.zenmetorIds.Add(starID);
        _payloadSent.numberOfAlbums = numAlbums;

        _success = successDelegate;
        _failure = failureDelegate;
    }

    /// <summary>
    /// Assigned only when the transport succeeds; the reply may still carry an error for the caller
    /// to check.
    /// </summary>
    public RecentAlbumsResponse PayloadReply { get; private set; }

    public override WWW Send()
    {
        MemoryStream memoryStream = new MemoryStream();
        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
        NetworkManager.Instance.MySerializer.Serialize(memoryStream, _payloadSent);
        // Cleared so that a later Send can Add Accept again without Dictionary.Add throwing.
        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");

        string url = NetworkManager.Instance.Hostname + "/api/recentalbums";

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
            // Error text containing 400 triggers parsing the body as an Error; a parse exception
            // leaves it null for the failure delegate.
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
            PayloadReply =
                (RecentAlbumsResponse)
                NetworkManager.Instance.MySerializer.Deserialize(memoryStreamSucess, null, typeof (RecentAlbumsResponse));
            // Validation runs before the success delegate; if it throws, the worker's catch
            // releases the worker and no delegate runs.
            NetworkManager.Instance.ValidatePayloadSecurity(PayloadReply.payloadSecurity);

            if (_success != null)
            {
                _success(this);
            }
        }

        // Release us.
        worker.Release();
    }
}
