/*
 * Escrow item with id, weight, type, count, expiration date and a list of EscrowAttribute entries;
 * the full constructor assigns all six, and ToString prints each field on an indented line
 * followed by the attributes.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class EscrowItem
    {
        public EscrowItem( String id, int weight, String type, int count, DateTime expirationDate, List<EscrowAttribute> attributes )
        {
            this.id = id;
            this.weight = weight;
            this.type = type;
            this.count = count;
            this.expirationDate = expirationDate;
            this.attributes = attributes;
        }
        
        public EscrowItem()
        {
            // Without an explicit date, the item expires at the local time read from DateTime.Now
            // at construction plus 1000 years.
            expirationDate = DateTime.Now.AddYears(1000);
        }

        public String id { get; set; }

        public int weight { get; set; }

        public String type { get; set; }

        public int count { get; set; }

        public DateTime expirationDate { get; set; }

        public List<EscrowAttribute> attributes { get; set; }

        public override String ToString()
        {
            String strings = String.Empty;
            if ( attributes != null )
            {
                foreach ( EscrowAttribute attribute in attributes )
                {
                    // Attributes are joined by single spaces, and each attribute's own text spans
                    // two lines.
                    strings += attribute + " ";
                }
            }
            
            String returnString = "    id: " + id
                    + "\n    weight: " + weight
                    + "\n    type: " + type
                    + "\n    count: " + count
                    + "\n    expirationDate: " + expirationDate
                    + "\n    attributes: \n" + strings;
            return returnString;
        }
    }
}
