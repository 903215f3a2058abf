namespace zenmetor.Telbeto
{
    public class CheckGroupNameMessage : TelbetoMessage<CheckGroupNameRequest, CheckGroupNameResponse>
    {
        public delegate void OnResponse(CheckGroupNameMessage message);

        public CheckGroupNameMessage.OnResponse onResponse;

        public CheckGroupNameMessage(string groupName, string groupType) : this(new CheckGroupNameRequest(groupName, groupType))
        {
        }

        public CheckGroupNameMessage(CheckGroupNameRequest req) : base(req)
        {
        }

        public void Send(CheckGroupNameMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(CheckGroupNameMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null;
        }
    }
}
