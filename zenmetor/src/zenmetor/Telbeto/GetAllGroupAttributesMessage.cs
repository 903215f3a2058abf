namespace zenmetor.Telbeto
{
    public class GetAllGroupAttributesMessage : TelbetoMessage<GetAllGroupAttributesRequest, GetAllGroupAttributesResponse>
    {
        public delegate void OnResponse(GetAllGroupAttributesMessage message);

        public GetAllGroupAttributesMessage.OnResponse onResponse;

        public GetAllGroupAttributesMessage(string groupName, string groupType) : this(new GetAllGroupAttributesRequest(groupName, groupType))
        {
        }

        public GetAllGroupAttributesMessage(GetAllGroupAttributesRequest req) : base(req)
        {
        }

        public void Send(GetAllGroupAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetAllGroupAttributesMessage.OnResponse deleg, float timeout)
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
