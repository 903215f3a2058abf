/*
 * Response holding a single Document; ToString embeds the document's own multi-line text ahead of
 * the status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class GetDocumentByIdResponse : AbstractTelbetoResponseMessage
    {
        public GetDocumentByIdResponse()
        {
        }

        public Document document {get; set;}

        public override String ToString()
        {
            String returnString = "GetDocumentByIdResponse: \n  document: " + document + "\n  " + StatusToString();
            return returnString;
        }
    }
}
