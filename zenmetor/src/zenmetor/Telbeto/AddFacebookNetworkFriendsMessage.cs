using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class AddFacebookNetworkFriendsMessage : TelbetoMessage<AddFacebookNetworkFriendsRequest, AddFacebookNetworkFriendsResponse>
    {
        public delegate void OnResponse(AddFacebookNetworkFriendsMessage message);

        public AddFacebookNetworkFriendsMessage.OnResponse onResponse;

        public AddFacebookNetworkFriendsMessage(string playerId, List<string> facebookIds, string transactionId) : this(new AddFacebookNetworkFriendsRequest(playerId, facebookIds, transactionId))
        {
        }

        public AddFacebookNetworkFriendsMessage(AddFacebookNetworkFriendsRequest req) : base(req)
        {
        }

        public void Send(AddFacebookNetworkFriendsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AddFacebookNetworkFriendsMessage.OnResponse deleg, float timeout)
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
            return this.request.playerId != null && this.request.facebookIds != null;
        }
    }
}
