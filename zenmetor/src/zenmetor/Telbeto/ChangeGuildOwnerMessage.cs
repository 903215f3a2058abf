/*
 * Builds a guild ownership transfer request, stores the caller's callback, sends it through the
 * inherited path, and calls the callback after the base completion step. The id-based constructor
 * only wraps its three arguments in a request.
 */

namespace zenmetor.Telbeto
{
    public class ChangeGuildOwnerMessage : TelbetoMessage<ChangeGuildOwnerRequest, ChangeGuildOwnerResponse>
    {
        public delegate void OnResponse(ChangeGuildOwnerMessage changeGuildOwnerMessage);

        /// <summary>
        /// Each Send replaces this, so only the latest callback runs; a null callback is skipped.
        /// </summary>
        public ChangeGuildOwnerMessage.OnResponse onResponse;

        public ChangeGuildOwnerMessage(string guildId, string currentOwnerPlayerId, string newOwnerPlayerId) : this(new ChangeGuildOwnerRequest(guildId, currentOwnerPlayerId, newOwnerPlayerId))
        {
        }

        public ChangeGuildOwnerMessage(ChangeGuildOwnerRequest req) : base(req)
        {
        }

        public void Send(ChangeGuildOwnerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ChangeGuildOwnerMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        /// <summary>
        /// The base completion runs first, so the callback sees the message after the base has done
        /// its part.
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
        /// Returns false at the first null among guildId, currentOwnerPlayerId and
        /// newOwnerPlayerId, checked in that order; empty strings pass.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.guildId == null)
            {
                return false;
            }
            if (this.request.currentOwnerPlayerId == null)
            {
                return false;
            }
            if (this.request.newOwnerPlayerId == null)
            {
                return false;
            }
            return true;
        }
    }
}
