/*
 * Request for the items queued for an escrow account in a named queue, narrowed by a Filter of
 * ALL, UNCLAIMED or PENDING; ToString prints the filter by its enum name.
 */
using System;

namespace zenmetor.Telbeto
{
    public class GetQueuedItemsRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// ALL is the first member and so the zero value an unset Filter would hold; both
        /// constructors here always assign one.
        /// </summary>
        public enum Filter { ALL, UNCLAIMED, PENDING }

        public GetQueuedItemsRequest( EscrowAccount accountId, Filter filter, String queueName )
        {
            this.accountId = accountId;
            this.filter = filter;
            this.queueName = queueName;
            this.passthrough = null;
        }

        public GetQueuedItemsRequest( EscrowAccount accountId, Filter filter, String queueName, String passthrough )
        {
            this.accountId = accountId;
            this.filter = filter;
            this.queueName = queueName;
            this.passthrough = passthrough;
        }

        public EscrowAccount accountId { get; set; }

        public Filter filter { get; set; }

        public String queueName { get; set; }

        public override String ToString()
        {
            String returnString = "GetQueuedItemsRequest: \n  accountId: \n" + accountId + "\n  filter: " + filter + "\n  queueName: " + queueName + "\n  passthrough: " + passthrough;
            return returnString;
        }
    }


}
