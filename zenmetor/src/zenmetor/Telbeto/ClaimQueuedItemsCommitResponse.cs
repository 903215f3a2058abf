/*
 * Response with no fields of its own; ToString prints its type label followed by the base class
 * status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class ClaimQueuedItemsCommitResponse : AbstractTelbetoResponseMessage
    {
        public ClaimQueuedItemsCommitResponse()
        {
        }

        public override String ToString()
        {
            String returnString = "ClaimQueuedItemsCommitResponse: \n  " + StatusToString();
            return returnString;
        }
    }
}
