using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetAttributesForPlayersMessage : TelbetoMessage<SetAttributesForPlayersRequest, SetAttributesForPlayersResponse>
    {
        public delegate void OnResponse(SetAttributesForPlayersMessage message);

        public SetAttributesForPlayersMessage.OnResponse onResponse;

        public SetAttributesForPlayersMessage(List<PlayerAndAttributes> playerAndAttributes) : this(new SetAttributesForPlayersRequest(playerAndAttributes))
        {
        }

        public SetAttributesForPlayersMessage(SetAttributesForPlayersRequest req) : base(req)
        {
        }

        public void Send(SetAttributesForPlayersMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetAttributesForPlayersMessage.OnResponse deleg, float timeout)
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
            return this.request.playerAndAttributes != null;
        }
    }
}
