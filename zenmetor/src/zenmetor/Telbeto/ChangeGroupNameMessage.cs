using System;

namespace zenmetor.Telbeto
{
    public class ChangeGroupNameMessage : TelbetoMessage<ChangeGroupNameRequest, ChangeGroupNameResponse>
    {
        public delegate void OnResponse(ChangeGroupNameMessage message);

        public ChangeGroupNameMessage.OnResponse onResponse;

        public ChangeGroupNameMessage(String groupName, String groupType, String newGroupName) : this(new ChangeGroupNameRequest(groupName, groupType, newGroupName))
        {
        }

        public ChangeGroupNameMessage(ChangeGroupNameRequest req) : base(req)
        {
        }

        public void Send(ChangeGroupNameMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ChangeGroupNameMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null && this.request.newGroupName != null;
        }
    }
}
