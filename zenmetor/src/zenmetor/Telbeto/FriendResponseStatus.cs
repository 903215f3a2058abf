namespace zenmetor.Telbeto
{
    public class FriendResponseStatus 
    {
        public FriendResponseStatus(TelbetoResponseStatus status, string friendId)
        {
            this.status = status;
            this.friendId = friendId;
            this.description = null;
        }

        public FriendResponseStatus(TelbetoResponseStatus status, string friendId, string description)
        {
            this.status = status;
            this.friendId = friendId;
            this.description = description;
        }

        public FriendResponseStatus()
        {
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public TelbetoResponseStatus status { get; set; }

        /// <summary>
        /// Gets or sets the friend identifier.
        /// </summary>
        public string friendId { get; set; }

        /// <summary>
        /// Gets or sets a description of whatever happened to this friend.
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "    friendId: " + this.friendId + "\n    status: " + this.status + "\n    description: " + this.description + "\n";
            return result;
        }
    }
}
