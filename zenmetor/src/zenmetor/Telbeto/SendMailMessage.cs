/*
 * Sends mail from one player to another. Three convenience constructors add optional tags and then
 * an optional nullable expiry DateTime, and each builds a request for the request constructor.
 * Send stores the callback that CompleteRequest invokes after the base step.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SendMailMessage : TelbetoMessage<SendMailRequest, SendMailResponse>
    {
        public delegate void OnResponse(SendMailMessage sendMailMessage);

        public SendMailMessage.OnResponse onResponse;

        public SendMailMessage(string fromPlayerId, string toPlayerId, string subject, string body) : this(new SendMailRequest(fromPlayerId, toPlayerId, subject, body))
        {
        }

        public SendMailMessage(string fromPlayerId, string toPlayerId, string subject, string body, List<string> tags) : this(new SendMailRequest(fromPlayerId, toPlayerId, subject, body, tags))
        {
        }

        /// <summary>
        /// expiryDate is nullable and nothing here checks it, so null or a past date passes
        /// validation.
        /// </summary>
        public SendMailMessage(string fromPlayerId, string toPlayerId, string subject, string body, List<string> tags, DateTime? expiryDate) : this(new SendMailRequest(fromPlayerId, toPlayerId, subject, body, tags, expiryDate))
        {
        }

        public SendMailMessage(SendMailRequest req) : base(req)
        {
        }

        public void Send(SendMailMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// Stores the callback before the timed send.
        /// </summary>
        public void Send(SendMailMessage.OnResponse deleg, float timeout)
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
        /// Only the sender and recipient ids are required. Subject, body and tags are not checked,
        /// so null or empty text passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.fromPlayerId == null)
            {
                return false;
            }
            if (this.request.toPlayerId == null)
            {
                return false;
            }
            return true;
        }
    }
}
