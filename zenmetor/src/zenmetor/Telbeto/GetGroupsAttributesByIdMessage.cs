using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetGroupsAttributesByIdMessage : TelbetoMessage<GetGroupsAttributesByIdRequest, GetGroupsAttributesByIdResponse>
    {
        public delegate void OnResponse(GetGroupsAttributesByIdMessage message);

        public GetGroupsAttributesByIdMessage.OnResponse onResponse;

        public GetGroupsAttributesByIdMessage(List<string> groupIds, List<string> attributeNames) : this(new GetGroupsAttributesByIdRequest(groupIds, attributeNames))
        {
        }

        public GetGroupsAttributesByIdMessage(GetGroupsAttributesByIdRequest req) : base(req)
        {
        }

        public void Send(GetGroupsAttributesByIdMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetGroupsAttributesByIdMessage.OnResponse deleg, float timeout)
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
            return this.request.groupIds != null && this.request.attributeNames != null;
        }
    }
}
