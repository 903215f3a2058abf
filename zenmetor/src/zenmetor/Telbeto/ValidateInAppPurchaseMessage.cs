namespace zenmetor.Telbeto
{
    public class ValidateInAppPurchaseMessage : TelbetoMessage<ValidateInAppPurchaseRequest, ValidateInAppPurchaseResponse>
    {
        public delegate void OnResponse(ValidateInAppPurchaseMessage message);

        public ValidateInAppPurchaseMessage.OnResponse onResponse;

        public ValidateInAppPurchaseMessage(string receipt) : this(new ValidateInAppPurchaseRequest(receipt))
        {
        }

        public ValidateInAppPurchaseMessage(ValidateInAppPurchaseRequest req) : base(req)
        {
        }

        public void Send(ValidateInAppPurchaseMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ValidateInAppPurchaseMessage.OnResponse deleg, float timeout)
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
