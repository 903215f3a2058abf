namespace zenmetor.Telbeto
{
    public class GetMyReceivedGroupInvitesMessage : TelbetoMessage<GetMyReceivedGroupInvitesRequest, GetMyReceivedGroupInvitesResponse>
    {
        public delegate void OnResponse(GetMyReceivedGroupInvitesMessage message);

        public GetMyReceivedGroupInvitesMessage.OnResponse onResponse;

        public GetMyReceivedGroupInvitesMessage(string groupType) : this(new GetMyReceivedGroupInvitesRequest(groupType))
        {
        }

        public GetMyReceivedGroupInvitesMessage(GetMyReceivedGroupInvitesRequest req) : base(req)
        {
        }

        public void Send(GetMyReceivedGroupInvitesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetMyReceivedGroupInvitesMessage.OnResponse deleg, float timeout)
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
            return this.request.groupType != null;
        }
    }
}
