/*
 * Requests an inbox summary for one player, with an optional tag list, and delivers the completed
 * message to the callback saved by Send.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetInboxSummaryMessage : TelbetoMessage<GetInboxSummaryRequest, GetInboxSummaryResponse>
    {
        public delegate void OnResponse(GetInboxSummaryMessage getInboxSummaryMessage);

        public GetInboxSummaryMessage.OnResponse onResponse;

        /// <summary>
        /// tags is not validated, so null is accepted alongside an empty or filled list.
        /// </summary>
        public GetInboxSummaryMessage(string playerId, List<string> tags) : this(new GetInboxSummaryRequest(playerId, tags))
        {
        }

        public GetInboxSummaryMessage(GetInboxSummaryRequest req) : base(req)
        {
        }

        /// <summary>
        /// The callback is stored before sending so it is set by the time completion can run.
        /// </summary>
        public void Send(GetInboxSummaryMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetInboxSummaryMessage.OnResponse deleg, float timeout)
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
        /// playerId is the only required field; only null fails.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.playerId == null)
            {
                return false;
            }
            return true;
        }
    }
}
