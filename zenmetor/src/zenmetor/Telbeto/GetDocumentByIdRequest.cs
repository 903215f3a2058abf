/*
 * Request that asks for one document by its id string; the optional passthrough is held in the
 * inherited field, and ToString prints the id and passthrough on labeled lines.
 */
using System;

namespace zenmetor.Telbeto
{
    public class GetDocumentByIdRequest : AbstractTelbetoMessage
    {
        public GetDocumentByIdRequest( String documentId )
        {
            this.documentId = documentId;
            this.passthrough = null;
        }

        public GetDocumentByIdRequest( String documentId, String passthrough )
        {
            this.documentId = documentId;
            this.passthrough = passthrough;
        }

        public String documentId { get; set; }

        public override String ToString()
        {
            String returnString = "GetDocumentByIdRequest: \n  documentId: " + documentId + "\n  passthrough: " + passthrough;
            return returnString;
        }

    }
}
