using System;

namespace zenmetor.Telbeto
{
    public class SendJoinGroupInviteMessage : TelbetoMessage<SendJoinGroupInviteRequest, SendJoinGroupInviteResponse>
    {
        public delegate void OnResponse(SendJoinGroupInviteMessage message);

        public SendJoinGroupInviteMessage.OnResponse onResponse;

        public SendJoinGroupInviteMessage(String groupName, String groupType, String playerId) : this(new SendJoinGroupInviteRequest(groupName, groupType, playerId))
        {
        }

        public SendJoinGroupInviteMessage(String groupName, String groupType, String playerId, long expirationInMillis) : this(new SendJoinGroupInviteRequest(groupName, groupType, playerId, expirationInMillis))
        {
        }

        public SendJoinGroupInviteMessage(String groupName, String groupType, String playerId, long expirationInMillis, String extraInfo) : this(new SendJoinGroupInviteRequest(groupName, groupType, playerId, expirationInMillis, extraInfo))
        {
        }

        public SendJoinGroupInviteMessage(SendJoinGroupInviteRequest req) : base(req)
        {
        }

        public void Send(SendJoinGroupInviteMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SendJoinGroupInviteMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null && this.request.playerId != null;
        }
    }
}
