using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteGroupMemberAttributesMessage : TelbetoMessage<DeleteGroupMemberAttributesRequest, DeleteGroupMemberAttributesResponse>
    {
        public delegate void OnResponse(DeleteGroupMemberAttributesMessage message);

        public DeleteGroupMemberAttributesMessage.OnResponse onResponse;

        public DeleteGroupMemberAttributesMessage(string groupName, string groupType, List<string> playerIds, List<string> attributeNames) : this(new DeleteGroupMemberAttributesRequest(groupName, groupType, playerIds, attributeNames))
        {
        }

        public DeleteGroupMemberAttributesMessage(DeleteGroupMemberAttributesRequest req) : base(req)
        {
        }

        public void Send(DeleteGroupMemberAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteGroupMemberAttributesMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null && this.request.playerIds != null && this.request.attributeNames != null;
        }
    }
}
