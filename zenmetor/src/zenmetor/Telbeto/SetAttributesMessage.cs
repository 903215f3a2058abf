using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetAttributesMessage : TelbetoMessage<SetAttributesRequest, SetAttributesResponse>
    {
        public delegate void OnResponse(SetAttributesMessage message);

        public SetAttributesMessage.OnResponse onResponse;

        public SetAttributesMessage(string playerId, List<PlayerAttribute> attributes) : this(new SetAttributesRequest(playerId, attributes))
        {
        }

        public SetAttributesMessage(SetAttributesRequest req) : base(req)
        {
        }

        public void Send(SetAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetAttributesMessage.OnResponse deleg, float timeout)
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
            return this.request.playerId != null && this.request.attributes != null;
        }
    }
}
