namespace zenmetor.Telbeto
{
    /// <summary>
    /// Names one group: its name within its type.
    /// </summary>
    public class GroupDescriptor
    {
        public GroupDescriptor(string groupName, string groupType)
        {
            this.groupName = groupName;
            this.groupType = groupType;
        }

        public GroupDescriptor()
        {
        }

        public string groupName { get; set; }
        public string groupType { get; set; }

        public override string ToString()
        {
            return "    groupName: " + groupName + "\n    groupType: " + groupType;
        }
    }
}
