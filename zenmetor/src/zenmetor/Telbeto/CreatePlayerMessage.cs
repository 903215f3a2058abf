namespace zenmetor.Telbeto
{
    public class CreatePlayerMessage : TelbetoMessage<CreatePlayerRequest, CreatePlayerResponse>
    {
        public delegate void OnResponse(CreatePlayerMessage message);

        public CreatePlayerMessage.OnResponse onResponse;

        public CreatePlayerMessage(string loginId, string password, string gameId, PlatformType platform, string store) : this(new CreatePlayerRequest(loginId, password, gameId, platform, store))
        {
        }

        public CreatePlayerMessage(CreatePlayerRequest req) : base(req)
        {
        }

        public void Send(CreatePlayerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(CreatePlayerMessage.OnResponse deleg, float timeout)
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
            return this.request.loginId != null && this.request.password != null && this.request.gameId != null;
        }
    }
}
