using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class ClaimQueuedItemsCommitMessage : TelbetoMessage<ClaimQueuedItemsCommitRequest, ClaimQueuedItemsCommitResponse>
    {
        public delegate void OnResponse(ClaimQueuedItemsCommitMessage message);

        public ClaimQueuedItemsCommitMessage.OnResponse onResponse;

        public ClaimQueuedItemsCommitMessage(EscrowAccount accountId, List<String> itemIds) : this(new ClaimQueuedItemsCommitRequest(accountId, itemIds))
        {
        }

        public ClaimQueuedItemsCommitMessage(ClaimQueuedItemsCommitRequest req) : base(req)
        {
        }

        public void Send(ClaimQueuedItemsCommitMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ClaimQueuedItemsCommitMessage.OnResponse deleg, float timeout)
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
