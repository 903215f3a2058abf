using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetMyGroupMemberAttributesMessage : TelbetoMessage<SetMyGroupMemberAttributesRequest, SetMyGroupMemberAttributesResponse>
    {
        public delegate void OnResponse(SetMyGroupMemberAttributesMessage message);

        public SetMyGroupMemberAttributesMessage.OnResponse onResponse;

        public SetMyGroupMemberAttributesMessage(string groupName, string groupType, List<PlayerAttribute> attributes) : this(new SetMyGroupMemberAttributesRequest(groupName, groupType, attributes))
        {
        }

        public SetMyGroupMemberAttributesMessage() : this(new SetMyGroupMemberAttributesRequest())
        {
        }

        public SetMyGroupMemberAttributesMessage(SetMyGroupMemberAttributesRequest req) : base(req)
        {
        }

        public void Send(SetMyGroupMemberAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetMyGroupMemberAttributesMessage.OnResponse deleg, float timeout)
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
    }
}
