/*
 * Request that identifies a group by its current name and type and supplies the new name; an
 * optional passthrough string is stored in the inherited field, and ToString prints all four
 * values on labeled lines.
 */
using System;

namespace zenmetor.Telbeto
{
    public class ChangeGroupNameRequest : AbstractTelbetoMessage
    {
        public ChangeGroupNameRequest( String groupName, String groupType, String newGroupName )
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.newGroupName = newGroupName;
            // With passthrough null, ToString shows nothing after the passthrough label.
            this.passthrough = null;
        }
        
        public ChangeGroupNameRequest( String groupName, String groupType, String newGroupName, String passthrough )
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.newGroupName = newGroupName;
            this.passthrough = passthrough;
        }

        public String groupName {get;set;}

        public String groupType {get;set;}

        public String newGroupName {get;set;}

        public override String ToString()
        {
            String returnString = "ChangeGroupNameRequest: \n  groupName: " + groupName + "\n  groupType: " + groupType + "\n  newGroupName: " + newGroupName
                    + "\n  passthrough: " + passthrough;
            return returnString;
        }
    }
}
