/*
 * Response whose pendingItemIds list holds full EscrowItem objects rather than strings; ToString
 * prints each item followed by a newline, then the base status text, and prints no items when the
 * list is null.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class ClaimQueuedItemsBeginResponse : AbstractTelbetoResponseMessage
    {
        public ClaimQueuedItemsBeginResponse()
        {
        }

        public List<EscrowItem> pendingItemIds {get; set; }

        public override String ToString()
        {
            String strings = String.Empty;
            if ( pendingItemIds != null )
            {
                foreach ( EscrowItem pendingItemId in pendingItemIds )
                {
                    strings += pendingItemId + "\n";
                }
            }
            String returnString = "ClaimQueuedItemsBeginResponse: \n  pendingItemIds: \n" + strings + "\n  " + StatusToString();
            return returnString;
        }
    }
}
