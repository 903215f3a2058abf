namespace zenmetor.Telbeto
{
    public class LeaveRoomMessage : TelbetoMessage<LeaveRoomRequest, LeaveRoomResponse>
    {
        public delegate void OnResponse(LeaveRoomMessage message);

        public LeaveRoomMessage.OnResponse onResponse;

        public LeaveRoomMessage(string roomName) : this(new LeaveRoomRequest(roomName))
        {
        }

        public LeaveRoomMessage(LeaveRoomRequest req) : base(req)
        {
        }

        public void Send(LeaveRoomMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(LeaveRoomMessage.OnResponse deleg, float timeout)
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
            return this.request.roomName != null;
        }
    }
}
