/*
 * Requests a page of leaderboard entries within a score range. Two convenience constructors differ
 * only in whether a LeaderboardSortingOrder is supplied, and both funnel into the request
 * constructor. Send then stores the callback that CompleteRequest calls after the base step.
 */

namespace zenmetor.Telbeto
{
    public class GetLeaderboardEntriesByScoreRangeMessage : TelbetoMessage<GetLeaderboardEntriesByScoreRangeRequest, GetLeaderboardEntriesByScoreRangeResponse>
    {
        public delegate void OnResponse(GetLeaderboardEntriesByScoreRangeMessage getLeaderboardEntriesByScoreRangeMessage);

        public GetLeaderboardEntriesByScoreRangeMessage.OnResponse onResponse;

        /// <summary>
        /// page and pageSize are plain ints with no bounds check, so pageSize 0 or a negative page
        /// passes validation.
        /// </summary>
        public GetLeaderboardEntriesByScoreRangeMessage(string leaderboardName, long minScore, long maxScore, int page, int pageSize, EntityType type) : this(new GetLeaderboardEntriesByScoreRangeRequest(leaderboardName, minScore, maxScore, page, pageSize, type))
        {
        }

        /// <summary>
        /// Adds an explicit sort order; otherwise identical to the six-argument overload.
        /// </summary>
        public GetLeaderboardEntriesByScoreRangeMessage(string leaderboardName, long minScore, long maxScore, int page, int pageSize, EntityType type, LeaderboardSortingOrder sortOrder) : this(new GetLeaderboardEntriesByScoreRangeRequest(leaderboardName, minScore, maxScore, page, pageSize, type, sortOrder))
        {
        }

        public GetLeaderboardEntriesByScoreRangeMessage(GetLeaderboardEntriesByScoreRangeRequest req) : base(req)
        {
        }

        public void Send(GetLeaderboardEntriesByScoreRangeMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetLeaderboardEntriesByScoreRangeMessage.OnResponse deleg, float timeout)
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
        /// leaderboardName is the sole required field; minScore greater than maxScore is not
        /// rejected.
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
