using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetMatchmakingPlayersActiveMessage : TelbetoMessage<SetMatchmakingPlayersActiveRequest, SetMatchmakingPlayersActiveResponse>
    {
        public delegate void OnResponse(SetMatchmakingPlayersActiveMessage message);

        public SetMatchmakingPlayersActiveMessage.OnResponse onResponse;

        public SetMatchmakingPlayersActiveMessage(List<string> listMatchmakingIds, List<string> playerIds) : this(new SetMatchmakingPlayersActiveRequest(listMatchmakingIds, playerIds))
        {
        }

        public SetMatchmakingPlayersActiveMessage(List<string> listMatchmakingIds, List<string> playerIds, List<PlayerAndTTL> listPlayerAndTTLs) : this(new SetMatchmakingPlayersActiveRequest(listMatchmakingIds, playerIds, listPlayerAndTTLs))
        {
        }

        public SetMatchmakingPlayersActiveMessage(SetMatchmakingPlayersActiveRequest req) : base(req)
        {
        }

        public void Send(SetMatchmakingPlayersActiveMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetMatchmakingPlayersActiveMessage.OnResponse deleg, float timeout)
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
            return this.request.listMatchmakingIds != null && this.request.playerIds != null;
        }
    }
}
