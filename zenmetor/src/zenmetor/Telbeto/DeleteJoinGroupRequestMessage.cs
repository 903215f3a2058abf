namespace zenmetor.Telbeto
{
    public class DeleteJoinGroupRequestMessage : TelbetoMessage<DeleteJoinGroupRequestRequest, DeleteJoinGroupRequestResponse>
    {
        public delegate void OnResponse(DeleteJoinGroupRequestMessage message);

        public DeleteJoinGroupRequestMessage.OnResponse onResponse;

        public DeleteJoinGroupRequestMessage(string requestId) : this(new DeleteJoinGroupRequestRequest(requestId))
        {
        }

        public DeleteJoinGroupRequestMessage(DeleteJoinGroupRequestRequest req) : base(req)
        {
        }

        public void Send(DeleteJoinGroupRequestMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteJoinGroupRequestMessage.OnResponse deleg, float timeout)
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
