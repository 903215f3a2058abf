using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class AddQueuedItemsMessage : TelbetoMessage<AddQueuedItemsRequest, AddQueuedItemsResponse>
    {
        public delegate void OnResponse(AddQueuedItemsMessage message);

        public AddQueuedItemsMessage.OnResponse onResponse;

        public AddQueuedItemsMessage(EscrowAccount ownerId, EscrowAccount targetId, List<EscrowItem> items, String queueName, int queueMaxWeight) : this(new AddQueuedItemsRequest(ownerId, targetId, items, queueName, queueMaxWeight))
        {
        }

        public AddQueuedItemsMessage(AddQueuedItemsRequest req) : base(req)
        {
        }

        public void Send(AddQueuedItemsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AddQueuedItemsMessage.OnResponse deleg, float timeout)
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
            return this.request.ownerId != null && this.request.targetId != null && this.request.items != null && this.request.queueName != null;
        }
    }
}
