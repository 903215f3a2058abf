/*
 * Requests one player's mail, with lastMailId, tag, an unread-only flag and a MailType carried in
 * the request, and calls the stored callback once the base has completed it.
 */

namespace zenmetor.Telbeto
{
    public class GetMailMessage : TelbetoMessage<GetMailRequest, GetMailResponse>
    {
        public delegate void OnResponse(GetMailMessage getMailMessage);

        public GetMailMessage.OnResponse onResponse;

        public GetMailMessage(string playerId, string lastMailId, string tag, bool unreadOnly, MailType mailType) : this(new GetMailRequest(playerId, lastMailId, tag, unreadOnly, mailType))
        {
        }

        public GetMailMessage(GetMailRequest req) : base(req)
        {
        }

        /// <summary>
        /// Each Send overwrites the stored callback.
        /// </summary>
        public void Send(GetMailMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetMailMessage.OnResponse deleg, float timeout)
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
        /// Only playerId is required. lastMailId and tag may be null, and unreadOnly and mailType
        /// are not inspected.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.playerId == null)
            {
                return false;
            }
            return true;
        }
    }
}
