namespace zenmetor.Telbeto
{
    public class FacebookFriendResponseStatus
    {
        public FacebookFriendResponseStatus(TelbetoResponseStatus status, string friendId, string facebookId)
        {
            this.status = status;
            this.friendId = friendId;
            this.facebookId = facebookId;
            this.description = null;
        }

        public FacebookFriendResponseStatus(TelbetoResponseStatus status, string friendId, string facebookId, string description)
        {
            this.status = status;
            this.friendId = friendId;
            this.facebookId = facebookId;
            this.description = description;
        }

        public FacebookFriendResponseStatus()
        {
        }

        /// <summary>
        /// TelbetoResponseStatus
        /// </summary>
        public TelbetoResponseStatus status { get; set; }

        /// <summary>
        /// The playerId of the Telbeto friend that was modified.
        /// </summary>
        public string friendId { get; set; }

        /// <summary>
        /// The Facebook Id of the Telbeto friend that was modified.
        /// </summary>
        public string facebookId { get; set; }

        /// <summary>
        /// Human readable explanation of status.
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "    friendId: " + this.friendId + "\n    facebookId: " + this.facebookId + "\n    status: " + this.status + "\n    description: " + this.description + "\n";
            return result;
        }
    }
}
