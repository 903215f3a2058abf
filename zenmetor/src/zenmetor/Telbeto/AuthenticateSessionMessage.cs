namespace zenmetor.Telbeto
{
    public class AuthenticateSessionMessage : TelbetoMessage<AuthenticateSessionRequest, AuthenticateSessionResponse>
    {
        public delegate void OnResponse(AuthenticateSessionMessage message);

        public AuthenticateSessionMessage.OnResponse onResponse;

        public AuthenticateSessionMessage(string loginId, string sessionId, string gameId) : this(new AuthenticateSessionRequest(loginId, sessionId, gameId))
        {
        }

        public AuthenticateSessionMessage(AuthenticateSessionRequest req) : base(req)
        {
        }

        public void Send(AuthenticateSessionMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AuthenticateSessionMessage.OnResponse deleg, float timeout)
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
            return this.request.loginId != null && this.request.sessionId != null && this.request.gameId != null;
        }
    }
}
