using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetCurrenciesMessage : TelbetoMessage<SetCurrenciesRequest, SetCurrenciesResponse>
    {
        public delegate void OnResponse(SetCurrenciesMessage message);

        public SetCurrenciesMessage.OnResponse onResponse;

        public SetCurrenciesMessage(List<Currency> currencies) : this(new SetCurrenciesRequest(currencies))
        {
        }

        public SetCurrenciesMessage(SetCurrenciesRequest req) : base(req)
        {
        }

        public void Send(SetCurrenciesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetCurrenciesMessage.OnResponse deleg, float timeout)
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
            return this.request.currencies != null;
        }
    }
}
