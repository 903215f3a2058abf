/*
 * Writes a batch of LeaderboardEntry values in one request, and calls a stored callback once the
 * base has completed it.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetLeaderboardEntriesMessage : TelbetoMessage<SetLeaderboardEntriesRequest, SetLeaderboardEntriesResponse>
    {
        public delegate void OnResponse(SetLeaderboardEntriesMessage setLeaderboardEntriesMessage);

        public SetLeaderboardEntriesMessage.OnResponse onResponse;

        /// <summary>
        /// The whole list goes into one request; its entries are not inspected here.
        /// </summary>
        public SetLeaderboardEntriesMessage(List<LeaderboardEntry> entries) : this(new SetLeaderboardEntriesRequest(entries))
        {
        }

        public SetLeaderboardEntriesMessage(SetLeaderboardEntriesRequest req) : base(req)
        {
        }

        public void Send(SetLeaderboardEntriesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetLeaderboardEntriesMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        /// <summary>
        /// Base completion runs before the callback, so the callback sees the finished message.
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
        /// Only a null entries list fails; an empty list and null elements inside it pass.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.entries == null)
            {
                return false;
            }
            return true;
        }
    }
}
