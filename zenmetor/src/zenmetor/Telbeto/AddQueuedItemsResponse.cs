/*
 * Response with no payload of its own; ToString shows only the status text supplied by the base
 * class.
 */
using System;

namespace zenmetor.Telbeto
{
    public class AddQueuedItemsResponse : AbstractTelbetoResponseMessage
    {
        public AddQueuedItemsResponse()
        {
        }

        public override String ToString()
        {
            String returnString = "AddQueuedItemsResponse: \n  " + StatusToString();
            return returnString;
        }
    }


}
