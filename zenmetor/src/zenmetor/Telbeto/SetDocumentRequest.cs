/*
 * Request to store raw document bytes with tags under an ExistingDocumentMode, without naming a
 * document id, while SetDocumentResponse carries a documentId back. ToString reports length, tags,
 * mode and passthrough.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetDocumentRequest : AbstractTelbetoMessage
    {
        public SetDocumentRequest( byte[] document, List<String> tags, ExistingDocumentMode mode )
        {
            this.document = document;
            this.tags = tags;
            this.mode = mode;
            this.passthrough = null;
        }

        public SetDocumentRequest( byte[] document, List<String> tags, ExistingDocumentMode mode, String passthrough )
        {
            this.document = document;
            this.tags = tags;
            this.mode = mode;
            this.passthrough = passthrough;
        }

        public List<String> tags { get; set; }

        public byte[] document { get; set; }

        public ExistingDocumentMode mode { get; set; }

        public override String ToString()
        {
            String tagString = String.Empty;
            if ( tags != null )
            {
                foreach ( String tag in tags )
                {
                    tagString += tag + "  ";
                }
            }
            // Only the byte count is printed, e.g. a 3-byte array prints "total bytes: 3"; tags
            // follow, joined by two spaces.
            String returnString = "SetDocumentRequest: \n  total bytes: " + document.Length + "\n  tags: " + tagString + "\n  mode: " + mode + "\n  passthrough: " + passthrough;
            return returnString;
        }

    }
}
