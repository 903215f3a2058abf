using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetRoomInfoMessage : TelbetoMessage<GetRoomInfoRequest, GetRoomInfoResponse>
    {
        public delegate void OnResponse(GetRoomInfoMessage message);

        public GetRoomInfoMessage.OnResponse onResponse;

        public GetRoomInfoMessage(List<string> rooms) : this(new GetRoomInfoRequest(rooms))
        {
        }

        public GetRoomInfoMessage(GetRoomInfoRequest req) : base(req)
        {
        }

        public void Send(GetRoomInfoMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetRoomInfoMessage.OnResponse deleg, float timeout)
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
            return this.request.rooms != null;
        }
    }
}
