namespace zenmetor.Telbeto
{
    public class ChangeNickNameMessage : TelbetoMessage<ChangeNickNameRequest, ChangeNickNameResponse>
    {
        public delegate void OnResponse(ChangeNickNameMessage message);

        public ChangeNickNameMessage.OnResponse onResponse;

        public ChangeNickNameMessage(string currentName, string proposedName) : this(new ChangeNickNameRequest(currentName, proposedName))
        {
        }

        public ChangeNickNameMessage(ChangeNickNameRequest req) : base(req)
        {
        }

        public void Send(ChangeNickNameMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ChangeNickNameMessage.OnResponse deleg, float timeout)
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
            return this.request.currentName != null && this.request.proposedName != null;
        }
    }
}
