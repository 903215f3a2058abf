using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetGroupAttributesMessage : TelbetoMessage<GetGroupAttributesRequest, GetGroupAttributesResponse>
    {
        public delegate void OnResponse(GetGroupAttributesMessage message);

        public GetGroupAttributesMessage.OnResponse onResponse;

        public GetGroupAttributesMessage(string groupName, string groupType, List<string> attributeNames) : this(new GetGroupAttributesRequest(groupName, groupType, attributeNames))
        {
        }

        public GetGroupAttributesMessage(GetGroupAttributesRequest req) : base(req)
        {
        }

        public void Send(GetGroupAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetGroupAttributesMessage.OnResponse deleg, float timeout)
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
