using System;

namespace zenmetor.Telbeto
{
    public class RemovePlayerFromGroupMessage : TelbetoMessage<RemovePlayerFromGroupRequest, RemovePlayerFromGroupResponse>
    {
        public delegate void OnResponse(RemovePlayerFromGroupMessage message);

        public RemovePlayerFromGroupMessage.OnResponse onResponse;

        public RemovePlayerFromGroupMessage(String groupName, String groupType, String playerId) : this(new RemovePlayerFromGroupRequest(groupName, groupType, playerId))
        {
        }

        public RemovePlayerFromGroupMessage(RemovePlayerFromGroupRequest req) : base(req)
        {
        }

        public void Send(RemovePlayerFromGroupMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(RemovePlayerFromGroupMessage.OnResponse deleg, float timeout)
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
