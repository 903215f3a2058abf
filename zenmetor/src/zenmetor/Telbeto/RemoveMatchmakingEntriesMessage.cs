using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class RemoveMatchmakingEntriesMessage : TelbetoMessage<RemoveMatchmakingEntriesRequest, RemoveMatchmakingEntriesResponse>
    {
        public delegate void OnResponse(RemoveMatchmakingEntriesMessage message);

        public RemoveMatchmakingEntriesMessage.OnResponse onResponse;

        public RemoveMatchmakingEntriesMessage(List<MatchmakingEntry> matchmakingEntries) : this(new RemoveMatchmakingEntriesRequest(matchmakingEntries))
        {
        }

        public RemoveMatchmakingEntriesMessage(RemoveMatchmakingEntriesRequest req) : base(req)
        {
        }

        public void Send(RemoveMatchmakingEntriesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(RemoveMatchmakingEntriesMessage.OnResponse deleg, float timeout)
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
            return this.request.matchmakingEntries != null;
        }
    }
}
