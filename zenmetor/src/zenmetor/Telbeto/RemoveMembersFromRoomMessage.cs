using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class RemoveMembersFromRoomMessage : TelbetoMessage<RemoveMembersFromRoomRequest, RemoveMembersFromRoomResponse>
    {
        public delegate void OnResponse(RemoveMembersFromRoomMessage message);

        public RemoveMembersFromRoomMessage.OnResponse onResponse;

        public RemoveMembersFromRoomMessage(List<string> playerIds, string roomName) : this(new RemoveMembersFromRoomRequest(playerIds, roomName))
        {
        }

        public RemoveMembersFromRoomMessage(RemoveMembersFromRoomRequest req) : base(req)
        {
        }

        public void Send(RemoveMembersFromRoomMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(RemoveMembersFromRoomMessage.OnResponse deleg, float timeout)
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
            return this.request.playerIds != null && this.request.roomName != null;
        }
    }
}
