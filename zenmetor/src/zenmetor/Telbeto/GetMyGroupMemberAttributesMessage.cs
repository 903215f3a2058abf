using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetMyGroupMemberAttributesMessage : TelbetoMessage<GetMyGroupMemberAttributesRequest, GetMyGroupMemberAttributesResponse>
    {
        public delegate void OnResponse(GetMyGroupMemberAttributesMessage message);

        public GetMyGroupMemberAttributesMessage.OnResponse onResponse;

        public GetMyGroupMemberAttributesMessage(string groupName, string groupType, List<string> attributeNames) : this(new GetMyGroupMemberAttributesRequest(groupName, groupType, attributeNames))
        {
        }

        public GetMyGroupMemberAttributesMessage(GetMyGroupMemberAttributesRequest req) : base(req)
        {
        }

        public void Send(GetMyGroupMemberAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetMyGroupMemberAttributesMessage.OnResponse deleg, float timeout)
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
