/*
 * Request to add escrow items to a named queue, addressed from an owner account to a target
 * account, with a maximum queue weight. Both constructors copy their arguments as given, the
 * shorter one leaving passthrough null. ToString expands each account and item through their own
 * ToString overrides.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class AddQueuedItemsRequest : AbstractTelbetoMessage
    {
        public AddQueuedItemsRequest( EscrowAccount ownerId, EscrowAccount targetId, List<EscrowItem> items, String queueName, int queueMaxWeight )
        {
            this.ownerId = ownerId;
            this.targetId = targetId;
            // The list reference is stored, not copied, so later changes the caller makes to that
            // list show up in this request.
            this.items = items;
            this.queueName = queueName;
            this.queueMaxWeight = queueMaxWeight;
            this.passthrough = null;
        }

        public AddQueuedItemsRequest( EscrowAccount ownerId, EscrowAccount targetId, List<EscrowItem> items, String queueName, int queueMaxWeight, String passthrough )
        {
            this.ownerId = ownerId;
            this.targetId = targetId;
            this.items = items;
            this.queueName = queueName;
            this.queueMaxWeight = queueMaxWeight;
            this.passthrough = passthrough;
        }

        public EscrowAccount ownerId { get; set; }

        public EscrowAccount targetId { get; set; }

        public List<EscrowItem> items { get; set; }

        public String queueName { get; set; }

        public int queueMaxWeight { get; set; }

        public override String ToString()
        {
            // Items are joined one per line; a null list yields an empty items section rather than
            // an exception.
            String strings = String.Empty;
            if ( items != null )
            {
                foreach ( EscrowItem item in items )
                {
                    strings += item + "\n";
                }
            }
            String returnString = "AddQueuedItemsRequest: \n  ownerId: \n" + ownerId + "\n  targetId: \n" + targetId + "\n  items: \n" + strings + "\n  queueName: " + queueName + "\n  queueMaxWeight: " + queueMaxWeight + "\n  passthrough: " + passthrough;
            return returnString;
        }

    }
}
