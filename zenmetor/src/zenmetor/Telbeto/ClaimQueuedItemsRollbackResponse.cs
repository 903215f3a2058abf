/*
 * Response carrying only the inherited status; ToString shows the type label and the base class
 * status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class ClaimQueuedItemsRollbackResponse : AbstractTelbetoResponseMessage
    {
        public ClaimQueuedItemsRollbackResponse()
        {
        }

        public override String ToString()
        {
            String returnString = "ClaimQueuedItemsRollbackResponse: \n  " + StatusToString();
            return returnString;
        }
    }
}
