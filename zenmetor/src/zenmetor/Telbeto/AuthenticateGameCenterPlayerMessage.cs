namespace zenmetor.Telbeto
{
    public class AuthenticateGameCenterPlayerMessage : TelbetoMessage<AuthenticateGameCenterPlayerRequest, AuthenticateGameCenterPlayerResponse>
    {
        public delegate void OnResponse(AuthenticateGameCenterPlayerMessage message);

        public AuthenticateGameCenterPlayerMessage.OnResponse onResponse;

        public AuthenticateGameCenterPlayerMessage(string playerId, string loginId, string gameCenterId, string gameId, PlatformType platform, string store) : this(new AuthenticateGameCenterPlayerRequest(playerId, loginId, gameCenterId, gameId, platform, store))
        {
        }

        public AuthenticateGameCenterPlayerMessage(AuthenticateGameCenterPlayerRequest req) : base(req)
        {
        }

        public void Send(AuthenticateGameCenterPlayerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AuthenticateGameCenterPlayerMessage.OnResponse deleg, float timeout)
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
