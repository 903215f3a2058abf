/*
 * Response returning a list of EscrowItem objects; ToString writes each item followed by a
 * newline, leaves the items section empty when the list is null, then appends the status text.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetQueuedItemsResponse : AbstractTelbetoResponseMessage
    {
        public GetQueuedItemsResponse()
        {
        }

        public List<EscrowItem> items {get; set; }

        public override String ToString()
        {
            String strings = String.Empty;
            if ( items != null )
            {
                foreach ( EscrowItem item in items )
                {
                    strings += item + "\n";
                }
            }
            String returnString = "GetQueuedItemsResponse: \n  items: \n" + strings + "\n  " + StatusToString();
            return returnString;
        }
    }
}
