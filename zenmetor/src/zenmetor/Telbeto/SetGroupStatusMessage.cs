namespace zenmetor.Telbeto
{
    public class SetGroupStatusMessage : TelbetoMessage<SetGroupStatusRequest, SetGroupStatusResponse>
    {
        public delegate void OnResponse(SetGroupStatusMessage message);

        public SetGroupStatusMessage.OnResponse onResponse;

        public SetGroupStatusMessage(string groupName, string groupType, bool isGroupOpen) : this(new SetGroupStatusRequest(groupName, groupType, isGroupOpen))
        {
        }

        public SetGroupStatusMessage(SetGroupStatusRequest req) : base(req)
        {
        }

        public void Send(SetGroupStatusMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetGroupStatusMessage.OnResponse deleg, float timeout)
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
