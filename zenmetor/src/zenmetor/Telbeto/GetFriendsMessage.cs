namespace zenmetor.Telbeto
{
    public class GetFriendsMessage : TelbetoMessage<GetFriendsRequest, GetFriendsResponse>
    {
        public delegate void OnResponse(GetFriendsMessage message);

        public GetFriendsMessage.OnResponse onResponse;

        public GetFriendsMessage(string playerId, int pageSize, string lastReadFriend, string transactionId) : this(new GetFriendsRequest(playerId, pageSize, lastReadFriend, transactionId))
        {
        }

        public GetFriendsMessage(GetFriendsRequest req) : base(req)
        {
        }

        public void Send(GetFriendsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetFriendsMessage.OnResponse deleg, float timeout)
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
