namespace zenmetor.Telbeto
{
    public class GetCurrentUTCTimeMessage : TelbetoMessage<GetCurrentUTCTimeRequest, GetCurrentUTCTimeResponse>
    {
        public delegate void OnResponse(GetCurrentUTCTimeMessage message);

        public GetCurrentUTCTimeMessage.OnResponse onResponse;

        public GetCurrentUTCTimeMessage() : this(new GetCurrentUTCTimeRequest())
        {
        }

        public GetCurrentUTCTimeMessage(GetCurrentUTCTimeRequest req) : base(req)
        {
        }

        public void Send(GetCurrentUTCTimeMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetCurrentUTCTimeMessage.OnResponse deleg, float timeout)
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
    }
}
