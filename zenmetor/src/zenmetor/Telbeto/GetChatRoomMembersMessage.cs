namespace zenmetor.Telbeto
{
    public class GetChatRoomMembersMessage : TelbetoMessage<GetChatRoomMembersRequest, GetChatRoomMembersResponse>
    {
        public delegate void OnResponse(GetChatRoomMembersMessage message);

        public GetChatRoomMembersMessage.OnResponse onResponse;

        public GetChatRoomMembersMessage(string roomName, string lastId) : this(new GetChatRoomMembersRequest(roomName, lastId))
        {
        }

        public GetChatRoomMembersMessage(GetChatRoomMembersRequest req) : base(req)
        {
        }

        public void Send(GetChatRoomMembersMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetChatRoomMembersMessage.OnResponse deleg, float timeout)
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
