/*
 * Response echoing the request id together with the group's name and type, with the base status
 * text appended last by ToString.
 */
using System;

namespace zenmetor.Telbeto
{
    public class ApproveJoinGroupRequestResponse : AbstractTelbetoResponseMessage
    {
        public ApproveJoinGroupRequestResponse()
    {
     }
        
        public String groupName {get;set;}

        public String groupType {get;set;}

        public String requestId {get;set;}

        public override String ToString()
        {
            String returnString = "ApproveJoinGroupRequestResponse: \n  groupName: " + groupName + "\n  groupType: " + groupType + "\n  requestId: "
                    + requestId + "\n  " + StatusToString();
            return returnString;
        }
    }
}
