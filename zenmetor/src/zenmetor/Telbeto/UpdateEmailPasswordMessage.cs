namespace zenmetor.Telbeto
{
    public class UpdateEmailPasswordMessage : TelbetoMessage<UpdateEmailPasswordRequest, UpdateEmailPasswordResponse>
    {
        public delegate void OnResponse(UpdateEmailPasswordMessage message);

        public UpdateEmailPasswordMessage.OnResponse onResponse;

        public UpdateEmailPasswordMessage(string email, string oldPassword, string newPassword, string gameId) : this(new UpdateEmailPasswordRequest(email, oldPassword, newPassword, gameId))
        {
        }

        public UpdateEmailPasswordMessage(UpdateEmailPasswordRequest req) : base(req)
        {
        }

        public void Send(UpdateEmailPasswordMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(UpdateEmailPasswordMessage.OnResponse deleg, float timeout)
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
            return this.request.email != null && this.request.oldPassword != null && this.request.newPassword != null && this.request.gameId != null;
        }
    }
}
