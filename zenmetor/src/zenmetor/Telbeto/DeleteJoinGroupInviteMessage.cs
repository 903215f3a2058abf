namespace zenmetor.Telbeto
{
    public class DeleteJoinGroupInviteMessage : TelbetoMessage<DeleteJoinGroupInviteRequest, DeleteJoinGroupInviteResponse>
    {
        public delegate void OnResponse(DeleteJoinGroupInviteMessage message);

        public DeleteJoinGroupInviteMessage.OnResponse onResponse;

        public DeleteJoinGroupInviteMessage(string invitiationId) : this(new DeleteJoinGroupInviteRequest(invitiationId))
        {
        }

        public DeleteJoinGroupInviteMessage(DeleteJoinGroupInviteRequest req) : base(req)
        {
        }

        public void Send(DeleteJoinGroupInviteMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteJoinGroupInviteMessage.OnResponse deleg, float timeout)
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
