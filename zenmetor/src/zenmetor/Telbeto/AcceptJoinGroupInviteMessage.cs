using System;

namespace zenmetor.Telbeto
{
    public class AcceptJoinGroupInviteMessage : TelbetoMessage<AcceptJoinGroupInviteRequest, AcceptJoinGroupInviteResponse>
    {
        public delegate void OnResponse(AcceptJoinGroupInviteMessage message);

        public AcceptJoinGroupInviteMessage.OnResponse onResponse;

        public AcceptJoinGroupInviteMessage(String invitiationId, int maxGroupSize) : this(new AcceptJoinGroupInviteRequest(invitiationId, maxGroupSize))
        {
        }

        public AcceptJoinGroupInviteMessage(AcceptJoinGroupInviteRequest req) : base(req)
        {
        }

        public void Send(AcceptJoinGroupInviteMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AcceptJoinGroupInviteMessage.OnResponse deleg, float timeout)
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
            return this.request.invitiationId != null;
        }
    }
}
