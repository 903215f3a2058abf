/*
 * Request identified by a request id and carrying a maximum group size; the two constructors
 * differ only in whether passthrough is set or left null, and ToString lists all three fields.
 */
using System;

namespace zenmetor.Telbeto
{
    public class ApproveJoinGroupRequestRequest : AbstractTelbetoMessage
    {
        public ApproveJoinGroupRequestRequest( String requestId, int maxGroupSize )
        {
            this.requestId = requestId;
            this.maxGroupSize = maxGroupSize;
            this.passthrough = null;
        }
        
        public ApproveJoinGroupRequestRequest( String requestId, int maxGroupSize, String passthrough )
        {
            this.requestId = requestId;
            this.maxGroupSize = maxGroupSize;
            this.passthrough = passthrough;
        }

        public String requestId {get;set;}

        /// <summary>
        /// Stored as an int exactly as given; no range is checked here.
        /// </summary>
        public int maxGroupSize {get;set;}

        public override String ToString()
        {
            String returnString = "ApproveJoinGroupRequestRequest: \n  requestId: " + requestId + "\n  maxGroupSize: " + maxGroupSize + "\n  passthrough: " + passthrough;
            return returnString;
        }
    }
}
