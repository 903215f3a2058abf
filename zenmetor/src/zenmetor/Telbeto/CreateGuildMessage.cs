/*
 * Creates a guild. The five-argument constructor packs the name, owner id, attribute list, open
 * flag and abandon behaviour into a request. Send stores the callback before sending, and
 * CompleteRequest hands the finished message to it.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class CreateGuildMessage : TelbetoMessage<CreateGuildRequest, CreateGuildResponse>
    {
        public delegate void OnResponse(CreateGuildMessage createGuildMessage);

        public CreateGuildMessage.OnResponse onResponse;

        public CreateGuildMessage(string guildName, string ownerPlayerId, List<GuildAttribute> attributes, bool isGuildOpen, CreateGuildRequest.OwnerAbandonBehaviour ownerAbandonBehaviour) : this(new CreateGuildRequest(guildName, ownerPlayerId, attributes, isGuildOpen, ownerAbandonBehaviour))
        {
        }

        public CreateGuildMessage(CreateGuildRequest req) : base(req)
        {
        }

        /// <summary>
        /// The callback is stored before base.Send so it is in place even if completion happens
        /// during that call.
        /// </summary>
        public void Send(CreateGuildMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(CreateGuildMessage.OnResponse deleg, float timeout)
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
        /// Only nulls are rejected, so an empty attribute list or an empty name passes. isGuildOpen
        /// is a plain bool and is not checked, while ownerAbandonBehaviour is nullable and must
        /// hold a value.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.guildName == null)
            {
                return false;
            }
            if (this.request.ownerPlayerId == null)
            {
                return false;
            }
            if (this.request.attributes == null)
            {
                return false;
            }
            if (!this.request.ownerAbandonBehaviour.HasValue)
            {
                return false;
            }
            return true;
        }
    }
}
