/*
 * Adjusts one leaderboard entry by a signed amount. The constructor packs the leaderboard name,
 * owner id and delta into a request, and the completed message is handed to the callback set by
 * Send.
 */

namespace zenmetor.Telbeto
{
    public class ApplyDeltaToLeaderboardEntryMessage : TelbetoMessage<ApplyDeltaToLeaderboardEntryRequest, ApplyDeltaToLeaderboardEntryResponse>
    {
        public delegate void OnResponse(ApplyDeltaToLeaderboardEntryMessage applyDeltaToLeaderboardEntryMessage);

        public ApplyDeltaToLeaderboardEntryMessage.OnResponse onResponse;

        /// <summary>
        /// delta is a long and is not range-checked, so zero or a negative value such as -50 is
        /// accepted here.
        /// </summary>
        public ApplyDeltaToLeaderboardEntryMessage(string leaderboardName, string ownerId, long delta) : this(new ApplyDeltaToLeaderboardEntryRequest(leaderboardName, ownerId, delta))
        {
        }

        public ApplyDeltaToLeaderboardEntryMessage(ApplyDeltaToLeaderboardEntryRequest req) : base(req)
        {
        }

        public void Send(ApplyDeltaToLeaderboardEntryMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ApplyDeltaToLeaderboardEntryMessage.OnResponse deleg, float timeout)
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
        /// leaderboardName and ownerId must be non-null, checked in that order; delta plays no part
        /// in validation.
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
