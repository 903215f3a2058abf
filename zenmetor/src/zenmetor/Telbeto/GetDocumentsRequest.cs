/*
 * Request that selects documents by owner type, owner id and a list of tags; the two constructors
 * differ only in passthrough, and ToString lists every field, joining the tags on one line.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetDocumentsRequest : AbstractTelbetoMessage
    {
        public GetDocumentsRequest( DocumentOwnerType ownerType, String ownerId, List<String> tags )
        {
            this.ownerType = ownerType;
            this.ownerId = ownerId;
            this.tags = tags;
            this.passthrough = null;
        }

        public GetDocumentsRequest( DocumentOwnerType ownerType, String ownerId, List<String> tags, String passthrough )
        {
            this.ownerType = ownerType;
            this.ownerId = ownerId;
            this.tags = tags;
            this.passthrough = passthrough;
        }

        public DocumentOwnerType ownerType { get; set; }

        public String ownerId { get; set; }

        public List<String> tags {get; set;}

        public override String ToString()
        {
            // Two spaces follow each tag, e.g. tags x and y give "x  y  "; a null tag list prints
            // an empty tags line rather than throwing.
            String tagString = String.Empty;
            if ( tags != null )
            {
                foreach ( String tag in tags )
                {
                    tagString += tag + "  ";
                }
            }
            String returnString = "GetDocumentsRequest: \n  ownerType: " + ownerType + "\n  ownerId: " + ownerId + "\n  tags: " + tagString + "\n  passthrough: " + passthrough;
            return returnString;
        }

    }


}
