/*
 * Data object for a stored document: owner type and owner id, document id, tags, raw bytes and
 * three DateTime values. ToString prints the byte count instead of the bytes, so the payload
 * itself is never printed.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class Document
    {
        public Document()
        {
        }

        public DocumentOwnerType ownerType { get; set; }

        public String ownerId { get; set; }

        public String id { get; set; }

        public List<String> tags { get; set; }

        public byte[] data { get; set; }

        public DateTime expires { get; set; }

        public DateTime startDate { get; set; }

        public DateTime endDate { get; set; }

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
            // A null data array counts as 0 bytes, while a 1024-byte array prints "Total bytes:
            // 1024"; tags are joined with two spaces each.
            String returnString = "    Total bytes: " + ( data != null ? data.Length : 0 ) + 
                "\n    ownerType: " + ownerType +
                "\n    ownerId: " + ownerId +
                "\n    id: " + id +
                "\n    tags: " + tagString +
                "\n    expires: " + expires +
                "\n    startDate: " + startDate +
                "\n    endDate: " + endDate;
            return returnString;
        }
    }
}
