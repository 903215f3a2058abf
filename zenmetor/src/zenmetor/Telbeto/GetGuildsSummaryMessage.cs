/*
 * Fetches summaries for a list of guild ids. The list constructor wraps the ids in a request, Send
 * records the callback, and CompleteRequest invokes it after the base completion.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetGuildsSummaryMessage : TelbetoMessage<GetGuildsSummaryRequest, GetGuildsSummaryResponse>
    {
        public delegate void OnResponse(GetGuildsSummaryMessage getGuildsSummaryMessage);

        public GetGuildsSummaryMessage.OnResponse onResponse;

        public GetGuildsSummaryMessage(List<string> guildIds) : this(new GetGuildsSummaryRequest(guildIds))
        {
        }

        public GetGuildsSummaryMessage(GetGuildsSummaryRequest req) : base(req)
        {
        }

        public void Send(GetGuildsSummaryMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetGuildsSummaryMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        /// <summary>
        /// With no callback given, completion still runs the base step and simply skips
        /// notification.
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
        /// Only a null guildIds list fails; an empty list is accepted.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.guildIds == null)
            {
                return false;
            }
            return true;
        }
    }
}
