/*
 * Request listing item ids for an escrow account, shaped like the begin and commit requests; the
 * account is printed through EscrowAccount.ToString on the lines after its label.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class ClaimQueuedItemsRollbackRequest : AbstractTelbetoMessage
    {
        public ClaimQueuedItemsRollbackRequest( EscrowAccount accountId, List<String> itemIds )
        {
            this.accountId = accountId;
            this.itemIds = itemIds;
            this.passthrough = null;
        }

        public ClaimQueuedItemsRollbackRequest( EscrowAccount accountId, List<String> itemIds, String passthrough )
        {
            this.accountId = accountId;
            this.itemIds = itemIds;
            this.passthrough = passthrough;
        }

        public EscrowAccount accountId { get; set; }

        public List<String> itemIds {get; set; }

        public override String ToString()
        {
            // Ids are concatenated with a trailing space each; a null list yields an empty
            // section, so ToString does not throw on it. Both constructors store the list
            // reference itself, not a copy.
            String itemStrings = String.Empty;
            if ( itemIds != null )
            {
                foreach ( String id in itemIds )
                {
                    itemStrings += id + " ";
                }
            }
            String returnString = "ClaimQueuedItemsRollbackRequest: \n  accountId: \n" + accountId + "\n  itemIds: \n" + itemStrings + "\n  passthrough: " + passthrough;
            return returnString;
        }

    }
}
