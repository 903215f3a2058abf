/*
 * Request to store raw document bytes under a given document id, with tags and an optional
 * passthrough; ToString reports the byte length and tags rather than the bytes.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetDocumentByIdRequest : AbstractTelbetoMessage
    {
        public SetDocumentByIdRequest( byte[] document, List<String> tags, String documentId )
        {
            // The byte array and tag list references are kept as passed, so edits the caller makes
            // after construction change what this request holds.
            this.document = document;
            this.tags = tags;
            this.documentId = documentId;
            this.passthrough = null;
        }

        public SetDocumentByIdRequest( byte[] document, List<String> tags, String documentId, String passthrough )
        {
            this.document = document;
            this.tags = tags;
            this.documentId = documentId;
            this.passthrough = passthrough;
        }

        public List<String> tags { get; set; }

        public byte[] document { get; set; }

        public String documentId { get; set; }

        public override String ToString()
        {
            String tagString = String.Empty;
            if ( tags != null )
            {
                foreach ( String tag in tags )
                {
                    // Tags are joined with two spaces each; a null list prints an empty tags line.
                    tagString += tag + "  ";
                }
            }
            String returnString = "SetDocumentByIdRequest: \n  total bytes: " + document.Length + "\n  tags: " + tagString + "\n  documentId: " + documentId + "\n  passthrough: " + passthrough;
            return returnString;
        }

    }
}
