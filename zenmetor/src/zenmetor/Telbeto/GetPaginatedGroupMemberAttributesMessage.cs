using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetPaginatedGroupMemberAttributesMessage : TelbetoMessage<GetPaginatedGroupMemberAttributesRequest, GetPaginatedGroupMemberAttributesResponse>
    {
        public delegate void OnResponse(GetPaginatedGroupMemberAttributesMessage message);

        public GetPaginatedGroupMemberAttributesMessage.OnResponse onResponse;

        public GetPaginatedGroupMemberAttributesMessage(string groupName, string groupType, List<string> attributeNames, int pageNumber, int pageSize) : this(new GetPaginatedGroupMemberAttributesRequest(groupName, groupType, attributeNames, pageNumber, pageSize))
        {
        }

        public GetPaginatedGroupMemberAttributesMessage(GetPaginatedGroupMemberAttributesRequest req) : base(req)
        {
        }

        public void Send(GetPaginatedGroupMemberAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetPaginatedGroupMemberAttributesMessage.OnResponse deleg, float timeout)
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
