using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class ClaimQueuedItemsRollbackMessage : TelbetoMessage<ClaimQueuedItemsRollbackRequest, ClaimQueuedItemsRollbackResponse>
    {
        public delegate void OnResponse(ClaimQueuedItemsRollbackMessage message);

        public ClaimQueuedItemsRollbackMessage.OnResponse onResponse;

        public ClaimQueuedItemsRollbackMessage(EscrowAccount accountId, List<String> itemIds) : this(new ClaimQueuedItemsRollbackRequest(accountId, itemIds))
        {
        }

        public ClaimQueuedItemsRollbackMessage(ClaimQueuedItemsRollbackRequest req) : base(req)
        {
        }

        public void Send(ClaimQueuedItemsRollbackMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ClaimQueuedItemsRollbackMessage.OnResponse deleg, float timeout)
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
