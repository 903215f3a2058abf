/*
 * Writes a single LeaderboardEntry and calls a stored callback after the base completion step.
 */

namespace zenmetor.Telbeto
{
    public class SetLeaderboardEntryMessage : TelbetoMessage<SetLeaderboardEntryRequest, SetLeaderboardEntryResponse>
    {
        public delegate void OnResponse(SetLeaderboardEntryMessage setLeaderboardEntryMessage);

        public SetLeaderboardEntryMessage.OnResponse onResponse;

        /// <summary>
        /// The entry is wrapped in a request without any check.
        /// </summary>
        public SetLeaderboardEntryMessage(LeaderboardEntry entry) : this(new SetLeaderboardEntryRequest(entry))
        {
        }

        public SetLeaderboardEntryMessage(SetLeaderboardEntryRequest req) : base(req)
        {
        }

        public void Send(SetLeaderboardEntryMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// Assigning the callback replaces any callback set by an earlier Send.
        /// </summary>
        public void Send(SetLeaderboardEntryMessage.OnResponse deleg, float timeout)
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
        /// No field is inspected, so every request passes, whatever its entry holds.
        /// </summary>
        protected override bool ValidateRequest()
        {
            return true;
        }
    }
}
