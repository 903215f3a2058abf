/*
 * Request that selects documents by a list of tags, with an optional passthrough in the inherited
 * field; ToString joins the tags on one line.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteDocumentsRequest : AbstractTelbetoMessage
    {
        public DeleteDocumentsRequest( List<String> tags )
        {
            this.tags = tags;
            this.passthrough = null;
        }

        public DeleteDocumentsRequest( List<String> tags, String passthrough )
        {
            this.tags = tags;
            this.passthrough = passthrough;
        }

        public List<String> tags {get; set;}

        public override String ToString()
        {
            String tagString = String.Empty;
            if ( tags != null )
            {
                foreach ( String tag in tags )
                {
                    // Two spaces follow each tag, so tags a and b print as "a  b  "; a null list
                    // prints nothing.
                    tagString += tag + "  ";
                }
            }
            String returnString = "DeleteDocumentsRequest: \n  tags: " + tagString + "\n  passthrough: " + passthrough;
            return returnString;
        }

    }
}
