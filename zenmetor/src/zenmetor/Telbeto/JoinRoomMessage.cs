namespace zenmetor.Telbeto
{
    public class JoinRoomMessage : TelbetoMessage<JoinRoomRequest, JoinRoomResponse>
    {
        public delegate void OnResponse(JoinRoomMessage message);

        public JoinRoomMessage.OnResponse onResponse;

        public JoinRoomMessage(string roomName) : this(new JoinRoomRequest(roomName))
        {
        }

        public JoinRoomMessage(JoinRoomRequest req) : base(req)
        {
        }

        public void Send(JoinRoomMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(JoinRoomMessage.OnResponse deleg, float timeout)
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
