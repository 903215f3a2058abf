namespace zenmetor.Telbeto
{
    public class GetReceivedJoinGroupRequestsMessage : TelbetoMessage<GetReceivedJoinGroupRequestsRequest, GetReceivedJoinGroupRequestsResponse>
    {
        public delegate void OnResponse(GetReceivedJoinGroupRequestsMessage message);

        public GetReceivedJoinGroupRequestsMessage.OnResponse onResponse;

        public GetReceivedJoinGroupRequestsMessage(string groupType) : this(new GetReceivedJoinGroupRequestsRequest(groupType))
        {
        }

        public GetReceivedJoinGroupRequestsMessage(GetReceivedJoinGroupRequestsRequest req) : base(req)
        {
        }

        public void Send(GetReceivedJoinGroupRequestsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetReceivedJoinGroupRequestsMessage.OnResponse deleg, float timeout)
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
