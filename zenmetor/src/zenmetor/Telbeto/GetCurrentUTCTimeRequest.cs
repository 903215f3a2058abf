/*
 * Request with no fields beyond the inherited passthrough, which one constructor sets and the
 * other clears to null; ToString prints only that value.
 */
using System;

namespace zenmetor.Telbeto
{
    public class GetCurrentUTCTimeRequest : AbstractTelbetoMessage
    {
        public GetCurrentUTCTimeRequest( String passthrough )
        {
            this.passthrough = passthrough;
        }
        
        public GetCurrentUTCTimeRequest()
        {
            this.passthrough = null;
        }

        public override String ToString()
        {
            String returnString = "GetCurrentUTCTimeRequest: \n  passthrough: " + passthrough;
            return returnString;
        }
    }
}
