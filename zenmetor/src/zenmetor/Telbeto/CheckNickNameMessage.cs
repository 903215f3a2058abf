namespace zenmetor.Telbeto
{
    public class CheckNickNameMessage : TelbetoMessage<CheckNickNameRequest, CheckNickNameResponse>
    {
        public delegate void OnResponse(CheckNickNameMessage message);

        public CheckNickNameMessage.OnResponse onResponse;

        public CheckNickNameMessage(string nickName, string gameId) : this(new CheckNickNameRequest(nickName, gameId))
        {
        }

        public CheckNickNameMessage(CheckNickNameRequest req) : base(req)
        {
        }

        public void Send(CheckNickNameMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(CheckNickNameMessage.OnResponse deleg, float timeout)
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
            return this.request.nickName != null && this.request.gameId != null;
        }
    }
}
