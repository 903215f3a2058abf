using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class CreateGroupMessage : TelbetoMessage<CreateGroupRequest, CreateGroupResponse>
    {
        public delegate void OnResponse(CreateGroupMessage message);

        public CreateGroupMessage.OnResponse onResponse;

        public CreateGroupMessage(string groupName, string groupType, List<GroupAttribute> attributes, bool isGroupOpen, CreateGroupRequest.OwnerAbandonBehaviour ownerAbandonBehaviour, bool uniqueInvitesOnly, bool uniqueJoinRequestsOnly) : this(new CreateGroupRequest(groupName, groupType, attributes, isGroupOpen, ownerAbandonBehaviour, uniqueInvitesOnly, uniqueJoinRequestsOnly))
        {
        }

        public CreateGroupMessage(string groupName, string groupType, List<GroupAttribute> attributes, bool isGroupOpen, CreateGroupRequest.OwnerAbandonBehaviour ownerAbandonBehaviour) : this(new CreateGroupRequest(groupName, groupType, attributes, isGroupOpen, ownerAbandonBehaviour))
        {
        }

        public CreateGroupMessage(CreateGroupRequest req) : base(req)
        {
        }

        public void Send(CreateGroupMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(CreateGroupMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null && this.request.attributes != null;
        }
    }
}
