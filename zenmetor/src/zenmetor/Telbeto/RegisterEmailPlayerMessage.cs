namespace zenmetor.Telbeto
{
    public class RegisterEmailPlayerMessage : TelbetoMessage<RegisterEmailPlayerRequest, RegisterEmailPlayerResponse>
    {
        public delegate void OnResponse(RegisterEmailPlayerMessage message);

        public RegisterEmailPlayerMessage.OnResponse onResponse;

        public RegisterEmailPlayerMessage(string loginId, string email, string password, string gameId) : this(new RegisterEmailPlayerRequest(loginId, email, password, gameId))
        {
        }

        public RegisterEmailPlayerMessage(RegisterEmailPlayerRequest req) : base(req)
        {
        }

        public void Send(RegisterEmailPlayerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(RegisterEmailPlayerMessage.OnResponse deleg, float timeout)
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
