/*
 * Response reporting both the old and the current group name along with the group type; ToString
 * ends with the base class status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class ChangeGroupNameResponse : AbstractTelbetoResponseMessage
    {
        public ChangeGroupNameResponse()
    {
    }
        
        public String oldGroupName {get;set;}

        public String groupType {get;set;}

        public String groupName {get;set;}

        public override String ToString()
        {
            String returnString = "ChangeGroupNameResponse: \n  oldGroupName: " + oldGroupName + "\n  groupType: " + groupType + "\n  groupName: "
                    + groupName + "\n  " + StatusToString();
            return returnString;
        }
    }
}
