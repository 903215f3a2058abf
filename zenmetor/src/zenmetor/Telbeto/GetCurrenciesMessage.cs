namespace zenmetor.Telbeto
{
    public class GetCurrenciesMessage : TelbetoMessage<GetCurrenciesRequest, GetCurrenciesResponse>
    {
        public delegate void OnResponse(GetCurrenciesMessage message);

        public GetCurrenciesMessage.OnResponse onResponse;

        public GetCurrenciesMessage() : this(new GetCurrenciesRequest())
        {
        }

        public GetCurrenciesMessage(GetCurrenciesRequest req) : base(req)
        {
        }

        public void Send(GetCurrenciesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetCurrenciesMessage.OnResponse deleg, float timeout)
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
