using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class AddGuildMembersMessage : TelbetoMessage<AddGuildMembersRequest, AddGuildMembersResponse>
    {
        public delegate void OnResponse(AddGuildMembersMessage message);

        public AddGuildMembersMessage.OnResponse onResponse;

        public AddGuildMembersMessage(string guildId, List<string> playerIds) : this(new AddGuildMembersRequest(guildId, playerIds))
        {
        }

        public AddGuildMembersMessage(AddGuildMembersRequest req) : base(req)
        {
        }

        public void Send(AddGuildMembersMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AddGuildMembersMessage.OnResponse deleg, float timeout)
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
            return this.request.guildId != null && this.request.playerIds != null;
        }
    }
}
