namespace zenmetor.Telbeto
{
    public class GetJoinedRoomsMessage : TelbetoMessage<GetJoinedRoomsRequest, GetJoinedRoomsResponse>
    {
        public delegate void OnResponse(GetJoinedRoomsMessage message);

        public GetJoinedRoomsMessage.OnResponse onResponse;

        public GetJoinedRoomsMessage() : this(new GetJoinedRoomsRequest())
        {
        }

        public GetJoinedRoomsMessage(GetJoinedRoomsRequest req) : base(req)
        {
        }

        public void Send(GetJoinedRoomsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetJoinedRoomsMessage.OnResponse deleg, float timeout)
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
    }
}
