/*
 * Requests matches on a matchmaking board for a player within a score range and presence type,
 * then passes the completed message to the callback saved by Send.
 */

namespace zenmetor.Telbeto
{
    public class GetMatchesByScoreRangeMessage : TelbetoMessage<GetMatchesByScoreRangeRequest, GetMatchesByScoreRangeResponse>
    {
        public delegate void OnResponse(GetMatchesByScoreRangeMessage getMatchesByScoreRangeMessage);

        public GetMatchesByScoreRangeMessage.OnResponse onResponse;

        /// <summary>
        /// minScore, maxScore and numMatches are not checked, so a reversed range such as 500 to
        /// 100, or numMatches 0, passes validation.
        /// </summary>
        public GetMatchesByScoreRangeMessage(string matchmakingId, PresenceType presenceType, string playerId, long minScore, long maxScore, int numMatches) : this(new GetMatchesByScoreRangeRequest(matchmakingId, presenceType, playerId, minScore, maxScore, numMatches))
        {
        }

        public GetMatchesByScoreRangeMessage(GetMatchesByScoreRangeRequest req) : base(req)
        {
        }

        public void Send(GetMatchesByScoreRangeMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetMatchesByScoreRangeMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        /// <summary>
        /// The callback, if set, runs only after the base completion.
        /// </summary>
        protected override void CompleteRequest()
        {
            base.CompleteRequest();
            if (this.onResponse != null)
            {
                this.onResponse(this);
            }
        }

        /// <summary>
        /// matchmakingId is checked before playerId; either being null fails, and presenceType is
        /// not inspected.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.matchmakingId == null)
            {
                return false;
            }
            if (this.request.playerId == null)
            {
                return false;
            }
            return true;
        }
    }
}
