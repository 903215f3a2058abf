/*
 * Sends a request to delete a list of guilds on behalf of one owner, and reports completion
 * through a stored callback that runs after the base completion step.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteGuildsMessage : TelbetoMessage<DeleteGuildsRequest, DeleteGuildsResponse>
    {
        public delegate void OnResponse(DeleteGuildsMessage deleteGuildsMessage);

        public DeleteGuildsMessage.OnResponse onResponse;

        /// <summary>
        /// Duplicates and an empty list are not filtered here.
        /// </summary>
        public DeleteGuildsMessage(string ownerPlayerId, List<string> guildIds) : this(new DeleteGuildsRequest(ownerPlayerId, guildIds))
        {
        }

        public DeleteGuildsMessage(DeleteGuildsRequest req) : base(req)
        {
        }

        /// <summary>
        /// Calling Send again replaces the earlier callback rather than adding to it.
        /// </summary>
        public void Send(DeleteGuildsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteGuildsMessage.OnResponse deleg, float timeout)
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
        /// ownerPlayerId is checked before guildIds; either being null fails, but an empty guildIds
        /// list passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.ownerPlayerId == null)
            {
                return false;
            }
            if (this.request.guildIds == null)
            {
                return false;
            }
            return true;
        }
    }
}
