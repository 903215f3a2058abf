using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// The attributes of one group, named by id or by name and type.
    /// </summary>
    public class GroupAttributes : GroupDescriptor
    {
        public string groupId { get; set; }
        public List<GroupAttribute> attributes { get; set; }

        public override string ToString()
        {
            string attributesString = string.Empty;
            if (attributes != null)
            {
                foreach (GroupAttribute attribute in attributes)
                {
                    attributesString += attribute + "\n";
                }
            }
            return "    groupId: " + groupId + "\n" + base.ToString() + "\n    attributes:\n" + attributesString;
        }
    }
}
