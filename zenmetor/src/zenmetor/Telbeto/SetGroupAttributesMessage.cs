using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetGroupAttributesMessage : TelbetoMessage<SetGroupAttributesRequest, SetGroupAttributesResponse>
    {
        public delegate void OnResponse(SetGroupAttributesMessage message);

        public SetGroupAttributesMessage.OnResponse onResponse;

        public SetGroupAttributesMessage(string groupName, string groupType, List<GroupAttribute> attributes) : this(new SetGroupAttributesRequest(groupName, groupType, attributes))
        {
        }

        public SetGroupAttributesMessage(SetGroupAttributesRequest req) : base(req)
        {
        }

        public void Send(SetGroupAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetGroupAttributesMessage.OnResponse deleg, float timeout)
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
