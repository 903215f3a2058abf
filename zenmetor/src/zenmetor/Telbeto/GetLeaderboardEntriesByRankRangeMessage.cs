/*
 * Asks for the leaderboard entries whose ranks fall between two bounds for a given entity type,
 * and delivers the completed message to a stored callback.
 */

namespace zenmetor.Telbeto
{
    public class GetLeaderboardEntriesByRankRangeMessage : TelbetoMessage<GetLeaderboardEntriesByRankRangeRequest, GetLeaderboardEntriesByRankRangeResponse>
    {
        public delegate void OnResponse(GetLeaderboardEntriesByRankRangeMessage getLeaderboardEntriesByRankRangeMessage);

        /// <summary>
        /// This field is public, so callers may also assign it directly; CompleteRequest reads it
        /// at completion time, not at send time.
        /// </summary>
        public GetLeaderboardEntriesByRankRangeMessage.OnResponse onResponse;

        /// <summary>
        /// minRank and maxRank are not compared here, so a reversed range such as minRank 10 with
        /// maxRank 1 is accepted by validation.
        /// </summary>
        public GetLeaderboardEntriesByRankRangeMessage(string leaderboardName, long minRank, long maxRank, EntityType type) : this(new GetLeaderboardEntriesByRankRangeRequest(leaderboardName, minRank, maxRank, type))
        {
        }

        public GetLeaderboardEntriesByRankRangeMessage(GetLeaderboardEntriesByRankRangeRequest req) : base(req)
        {
        }

        public void Send(GetLeaderboardEntriesByRankRangeMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetLeaderboardEntriesByRankRangeMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        protected override void CompleteRequest()
        {
            base.CompleteRequest();
            if (this.onResponse != null)
            {
                this.onResponse(this);
            }
        }

        /// <summary>
        /// Only a null leaderboardName fails; the rank bounds and the EntityType value are never
        /// inspected.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.leaderboardName == null)
            {
                return false;
            }
            return true;
        }
    }
}
