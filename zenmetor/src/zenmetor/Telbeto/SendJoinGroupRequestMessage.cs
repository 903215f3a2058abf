using System;

namespace zenmetor.Telbeto
{
    public class SendJoinGroupRequestMessage : TelbetoMessage<SendJoinGroupRequestRequest, SendJoinGroupRequestResponse>
    {
        public delegate void OnResponse(SendJoinGroupRequestMessage message);

        public SendJoinGroupRequestMessage.OnResponse onResponse;

        public SendJoinGroupRequestMessage(String groupName, String groupType, int maxGroupSize) : this(new SendJoinGroupRequestRequest(groupName, groupType, maxGroupSize))
        {
        }

        public SendJoinGroupRequestMessage(String groupName, String groupType, int maxGroupSize, long expirationInMillis) : this(new SendJoinGroupRequestRequest(groupName, groupType, maxGroupSize, expirationInMillis))
        {
        }

        public SendJoinGroupRequestMessage(String groupName, String groupType, int maxGroupSize, long expirationInMillis, String extraInfo) : this(new SendJoinGroupRequestRequest(groupName, groupType, maxGroupSize, expirationInMillis, extraInfo))
        {
        }

        public SendJoinGroupRequestMessage(SendJoinGroupRequestRequest req) : base(req)
        {
        }

        public void Send(SendJoinGroupRequestMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SendJoinGroupRequestMessage.OnResponse deleg, float timeout)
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
