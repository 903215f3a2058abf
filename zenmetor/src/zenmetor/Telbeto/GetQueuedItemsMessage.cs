using System;

namespace zenmetor.Telbeto
{
    public class GetQueuedItemsMessage : TelbetoMessage<GetQueuedItemsRequest, GetQueuedItemsResponse>
    {
        public delegate void OnResponse(GetQueuedItemsMessage message);

        public GetQueuedItemsMessage.OnResponse onResponse;

        public GetQueuedItemsMessage(EscrowAccount accountId, GetQueuedItemsRequest.Filter filter, String queueName) : this(new GetQueuedItemsRequest(accountId, filter, queueName))
        {
        }

        public GetQueuedItemsMessage(GetQueuedItemsRequest req) : base(req)
        {
        }

        public void Send(GetQueuedItemsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetQueuedItemsMessage.OnResponse deleg, float timeout)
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
            return this.request.accountId != null && this.request.queueName != null;
        }
    }
}
