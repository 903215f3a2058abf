using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetMatchmakingPlayersInactiveMessage : TelbetoMessage<SetMatchmakingPlayersInactiveRequest, SetMatchmakingPlayersInactiveResponse>
    {
        public delegate void OnResponse(SetMatchmakingPlayersInactiveMessage message);

        public SetMatchmakingPlayersInactiveMessage.OnResponse onResponse;

        public SetMatchmakingPlayersInactiveMessage(List<string> listMatchmakingIds, List<PlayerAndTTL> listPlayersAndTTLs) : this(new SetMatchmakingPlayersInactiveRequest(listMatchmakingIds, listPlayersAndTTLs))
        {
        }

        public SetMatchmakingPlayersInactiveMessage(SetMatchmakingPlayersInactiveRequest req) : base(req)
        {
        }

        public void Send(SetMatchmakingPlayersInactiveMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetMatchmakingPlayersInactiveMessage.OnResponse deleg, float timeout)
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
            return this.request.listMatchmakingIds != null && this.request.listPlayersAndTTLs != null;
        }
    }
}
