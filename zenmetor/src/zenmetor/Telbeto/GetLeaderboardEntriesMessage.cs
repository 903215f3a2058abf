/*
 * Looks up the entries of specific owners on one leaderboard, filtered by EntityType, and passes
 * the completed message to the callback recorded by Send.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetLeaderboardEntriesMessage : TelbetoMessage<GetLeaderboardEntriesRequest, GetLeaderboardEntriesResponse>
    {
        public delegate void OnResponse(GetLeaderboardEntriesMessage getLeaderboardEntriesMessage);

        public GetLeaderboardEntriesMessage.OnResponse onResponse;

        /// <summary>
        /// Each owner id in the list names an entry to fetch; as far as this class is concerned,
        /// the list may be empty.
        /// </summary>
        public GetLeaderboardEntriesMessage(string leaderboardName, List<string> ownerIds, EntityType type) : this(new GetLeaderboardEntriesRequest(leaderboardName, ownerIds, type))
        {
        }

        public GetLeaderboardEntriesMessage(GetLeaderboardEntriesRequest req) : base(req)
        {
        }

        public void Send(GetLeaderboardEntriesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetLeaderboardEntriesMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        /// <summary>
        /// The base step always runs, even when no callback is set.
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
        /// Rejects a null leaderboardName first, then a null ownerIds list; the EntityType value is
        /// not checked.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.leaderboardName == null)
            {
                return false;
            }
            if (this.request.ownerIds == null)
            {
                return false;
            }
            return true;
        }
    }
}
