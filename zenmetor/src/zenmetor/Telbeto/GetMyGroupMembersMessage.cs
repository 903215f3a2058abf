namespace zenmetor.Telbeto
{
    public class GetMyGroupMembersMessage : TelbetoMessage<GetMyGroupMembersRequest, GetMyGroupMembersResponse>
    {
        public delegate void OnResponse(GetMyGroupMembersMessage message);

        public GetMyGroupMembersMessage.OnResponse onResponse;

        public GetMyGroupMembersMessage(string groupName, string groupType, int pageIndex, int memberSize) : this(new GetMyGroupMembersRequest(groupName, groupType, pageIndex, memberSize))
        {
        }

        public GetMyGroupMembersMessage(GetMyGroupMembersRequest req) : base(req)
        {
        }

        public void Send(GetMyGroupMembersMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetMyGroupMembersMessage.OnResponse deleg, float timeout)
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
