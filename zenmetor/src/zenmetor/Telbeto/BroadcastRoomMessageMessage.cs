using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class BroadcastRoomMessageMessage : TelbetoMessage<BroadcastRoomMessageRequest, BroadcastRoomMessageResponse>
    {
        public delegate void OnResponse(BroadcastRoomMessageMessage message);

        public BroadcastRoomMessageMessage.OnResponse onResponse;

        public BroadcastRoomMessageMessage(List<string> rooms, string groupBy, string fromPlayerId, string gameId, string message, DateTime timestamp) : this(new BroadcastRoomMessageRequest(rooms, groupBy, fromPlayerId, gameId, message, timestamp))
        {
        }

        public BroadcastRoomMessageMessage(BroadcastRoomMessageRequest req) : base(req)
        {
        }

        public void Send(BroadcastRoomMessageMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(BroadcastRoomMessageMessage.OnResponse deleg, float timeout)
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
            return this.request.rooms != null && this.request.groupBy != null && this.request.fromPlayerId != null && this.request.gameId != null && this.request.message != null;
        }
    }
}
