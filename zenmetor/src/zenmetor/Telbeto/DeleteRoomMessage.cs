namespace zenmetor.Telbeto
{
    public class DeleteRoomMessage : TelbetoMessage<DeleteRoomRequest, DeleteRoomResponse>
    {
        public delegate void OnResponse(DeleteRoomMessage message);

        public DeleteRoomMessage.OnResponse onResponse;

        public DeleteRoomMessage(string roomName) : this(new DeleteRoomRequest(roomName))
        {
        }

        public DeleteRoomMessage(DeleteRoomRequest req) : base(req)
        {
        }

        public void Send(DeleteRoomMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteRoomMessage.OnResponse deleg, float timeout)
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
