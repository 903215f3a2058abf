/*
 * Marks a list of one player's mail ids as read, and passes the completed message to a callback
 * stored by Send.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class MarkMailAsReadMessage : TelbetoMessage<MarkMailAsReadRequest, MarkMailAsReadResponse>
    {
        public delegate void OnResponse(MarkMailAsReadMessage markMailAsReadMessage);

        public MarkMailAsReadMessage.OnResponse onResponse;

        /// <summary>
        /// Several mail ids can be marked in one request.
        /// </summary>
        public MarkMailAsReadMessage(string playerId, List<string> mailIds) : this(new MarkMailAsReadRequest(playerId, mailIds))
        {
        }

        public MarkMailAsReadMessage(MarkMailAsReadRequest req) : base(req)
        {
        }

        public void Send(MarkMailAsReadMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(MarkMailAsReadMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        /// <summary>
        /// Base completion runs first, then the callback if one is set; without a callback nothing
        /// else happens.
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
        /// playerId is checked before mailIds; a null in either fails, while an empty mailIds list
        /// passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.playerId == null)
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
