/*
 * Request that carries an invitation id and a maximum group size, plus an optional passthrough
 * string held in the inherited base field; ToString renders all three on labeled lines for
 * logging.
 */
using System;

namespace zenmetor.Telbeto
{
    public class AcceptJoinGroupInviteRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Leaves passthrough null, so ToString prints nothing after its label, since C# string
        /// concatenation treats null as empty.
        /// </summary>
        public AcceptJoinGroupInviteRequest( String invitiationId, int maxGroupSize )
        {
            this.invitiationId = invitiationId;
            this.maxGroupSize = maxGroupSize;
            this.passthrough = null;
        }
        
        public AcceptJoinGroupInviteRequest( String invitiationId, int maxGroupSize, String passthrough )
        {
            this.invitiationId = invitiationId;
            this.maxGroupSize = maxGroupSize;
            this.passthrough = passthrough;
        }

        public String invitiationId {get;set;}

        public int maxGroupSize {get;set;}

        public override String ToString()
        {
            String returnString = "AcceptJoinGroupInviteRequest: \n  invitiationId: " + invitiationId + "\n  maxGroupSize: " + maxGroupSize + "\n  passthrough: " + passthrough;
            return returnString;
        }
    }
}
