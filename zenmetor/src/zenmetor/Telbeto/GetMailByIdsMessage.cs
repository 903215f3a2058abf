/*
 * Fetches specific mail items for a player by id and MailType, then hands the completed message to
 * the callback recorded by Send.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetMailByIdsMessage : TelbetoMessage<GetMailByIdsRequest, GetMailByIdsResponse>
    {
        public delegate void OnResponse(GetMailByIdsMessage getInboxSummaryMessage);

        public GetMailByIdsMessage.OnResponse onResponse;

        /// <summary>
        /// This constructor takes a non-nullable MailType, while the request's mailType is nullable
        /// and is checked for a value.
        /// </summary>
        public GetMailByIdsMessage(string playerId, MailType mailType, List<string> mailIds) : this(new GetMailByIdsRequest(playerId, mailType, mailIds))
        {
        }

        public GetMailByIdsMessage(GetMailByIdsRequest req) : base(req)
        {
        }

        public void Send(GetMailByIdsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// Replaces any previous callback and forwards the timeout to the base.
        /// </summary>
        public void Send(GetMailByIdsMessage.OnResponse deleg, float timeout)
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
        /// Fails at the first missing value in the order playerId, mailType, mailIds; an empty
        /// mailIds list passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.playerId == null)
            {
                return false;
            }
            if (!this.request.mailType.HasValue)
            {
                return false;
            }
            if (this.request.mailIds == null)
            {
                return false;
            }
            return true;
        }
    }
}
