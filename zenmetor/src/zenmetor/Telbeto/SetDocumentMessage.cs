using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetDocumentMessage : TelbetoMessage<SetDocumentRequest, SetDocumentResponse>
    {
        public delegate void OnResponse(SetDocumentMessage message);

        public SetDocumentMessage.OnResponse onResponse;

        public SetDocumentMessage(byte[] document, List<String> tags, ExistingDocumentMode mode) : this(new SetDocumentRequest(document, tags, mode))
        {
        }

        public SetDocumentMessage(SetDocumentRequest req) : base(req)
        {
        }

        public void Send(SetDocumentMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetDocumentMessage.OnResponse deleg, float timeout)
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
            return this.request.document != null;
        }
    }
}
