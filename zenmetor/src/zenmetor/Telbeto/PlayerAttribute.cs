namespace zenmetor.Telbeto
{
    public class PlayerAttribute
    {
        /// <summary>
        /// Provide a name-value pair for a players attribute.
        /// </summary>
        /// <param name='name'>
        /// Name of the attribute.
        /// </param>
        /// <param name='value'>
        /// Value of the attribute.
        /// </param>
        public PlayerAttribute (string name, object value)
		{
			this.name = name;
			this.value = value;
		}

        /// <summary>
        /// Provide a name-value pair for a players attribute.
        /// </summary>
        public PlayerAttribute()
        {
        }

        /// <summary>
        /// Gets or sets the name of the attribute.
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the attributes value.
        /// </summary>
        public object value { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "    name: " + this.name + "\n    value: " + this.value;
            return result;
        }
    }
}
