namespace zenmetor.Telbeto
{
    public class AssociateEmailToAdditionalPlayerMessage : TelbetoMessage<AssociateEmailToAdditionalPlayerRequest, AssociateEmailToAdditionalPlayerResponse>
    {
        public delegate void OnResponse(AssociateEmailToAdditionalPlayerMessage message);

        public AssociateEmailToAdditionalPlayerMessage.OnResponse onResponse;

        public AssociateEmailToAdditionalPlayerMessage(string loginId, string email, string password, string gameId, PlatformType platform, string store) : this(new AssociateEmailToAdditionalPlayerRequest(loginId, email, password, gameId, platform, store))
        {
        }

        public AssociateEmailToAdditionalPlayerMessage(AssociateEmailToAdditionalPlayerRequest req) : base(req)
        {
        }

        public void Send(AssociateEmailToAdditionalPlayerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AssociateEmailToAdditionalPlayerMessage.OnResponse deleg, float timeout)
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
