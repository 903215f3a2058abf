namespace zenmetor.Telbeto
{
    public class GetGroupStatusMessage : TelbetoMessage<GetGroupStatusRequest, GetGroupStatusResponse>
    {
        public delegate void OnResponse(GetGroupStatusMessage message);

        public GetGroupStatusMessage.OnResponse onResponse;

        public GetGroupStatusMessage(string groupName, string groupType) : this(new GetGroupStatusRequest(groupName, groupType))
        {
        }

        public GetGroupStatusMessage(GetGroupStatusRequest req) : base(req)
        {
        }

        public void Send(GetGroupStatusMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetGroupStatusMessage.OnResponse deleg, float timeout)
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
