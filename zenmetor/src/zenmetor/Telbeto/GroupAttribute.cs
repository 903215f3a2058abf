namespace zenmetor.Telbeto
{
    public class GroupAttribute
    {
        public GroupAttribute(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public GroupAttribute()
        {
        }

        public string name { get; set; }
        public object value { get; set; }

        public override string ToString()
        {
            return "      name: " + name + "\n      value: " + value;
        }
    }
}
