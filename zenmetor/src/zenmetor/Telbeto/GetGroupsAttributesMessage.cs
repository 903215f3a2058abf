using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetGroupsAttributesMessage : TelbetoMessage<GetGroupsAttributesRequest, GetGroupsAttributesResponse>
    {
        public delegate void OnResponse(GetGroupsAttributesMessage message);

        public GetGroupsAttributesMessage.OnResponse onResponse;

        public GetGroupsAttributesMessage(List<GroupDescriptor> groups) : this(new GetGroupsAttributesRequest(groups))
        {
        }

        public GetGroupsAttributesMessage(GetGroupsAttributesRequest req) : base(req)
        {
        }

        public void Send(GetGroupsAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetGroupsAttributesMessage.OnResponse deleg, float timeout)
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
            return this.request.groups != null;
        }
    }
}
