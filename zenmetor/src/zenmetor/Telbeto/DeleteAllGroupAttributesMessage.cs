namespace zenmetor.Telbeto
{
    public class DeleteAllGroupAttributesMessage : TelbetoMessage<DeleteAllGroupAttributesRequest, DeleteAllGroupAttributesResponse>
    {
        public delegate void OnResponse(DeleteAllGroupAttributesMessage message);

        public DeleteAllGroupAttributesMessage.OnResponse onResponse;

        public DeleteAllGroupAttributesMessage(string groupName, string groupType) : this(new DeleteAllGroupAttributesRequest(groupName, groupType))
        {
        }

        public DeleteAllGroupAttributesMessage(DeleteAllGroupAttributesRequest req) : base(req)
        {
        }

        public void Send(DeleteAllGroupAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteAllGroupAttributesMessage.OnResponse deleg, float timeout)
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
