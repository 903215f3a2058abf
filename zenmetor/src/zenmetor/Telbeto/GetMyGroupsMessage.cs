namespace zenmetor.Telbeto
{
    public class GetMyGroupsMessage : TelbetoMessage<GetMyGroupsRequest, GetMyGroupsResponse>
    {
        public delegate void OnResponse(GetMyGroupsMessage message);

        public GetMyGroupsMessage.OnResponse onResponse;

        public GetMyGroupsMessage(string groupType) : this(new GetMyGroupsRequest(groupType))
        {
        }

        public GetMyGroupsMessage(GetMyGroupsRequest req) : base(req)
        {
        }

        public void Send(GetMyGroupsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetMyGroupsMessage.OnResponse deleg, float timeout)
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
            return this.request.groupType != null;
        }
    }
}
