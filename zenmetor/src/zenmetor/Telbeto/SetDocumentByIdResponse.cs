/*
 * Response returning a document id string, which ToString prints ahead of the base status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class SetDocumentByIdResponse : AbstractTelbetoResponseMessage
    {
        public SetDocumentByIdResponse()
        {
        }

        public String documentId { get; set; }

        public override String ToString()
        {
            String returnString = "SetDocumentByIdResponse: \n  documentId: " + documentId + "\n  " + StatusToString();
            return returnString;
        }
    }
}
