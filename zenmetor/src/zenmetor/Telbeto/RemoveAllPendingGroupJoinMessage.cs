using System;

namespace zenmetor.Telbeto
{
    public class RemoveAllPendingGroupJoinMessage : TelbetoMessage<RemoveAllPendingGroupJoinRequest, RemoveAllPendingGroupJoinResponse>
    {
        public delegate void OnResponse(RemoveAllPendingGroupJoinMessage message);

        public RemoveAllPendingGroupJoinMessage.OnResponse onResponse;

        public RemoveAllPendingGroupJoinMessage(String playerId) : this(new RemoveAllPendingGroupJoinRequest(playerId))
        {
        }

        public RemoveAllPendingGroupJoinMessage(String playerId, String groupType) : this(new RemoveAllPendingGroupJoinRequest(playerId, groupType))
        {
        }

        public RemoveAllPendingGroupJoinMessage(RemoveAllPendingGroupJoinRequest req) : base(req)
        {
        }

        public void Send(RemoveAllPendingGroupJoinMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(RemoveAllPendingGroupJoinMessage.OnResponse deleg, float timeout)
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
            return this.request.playerId != null;
        }
    }
}
