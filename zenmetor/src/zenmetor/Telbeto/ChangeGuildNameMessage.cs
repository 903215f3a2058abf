namespace zenmetor.Telbeto
{
    public class ChangeGuildNameMessage : TelbetoMessage<ChangeGuildNameRequest, ChangeGuildNameResponse>
    {
        public delegate void OnResponse(ChangeGuildNameMessage message);

        public ChangeGuildNameMessage.OnResponse onResponse;

        public ChangeGuildNameMessage(string ownerPlayerId, string currentGuildName, string newGuildName) : this(new ChangeGuildNameRequest(ownerPlayerId, currentGuildName, newGuildName))
        {
        }

        public ChangeGuildNameMessage(ChangeGuildNameRequest req) : base(req)
        {
        }

        public void Send(ChangeGuildNameMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ChangeGuildNameMessage.OnResponse deleg, float timeout)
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
            return this.request.ownerPlayerId != null && this.request.currentGuildName != null && this.request.newGuildName != null;
        }
    }
}
