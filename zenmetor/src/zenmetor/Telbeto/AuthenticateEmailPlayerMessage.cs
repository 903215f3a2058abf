namespace zenmetor.Telbeto
{
    public class AuthenticateEmailPlayerMessage : TelbetoMessage<AuthenticateEmailPlayerRequest, AuthenticateEmailPlayerResponse>
    {
        public delegate void OnResponse(AuthenticateEmailPlayerMessage message);

        public AuthenticateEmailPlayerMessage.OnResponse onResponse;

        public AuthenticateEmailPlayerMessage(string loginId, string email, string password, string gameId, PlatformType platform, string store) : this(new AuthenticateEmailPlayerRequest(loginId, email, password, gameId, platform, store))
        {
        }

        public AuthenticateEmailPlayerMessage(AuthenticateEmailPlayerRequest req) : base(req)
        {
        }

        public void Send(AuthenticateEmailPlayerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AuthenticateEmailPlayerMessage.OnResponse deleg, float timeout)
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
            return this.request.loginId != null && this.request.email != null && this.request.password != null && this.request.gameId != null;
        }
    }
}
