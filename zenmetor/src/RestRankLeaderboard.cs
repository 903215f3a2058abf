/*
 * Sends album IDs to /api/albumrank under one bracket key and exposes the RankLeaderboardResponse.
 * Two constructors build the same request, one from a list of IDs and one from a single ID, and
 * each wraps the IDs in one RankLeaderboard entry. Send stamps payload security and posts the
 * protobuf body. NetworkDone decodes the reply or a 400 Error, calls the failure or success
 * delegate if one is set, and then releases the worker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AppProtos;
using ProtoBuf;
using UnityEngine;

public class RestRankLeaderboard : NetworkRestCall
{
    public delegate void Failure(Error error);

    public delegate void Success(RestRankLeaderboard restLeaderboard);

    private Failure _failure;

    private RankLeaderboardRequest _payloadSent;

    private Success _success;

    public RestRankLeaderboard(string bracketKey, List<string> albumIDs, Success successDelegate,
        Failure failureDelegate)
    {
        _payloadSent = new RankLeaderboardRequest();
        RankLeaderboard rankLeaderboard = new RankLeaderboard();
        // AddRange appends the IDs as given, so an empty list sends an entry that has a key and no
        // albums.
        rankLeaderboard.albumIds.AddRange(albumIDs);
        rankLeaderboard.key = bracketKey;
        _payloadSent.rankLeaderboard.Add(rankLeaderboard);

        _success = successDelegate;
        _failure = failureDelegate;
    }

    public RestRankLeaderboard(string bracketKey, string albumID, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new RankLeaderboardRequest();
        RankLeaderboard rankLeaderboard = new RankLeaderboard();
        rankLeaderboard.albumIds.Add(albumID);
        rankLeaderboard.key = bracketKey;
        _payloadSent.rankLeaderboard.Add(rankLeaderboard);

        _success = successDelegate;
        _failure = failureDelegate;
    }

    /// <summary>
    /// Null until a reply decodes successfully.
    /// </summary>
    public RankLeaderboardResponse PayloadReply { get; private set; }

    public override WWW Send()
    {
        MemoryStream memoryStream = new MemoryStream();
        // Refreshed on each Send, so a repeated request carries the current payload security.
        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
        NetworkManager.Instance.MySerializer.Serialize(memoryStream, _payloadSent);
        // Cleared first because Dictionary.Add would throw on the Accept key left over from an
        // earlier Send.
        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");

        string url = NetworkManager.Instance.Hostname + "/api/albumrank";

        _wwwRequest = new WWW(url, memoryStream.ToArray(), _httpHeader);

        gtLogger.LogWarning("FYI", "WebService Login attempted on {0}", url);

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
            // Only error text containing 400 has its body parsed as an Error; on a parse exception
            // the delegate gets null.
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
                (RankLeaderboardResponse)
                NetworkManager.Instance.MySerializer.Deserialize(memoryStreamSucess, null, typeof (RankLeaderboardResponse));
            NetworkManager.Instance.ValidatePayloadSecurity(PayloadReply.payloadSecurity);

            // The upgrade-available and operation-in-progress codes pass to the success delegate.
            if (_failure != null && PayloadReply.error != null && PayloadReply.error.message != Error.ErrorMessage.UPGRADE_AVAILABLE_EXCEPTION && PayloadReply.error.message != Error.ErrorMessage.OPERATION_IN_PROGRESS_EXCEPTION)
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

        // Release us.
        worker.Release();
    }
}
