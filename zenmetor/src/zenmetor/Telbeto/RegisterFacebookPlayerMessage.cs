namespace zenmetor.Telbeto
{
    public class RegisterFacebookPlayerMessage : TelbetoMessage<RegisterFacebookPlayerRequest, RegisterFacebookPlayerResponse>
    {
        public delegate void OnResponse(RegisterFacebookPlayerMessage message);

        public RegisterFacebookPlayerMessage.OnResponse onResponse;

        public RegisterFacebookPlayerMessage(string loginId, string accessToken, string clientId, string clientSecret, string gameId) : this(new RegisterFacebookPlayerRequest(loginId, accessToken, clientId, clientSecret, gameId))
        {
        }

        public RegisterFacebookPlayerMessage(RegisterFacebookPlayerRequest req) : base(req)
        {
        }

        public void Send(RegisterFacebookPlayerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(RegisterFacebookPlayerMessage.OnResponse deleg, float timeout)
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
