using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetGroupAttributesForGroupsMessage : TelbetoMessage<SetGroupAttributesForGroupsRequest, SetGroupAttributesForGroupsResponse>
    {
        public delegate void OnResponse(SetGroupAttributesForGroupsMessage message);

        public SetGroupAttributesForGroupsMessage.OnResponse onResponse;

        public SetGroupAttributesForGroupsMessage(List<GroupAttributes> groupsAndAttributes) : this(new SetGroupAttributesForGroupsRequest(groupsAndAttributes))
        {
        }

        public SetGroupAttributesForGroupsMessage(SetGroupAttributesForGroupsRequest req) : base(req)
        {
        }

        public void Send(SetGroupAttributesForGroupsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetGroupAttributesForGroupsMessage.OnResponse deleg, float timeout)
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
            return this.request.groupsAndAttributes != null;
        }
    }
}
