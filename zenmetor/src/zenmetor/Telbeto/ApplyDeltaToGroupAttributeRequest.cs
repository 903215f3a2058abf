/*
 * Request that names a group by name and type, an attribute on it, and a 64-bit delta; the second
 * constructor adds a passthrough string kept in the inherited field, and ToString lists every
 * value.
 */
using System;

namespace zenmetor.Telbeto
{
    public class ApplyDeltaToGroupAttributeRequest : AbstractTelbetoMessage
    {
        public ApplyDeltaToGroupAttributeRequest( String groupName, String groupType, String attributeName, long delta )
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributeName = attributeName;
            this.delta = delta;
            this.passthrough = null;
        }
        
        public ApplyDeltaToGroupAttributeRequest( String groupName, String groupType, String attributeName, long delta, String passthrough )
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributeName = attributeName;
            this.delta = delta;
            this.passthrough = passthrough;
        }

        public String groupName {get;set;}

        public String groupType {get;set;}

        public String attributeName {get;set;}

        /// <summary>
        /// A long, so it can be negative; ToString prints it with its sign, e.g. a delta of -5
        /// appears as "delta: -5".
        /// </summary>
        public long delta {get;set;}

        public override String ToString()
        {
            String returnString = "ApplyDeltaToGroupAttributeRequest: \n  groupName: " + groupName + "\n  groupType: " + groupType + "\n  attributeName: " + attributeName
                    + "\n  delta: " + delta + "\n  passthrough: " + passthrough;
            return returnString;
        }
    }
}
