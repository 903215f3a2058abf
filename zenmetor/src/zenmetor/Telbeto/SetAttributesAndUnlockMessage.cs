using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetAttributesAndUnlockMessage : TelbetoMessage<SetAttributesAndUnlockRequest, SetAttributesAndUnlockResponse>
    {
        public delegate void OnResponse(SetAttributesAndUnlockMessage message);

        public SetAttributesAndUnlockMessage.OnResponse onResponse;

        public SetAttributesAndUnlockMessage(List<PlayerAndAttributes> playerAndAttributes) : this(new SetAttributesAndUnlockRequest(playerAndAttributes))
        {
        }

        public SetAttributesAndUnlockMessage(SetAttributesAndUnlockRequest req) : base(req)
        {
        }

        public void Send(SetAttributesAndUnlockMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetAttributesAndUnlockMessage.OnResponse deleg, float timeout)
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
