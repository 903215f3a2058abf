using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class RemoveAllReceivedGroupInvitesMessage : TelbetoMessage<RemoveAllReceivedGroupInvitesRequest, RemoveAllReceivedGroupInvitesResponse>
    {
        public delegate void OnResponse(RemoveAllReceivedGroupInvitesMessage message);

        public RemoveAllReceivedGroupInvitesMessage.OnResponse onResponse;

        public RemoveAllReceivedGroupInvitesMessage(String playerId, List<String> groupIds) : this(new RemoveAllReceivedGroupInvitesRequest(playerId, groupIds))
        {
        }

        public RemoveAllReceivedGroupInvitesMessage(RemoveAllReceivedGroupInvitesRequest req) : base(req)
        {
        }

        public void Send(RemoveAllReceivedGroupInvitesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(RemoveAllReceivedGroupInvitesMessage.OnResponse deleg, float timeout)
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
            return this.request.playerId != null && this.request.groupIds != null;
        }
    }
}
