namespace zenmetor.Telbeto
{
    public class DeleteGroupMessage : TelbetoMessage<DeleteGroupRequest, DeleteGroupResponse>
    {
        public delegate void OnResponse(DeleteGroupMessage message);

        public DeleteGroupMessage.OnResponse onResponse;

        public DeleteGroupMessage(string groupName, string groupType) : this(new DeleteGroupRequest(groupName, groupType))
        {
        }

        public DeleteGroupMessage(DeleteGroupRequest req) : base(req)
        {
        }

        public void Send(DeleteGroupMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteGroupMessage.OnResponse deleg, float timeout)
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
