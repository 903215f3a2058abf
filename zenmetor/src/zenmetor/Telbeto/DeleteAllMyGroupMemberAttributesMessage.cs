namespace zenmetor.Telbeto
{
    public class DeleteAllMyGroupMemberAttributesMessage : TelbetoMessage<DeleteAllMyGroupMemberAttributesRequest, DeleteAllMyGroupMemberAttributesResponse>
    {
        public delegate void OnResponse(DeleteAllMyGroupMemberAttributesMessage message);

        public DeleteAllMyGroupMemberAttributesMessage.OnResponse onResponse;

        public DeleteAllMyGroupMemberAttributesMessage(string groupName, string groupType) : this(new DeleteAllMyGroupMemberAttributesRequest(groupName, groupType))
        {
        }

        public DeleteAllMyGroupMemberAttributesMessage(DeleteAllMyGroupMemberAttributesRequest req) : base(req)
        {
        }

        public void Send(DeleteAllMyGroupMemberAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteAllMyGroupMemberAttributesMessage.OnResponse deleg, float timeout)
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
