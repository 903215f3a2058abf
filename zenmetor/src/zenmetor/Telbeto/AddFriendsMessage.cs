using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class AddFriendsMessage : TelbetoMessage<AddFriendsRequest, AddFriendsResponse>
    {
        public delegate void OnResponse(AddFriendsMessage message);

        public AddFriendsMessage.OnResponse onResponse;

        public AddFriendsMessage(string playerId, List<string> friendPlayerIds, string transactionId) : this(new AddFriendsRequest(playerId, friendPlayerIds, transactionId))
        {
        }

        public AddFriendsMessage(AddFriendsRequest req) : base(req)
        {
        }

        public void Send(AddFriendsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AddFriendsMessage.OnResponse deleg, float timeout)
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
