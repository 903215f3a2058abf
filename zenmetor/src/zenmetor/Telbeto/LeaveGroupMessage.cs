using System;

namespace zenmetor.Telbeto
{
    public class LeaveGroupMessage : TelbetoMessage<LeaveGroupRequest, LeaveGroupResponse>
    {
        public delegate void OnResponse(LeaveGroupMessage message);

        public LeaveGroupMessage.OnResponse onResponse;

        public LeaveGroupMessage(String groupName, String groupType) : this(new LeaveGroupRequest(groupName, groupType))
        {
        }

        public LeaveGroupMessage(LeaveGroupRequest req) : base(req)
        {
        }

        public void Send(LeaveGroupMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(LeaveGroupMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null;
        }
    }
}
