using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetPlayersOnlineMessage : TelbetoMessage<GetPlayersOnlineRequest, GetPlayersOnlineResponse>
    {
        public delegate void OnResponse(GetPlayersOnlineMessage message);

        public GetPlayersOnlineMessage.OnResponse onResponse;

        public GetPlayersOnlineMessage(List<string> playerIds) : this(new GetPlayersOnlineRequest(playerIds))
        {
        }

        public GetPlayersOnlineMessage(GetPlayersOnlineRequest req) : base(req)
        {
        }

        public void Send(GetPlayersOnlineMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetPlayersOnlineMessage.OnResponse deleg, float timeout)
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
            return this.request.playerIds != null;
        }
    }
}
