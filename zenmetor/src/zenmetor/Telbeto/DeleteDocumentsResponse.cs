/*
 * Response without fields of its own; ToString prints only the type label and the base status
 * text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class DeleteDocumentsResponse : AbstractTelbetoResponseMessage
    {
        public DeleteDocumentsResponse()
        {
        }

        public override String ToString()
        {
            String returnString = "DeleteDocumentsResponse: \n  " + StatusToString();
            return returnString;
        }
    }
}
