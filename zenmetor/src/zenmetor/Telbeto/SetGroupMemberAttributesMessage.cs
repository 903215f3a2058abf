using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetGroupMemberAttributesMessage : TelbetoMessage<SetGroupMemberAttributesRequest, SetGroupMemberAttributesResponse>
    {
        public delegate void OnResponse(SetGroupMemberAttributesMessage message);

        public SetGroupMemberAttributesMessage.OnResponse onResponse;

        public SetGroupMemberAttributesMessage(string groupName, string groupType, List<string> playerIds, List<PlayerAttribute> attributes) : this(new SetGroupMemberAttributesRequest(groupName, groupType, playerIds, attributes))
        {
        }

        public SetGroupMemberAttributesMessage() : this(new SetGroupMemberAttributesRequest())
        {
        }

        public SetGroupMemberAttributesMessage(SetGroupMemberAttributesRequest req) : base(req)
        {
        }

        public void Send(SetGroupMemberAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetGroupMemberAttributesMessage.OnResponse deleg, float timeout)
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
