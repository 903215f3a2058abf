namespace zenmetor.Telbeto
{
    public class RegisterGameCenterPlayerMessage : TelbetoMessage<RegisterGameCenterPlayerRequest, RegisterGameCenterPlayerResponse>
    {
        public delegate void OnResponse(RegisterGameCenterPlayerMessage message);

        public RegisterGameCenterPlayerMessage.OnResponse onResponse;

        public RegisterGameCenterPlayerMessage(string playerId, string loginId, string gameCenterId, string gameId, PlatformType platform, string store) : this(new RegisterGameCenterPlayerRequest(playerId, loginId, gameCenterId, gameId, platform, store))
        {
        }

        public RegisterGameCenterPlayerMessage(RegisterGameCenterPlayerRequest req) : base(req)
        {
        }

        public void Send(RegisterGameCenterPlayerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(RegisterGameCenterPlayerMessage.OnResponse deleg, float timeout)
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
            return this.request.playerId != null && this.request.loginId != null && this.request.gameCenterId != null && this.request.gameId != null;
        }
    }
}
