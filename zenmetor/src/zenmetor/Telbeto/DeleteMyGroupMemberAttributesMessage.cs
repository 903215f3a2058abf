using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteMyGroupMemberAttributesMessage : TelbetoMessage<DeleteMyGroupMemberAttributesRequest, DeleteMyGroupMemberAttributesResponse>
    {
        public delegate void OnResponse(DeleteMyGroupMemberAttributesMessage message);

        public DeleteMyGroupMemberAttributesMessage.OnResponse onResponse;

        public DeleteMyGroupMemberAttributesMessage(string groupName, string groupType, List<string> attributeNames) : this(new DeleteMyGroupMemberAttributesRequest(groupName, groupType, attributeNames))
        {
        }

        public DeleteMyGroupMemberAttributesMessage(DeleteMyGroupMemberAttributesRequest req) : base(req)
        {
        }

        public void Send(DeleteMyGroupMemberAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteMyGroupMemberAttributesMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null && this.request.attributeNames != null;
        }
    }
}
