/*
 * Removes a list of players from one guild and notifies a stored callback after the base completes
 * the request.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class LeaveGuildMessage : TelbetoMessage<LeaveGuildRequest, LeaveGuildResponse>
    {
        public delegate void OnResponse(LeaveGuildMessage leaveGuildMessage);

        public LeaveGuildMessage.OnResponse onResponse;

        /// <summary>
        /// Several player ids can leave in one request; the list is not checked for duplicates.
        /// </summary>
        public LeaveGuildMessage(string guildId, List<string> playerIds) : this(new LeaveGuildRequest(guildId, playerIds))
        {
        }

        public LeaveGuildMessage(LeaveGuildRequest req) : base(req)
        {
        }

        public void Send(LeaveGuildMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// Same as the untimed overload except that the timeout goes to base.Send(float).
        /// </summary>
        public void Send(LeaveGuildMessage.OnResponse deleg, float timeout)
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
        /// guildId is checked first, then playerIds; a null in either fails, while an empty
        /// playerIds list passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.guildId == null)
            {
                return false;
            }
            if (this.request.playerIds == null)
            {
                return false;
            }
            return true;
        }
    }
}
