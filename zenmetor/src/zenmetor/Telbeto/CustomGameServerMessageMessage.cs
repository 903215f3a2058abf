namespace zenmetor.Telbeto
{
    public class CustomGameServerMessageMessage : TelbetoMessage<CustomGameServerMessageRequest, CustomGameServerMessageResponse>
    {
        public delegate void OnResponse(CustomGameServerMessageMessage message);

        public CustomGameServerMessageMessage.OnResponse onResponse;

        public CustomGameServerMessageMessage(object payload, string cgsId) : this(new CustomGameServerMessageRequest(payload, cgsId))
        {
        }

        public CustomGameServerMessageMessage(CustomGameServerMessageRequest req) : base(req)
        {
        }

        public void Send(CustomGameServerMessageMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(CustomGameServerMessageMessage.OnResponse deleg, float timeout)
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
            return this.request.payload != null && this.request.cgsId != null;
        }
    }
}
