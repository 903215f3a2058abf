using System;

namespace zenmetor.Telbeto
{
    public class ApplyDeltaToGroupAttributeMessage : TelbetoMessage<ApplyDeltaToGroupAttributeRequest, ApplyDeltaToGroupAttributeResponse>
    {
        public delegate void OnResponse(ApplyDeltaToGroupAttributeMessage message);

        public ApplyDeltaToGroupAttributeMessage.OnResponse onResponse;

        public ApplyDeltaToGroupAttributeMessage(String groupName, String groupType, String attributeName, long delta) : this(new ApplyDeltaToGroupAttributeRequest(groupName, groupType, attributeName, delta))
        {
        }

        public ApplyDeltaToGroupAttributeMessage(ApplyDeltaToGroupAttributeRequest req) : base(req)
        {
        }

        public void Send(ApplyDeltaToGroupAttributeMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ApplyDeltaToGroupAttributeMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null && this.request.attributeName != null;
        }
    }
}
