using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetGroupMemberAttributesMessage : TelbetoMessage<GetGroupMemberAttributesRequest, GetGroupMemberAttributesResponse>
    {
        public delegate void OnResponse(GetGroupMemberAttributesMessage message);

        public GetGroupMemberAttributesMessage.OnResponse onResponse;

        public GetGroupMemberAttributesMessage(string groupName, string groupType, List<string> playerIds, List<string> attributeNames) : this(new GetGroupMemberAttributesRequest(groupName, groupType, playerIds, attributeNames))
        {
        }

        public GetGroupMemberAttributesMessage(GetGroupMemberAttributesRequest req) : base(req)
        {
        }

        public void Send(GetGroupMemberAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetGroupMemberAttributesMessage.OnResponse deleg, float timeout)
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
