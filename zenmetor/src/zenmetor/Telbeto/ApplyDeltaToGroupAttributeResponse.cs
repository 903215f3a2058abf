/*
 * Response naming the group by name and type and carrying a GroupAttribute; ToString embeds the
 * attribute through its own ToString, then the base status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class ApplyDeltaToGroupAttributeResponse : AbstractTelbetoResponseMessage
    {
        public ApplyDeltaToGroupAttributeResponse()
    {
     }
        
        public String groupName {get;set;}

        public String groupType {get;set;}

        public GroupAttribute attribute {get;set;}

        public override String ToString()
        {
            String returnString = "ApplyDeltaToGroupAttributeResponse: \n  groupName: " + groupName + "\n  groupType: " + groupType + "\n  attribute: "
                    + attribute + "\n  " + StatusToString();
            return returnString;
        }
    }
}
