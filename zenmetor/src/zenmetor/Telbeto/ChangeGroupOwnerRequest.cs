/*
 * Request naming a group by name and type plus a player id for the owner change; both constructors
 * assign the same three properties, the longer one also setting passthrough, which ToString prints
 * last.
 */
using System;

namespace zenmetor.Telbeto
{
    public class ChangeGroupOwnerRequest : AbstractTelbetoMessage
    {
        public ChangeGroupOwnerRequest( String groupName, String groupType, String playerId )
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.playerId = playerId;
            this.passthrough = null;
        }
        
        public ChangeGroupOwnerRequest( String groupName, String groupType, String playerId, String passthrough )
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.playerId = playerId;
            this.passthrough = passthrough;
        }

        public String groupName {get;set;}

        public String groupType {get;set;}

        /// <summary>
        /// Held as a plain string; nothing here checks that it is non-empty.
        /// </summary>
        public String playerId {get;set;}

        public override String ToString()
        {
            String returnString = "ChangeGroupOwnerRequest: \n  groupName: " + groupName + "\n  groupType: " + groupType + "\n  playerId: "
                    + playerId + "\n  passthrough: " + passthrough;
            return returnString;
        }
    }
}
