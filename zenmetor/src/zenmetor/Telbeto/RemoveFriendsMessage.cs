using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class RemoveFriendsMessage : TelbetoMessage<RemoveFriendsRequest, RemoveFriendsResponse>
    {
        public delegate void OnResponse(RemoveFriendsMessage message);

        public RemoveFriendsMessage.OnResponse onResponse;

        public RemoveFriendsMessage(string playerId, List<string> friendPlayerIds) : this(new RemoveFriendsRequest(playerId, friendPlayerIds))
        {
        }

        public RemoveFriendsMessage(RemoveFriendsRequest req) : base(req)
        {
        }

        public void Send(RemoveFriendsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(RemoveFriendsMessage.OnResponse deleg, float timeout)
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
            return this.request.playerId != null && this.request.friendPlayerIds != null;
        }
    }
}
