/*
 * Response holding the joined group's name and type and the invitation id; ToString appends the
 * status text produced by the base class after these fields.
 */
using System;

namespace zenmetor.Telbeto
{
    public class AcceptJoinGroupInviteResponse : AbstractTelbetoResponseMessage
    {
        public AcceptJoinGroupInviteResponse()
    {
    }
        
        public String groupName {get;set;}

        public String groupType {get;set;}

        public String invitationId {get;set;}

        public override String ToString()
        {
            String returnString = "AcceptJoinGroupInviteResponse: \n  groupName: " + groupName + "\n  groupType: " + groupType + "\n  invitationId: "
                    + invitationId + "\n  " + StatusToString();
            return returnString;
        }
    }
}
