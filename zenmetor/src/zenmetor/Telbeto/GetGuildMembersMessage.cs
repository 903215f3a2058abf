/*
 * Requests the members of one guild, carrying lastGuildMemberKey as an untyped object, and
 * delivers the completed message to the callback stored by Send.
 */

namespace zenmetor.Telbeto
{
    public class GetGuildMembersMessage : TelbetoMessage<GetGuildMembersRequest, GetGuildMembersResponse>
    {
        public delegate void OnResponse(GetGuildMembersMessage getGuildMembersMessage);

        public GetGuildMembersMessage.OnResponse onResponse;

        /// <summary>
        /// lastGuildMemberKey is an object and is never validated, so null is accepted.
        /// </summary>
        public GetGuildMembersMessage(string guildId, object lastGuildMemberKey) : this(new GetGuildMembersRequest(guildId, lastGuildMemberKey))
        {
        }

        public GetGuildMembersMessage(GetGuildMembersRequest req) : base(req)
        {
        }

        public void Send(GetGuildMembersMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// timeout is a float forwarded unchanged to the base Send overload.
        /// </summary>
        public void Send(GetGuildMembersMessage.OnResponse deleg, float timeout)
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

        /// <summary>
        /// guildId is the only required field; only null fails, and an empty id passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.guildId == null)
            {
                return false;
            }
            return true;
        }
    }
}
