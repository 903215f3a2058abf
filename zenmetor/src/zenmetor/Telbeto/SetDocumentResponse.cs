/*
 * Response returning a documentId string, printed by ToString before the base status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class SetDocumentResponse : AbstractTelbetoResponseMessage
    {
        public SetDocumentResponse()
        {
        }

        public String documentId { get; set; }

        public override String ToString()
        {
            String returnString = "SetDocumentResponse: \n  documentId: " + documentId + "\n  " + StatusToString();
            return returnString;
        }
    }
}
