using System;

namespace zenmetor.Telbeto
{
    public class ChangeGroupOwnerMessage : TelbetoMessage<ChangeGroupOwnerRequest, ChangeGroupOwnerResponse>
    {
        public delegate void OnResponse(ChangeGroupOwnerMessage message);

        public ChangeGroupOwnerMessage.OnResponse onResponse;

        public ChangeGroupOwnerMessage(String groupName, String groupType, String playerId) : this(new ChangeGroupOwnerRequest(groupName, groupType, playerId))
        {
        }

        public ChangeGroupOwnerMessage(ChangeGroupOwnerRequest req) : base(req)
        {
        }

        public void Send(ChangeGroupOwnerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ChangeGroupOwnerMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null && this.request.playerId != null;
        }
    }
}
