using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class ClaimQueuedItemsBeginMessage : TelbetoMessage<ClaimQueuedItemsBeginRequest, ClaimQueuedItemsBeginResponse>
    {
        public delegate void OnResponse(ClaimQueuedItemsBeginMessage message);

        public ClaimQueuedItemsBeginMessage.OnResponse onResponse;

        public ClaimQueuedItemsBeginMessage(EscrowAccount accountId, List<String> itemIds) : this(new ClaimQueuedItemsBeginRequest(accountId, itemIds))
        {
        }

        public ClaimQueuedItemsBeginMessage(ClaimQueuedItemsBeginRequest req) : base(req)
        {
        }

        public void Send(ClaimQueuedItemsBeginMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ClaimQueuedItemsBeginMessage.OnResponse deleg, float timeout)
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

        protected override bool ValidateRequest()
        {
            return this.request.accountId != null && this.request.itemIds != null;
        }
    }
}
