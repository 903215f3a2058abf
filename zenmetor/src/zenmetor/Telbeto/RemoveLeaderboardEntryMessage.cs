/*
 * Removes one owner's entry from a named leaderboard, and hands the completed message to the
 * callback saved by Send once the base completion runs.
 */

namespace zenmetor.Telbeto
{
    public class RemoveLeaderboardEntryMessage : TelbetoMessage<RemoveLeaderboardEntryRequest, RemoveLeaderboardEntryResponse>
    {
        public delegate void OnResponse(RemoveLeaderboardEntryMessage removeLeaderboardEntryMessage);

        public RemoveLeaderboardEntryMessage.OnResponse onResponse;

        /// <summary>
        /// The pair of leaderboardName and ownerId identifies the entry to remove.
        /// </summary>
        public RemoveLeaderboardEntryMessage(string leaderboardName, string ownerId) : this(new RemoveLeaderboardEntryRequest(leaderboardName, ownerId))
        {
        }

        public RemoveLeaderboardEntryMessage(RemoveLeaderboardEntryRequest req) : base(req)
        {
        }

        public void Send(RemoveLeaderboardEntryMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// Overwrites any callback from an earlier Send before forwarding the timeout.
        /// </summary>
        public void Send(RemoveLeaderboardEntryMessage.OnResponse deleg, float timeout)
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
        /// Both fields are required and are checked in the order leaderboardName, then ownerId;
        /// only null fails, so an empty ownerId passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.leaderboardName == null)
            {
                return false;
            }
            if (this.request.ownerId == null)
            {
                return false;
            }
            return true;
        }
    }
}
