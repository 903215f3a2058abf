namespace zenmetor.Telbeto
{
    public class GetSentJoinGroupRequestsMessage : TelbetoMessage<GetSentJoinGroupRequestsRequest, GetSentJoinGroupRequestsResponse>
    {
        public delegate void OnResponse(GetSentJoinGroupRequestsMessage message);

        public GetSentJoinGroupRequestsMessage.OnResponse onResponse;

        public GetSentJoinGroupRequestsMessage(string groupType) : this(new GetSentJoinGroupRequestsRequest(groupType))
        {
        }

        public GetSentJoinGroupRequestsMessage(GetSentJoinGroupRequestsRequest req) : base(req)
        {
        }

        public void Send(GetSentJoinGroupRequestsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetSentJoinGroupRequestsMessage.OnResponse deleg, float timeout)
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
