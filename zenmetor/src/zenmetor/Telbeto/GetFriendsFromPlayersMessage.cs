using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetFriendsFromPlayersMessage : TelbetoMessage<GetFriendsFromPlayersRequest, GetFriendsFromPlayersResponse>
    {
        public delegate void OnResponse(GetFriendsFromPlayersMessage message);

        public GetFriendsFromPlayersMessage.OnResponse onResponse;

        public GetFriendsFromPlayersMessage(string playerId, List<string> friendPlayerIds, string transactionId) : this(new GetFriendsFromPlayersRequest(playerId, friendPlayerIds, transactionId))
        {
        }

        public GetFriendsFromPlayersMessage(GetFriendsFromPlayersRequest req) : base(req)
        {
        }

        public void Send(GetFriendsFromPlayersMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetFriendsFromPlayersMessage.OnResponse deleg, float timeout)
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
