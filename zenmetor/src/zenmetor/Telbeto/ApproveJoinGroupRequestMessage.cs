using System;

namespace zenmetor.Telbeto
{
    public class ApproveJoinGroupRequestMessage : TelbetoMessage<ApproveJoinGroupRequestRequest, ApproveJoinGroupRequestResponse>
    {
        public delegate void OnResponse(ApproveJoinGroupRequestMessage message);

        public ApproveJoinGroupRequestMessage.OnResponse onResponse;

        public ApproveJoinGroupRequestMessage(String requestId, int maxGroupSize) : this(new ApproveJoinGroupRequestRequest(requestId, maxGroupSize))
        {
        }

        public ApproveJoinGroupRequestMessage(ApproveJoinGroupRequestRequest req) : base(req)
        {
        }

        public void Send(ApproveJoinGroupRequestMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(ApproveJoinGroupRequestMessage.OnResponse deleg, float timeout)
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
            return this.request.requestId != null;
        }
    }
}
