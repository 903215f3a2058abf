namespace zenmetor.Telbeto
{
    public class ConsumeInAppPurchaseMessage : TelbetoMessage<ConsumeInAppPurchaseRequest, ConsumeInAppPurchaseResponse>
    {
        public delegate void OnResponse(ConsumeInAppPurchaseMessage message);

        public ConsumeInAppPurchaseMessage.OnResponse onResponse;

        public ConsumeInAppPurchaseMessage(string receipt) : this(new ConsumeInAppPurchaseRequest(receipt))
        {
        }

        public ConsumeInAppPurchaseMessage(ConsumeInAppPurchaseRequest req) : base(req)
        {
        }

        public void Send(ConsumeInAppPurchaseMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ConsumeInAppPurchaseMessage.OnResponse deleg, float timeout)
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
            return this.request.receipt != null;
        }
    }
}
