/*
 * Deletes a list of mail ids from one player's mail of a given MailType, and hands the completed
 * message to the stored callback.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteMailMessage : TelbetoMessage<DeleteMailRequest, DeleteMailResponse>
    {
        public delegate void OnResponse(DeleteMailMessage deleteMailMessage);

        public DeleteMailMessage.OnResponse onResponse;

        /// <summary>
        /// mailType is nullable in this constructor, but ValidateRequest requires the request's
        /// mailType to hold a value.
        /// </summary>
        public DeleteMailMessage(string playerId, List<string> mailIds, MailType? mailType) : this(new DeleteMailRequest(playerId, mailIds, mailType))
        {
        }

        public DeleteMailMessage(DeleteMailRequest req) : base(req)
        {
        }

        public void Send(DeleteMailMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteMailMessage.OnResponse deleg, float timeout)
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
        /// Checks playerId, then mailIds, then mailType. A null or an empty nullable fails, while
        /// an empty mailIds list passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.playerId == null)
            {
                return false;
            }
            if (this.request.mailIds == null)
            {
                return false;
            }
            if (!this.request.mailType.HasValue)
            {
                return false;
            }
            return true;
        }
    }
}
