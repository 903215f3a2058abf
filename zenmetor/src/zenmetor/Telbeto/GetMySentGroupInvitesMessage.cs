namespace zenmetor.Telbeto
{
    public class GetMySentGroupInvitesMessage : TelbetoMessage<GetMySentGroupInvitesRequest, GetMySentGroupInvitesResponse>
    {
        public delegate void OnResponse(GetMySentGroupInvitesMessage message);

        public GetMySentGroupInvitesMessage.OnResponse onResponse;

        public GetMySentGroupInvitesMessage(string groupType) : this(new GetMySentGroupInvitesRequest(groupType))
        {
        }

        public GetMySentGroupInvitesMessage(GetMySentGroupInvitesRequest req) : base(req)
        {
        }

        public void Send(GetMySentGroupInvitesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetMySentGroupInvitesMessage.OnResponse deleg, float timeout)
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
