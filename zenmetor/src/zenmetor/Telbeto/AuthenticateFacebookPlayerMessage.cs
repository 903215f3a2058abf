namespace zenmetor.Telbeto
{
    public class AuthenticateFacebookPlayerMessage : TelbetoMessage<AuthenticateFacebookPlayerRequest, AuthenticateFacebookPlayerResponse>
    {
        public delegate void OnResponse(AuthenticateFacebookPlayerMessage message);

        public AuthenticateFacebookPlayerMessage.OnResponse onResponse;

        public AuthenticateFacebookPlayerMessage(string loginId, string accessToken, string clientId, string clientSecret, string gameId, PlatformType platform, string store) : this(new AuthenticateFacebookPlayerRequest(loginId, accessToken, clientId, clientSecret, gameId, platform, store))
        {
        }

        public AuthenticateFacebookPlayerMessage(AuthenticateFacebookPlayerRequest req) : base(req)
        {
        }

        public void Send(AuthenticateFacebookPlayerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AuthenticateFacebookPlayerMessage.OnResponse deleg, float timeout)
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
            return this.request.loginId != null && this.request.accessToken != null && this.request.gameId != null;
        }
    }
}
