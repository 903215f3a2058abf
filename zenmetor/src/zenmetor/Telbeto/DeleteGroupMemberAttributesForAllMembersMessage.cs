using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteGroupMemberAttributesForAllMembersMessage : TelbetoMessage<DeleteGroupMemberAttributesForAllMembersRequest, DeleteGroupMemberAttributesForAllMembersResponse>
    {
        public delegate void OnResponse(DeleteGroupMemberAttributesForAllMembersMessage message);

        public DeleteGroupMemberAttributesForAllMembersMessage.OnResponse onResponse;

        public DeleteGroupMemberAttributesForAllMembersMessage(string groupName, string groupType, List<string> attributeNames) : this(new DeleteGroupMemberAttributesForAllMembersRequest(groupName, groupType, attributeNames))
        {
        }

        public DeleteGroupMemberAttributesForAllMembersMessage(DeleteGroupMemberAttributesForAllMembersRequest req) : base(req)
        {
        }

        public void Send(DeleteGroupMemberAttributesForAllMembersMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteGroupMemberAttributesForAllMembersMessage.OnResponse deleg, float timeout)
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
