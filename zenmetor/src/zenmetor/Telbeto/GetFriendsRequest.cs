namespace zenmetor.Telbeto
{
	public class GetFriendsRequest : AbstractTelbetoMessage
	{
		/// <summary>
		/// Get a players friends.
		/// </summary>
		/// <param name='playerId'>
		/// Player identifier to get friends for.
		/// </param>
		/// <param name='pageSize'>
		/// Number of friends to return in this request.
		/// </param>
		/// <param name='lastReadFriend'>
		/// Last read player. Should be null on the first request in a paginated query.
		/// </param>
		/// <param name='transactionId'>
		/// Transaction identifier. Should be null on the first request in a paginated query.
		/// </param>
		public GetFriendsRequest (string playerId, int pageSize, string lastReadFriend, string transactionId)
		{
			this.playerId = playerId;
			this.pageSize = pageSize;
			this.lastReadFriend = lastReadFriend;
			this.transactionId = transactionId;
            this.passthrough = null;
		}

		/// <summary>
		/// Get a players friends.
		/// </summary>
		/// <param name='playerId'>
		/// Player identifier to get friends for.
		/// </param>
		/// <param name='pageSize'>
		/// Number of friends to return in this request.
		/// </param>
		/// <param name='lastReadFriend'>
		/// Last read player. Should be null on the first request in a paginated query.
		/// </param>
		/// <param name='transactionId'>
		/// Transaction identifier. Should be null on the first request in a paginated query.
		/// </param>
		/// <param name='passthrough'>
		/// Arbitrary data returned in the response. Useful for matching responses to requests.
		/// </param>
		public GetFriendsRequest (string playerId, int pageSize, string lastReadFriend, string transactionId, string passthrough)
		{
			this.playerId = playerId;
			this.pageSize = pageSize;
			this.lastReadFriend = lastReadFriend;
			this.transactionId = transactionId;
            this.passthrough = passthrough;
		}
		
		/// <summary>
		/// Gets or sets the player identifier.
		/// </summary>
		public string playerId { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of friends to return.
        /// </summary>
        public int pageSize { get; set; }

        /// <summary>
        /// Gets or sets last read friend.
        /// </summary>
        public string lastReadFriend { get; set; }

        /// <summary>
        /// Gets or sets the transaction identifier.  Used to refer back to the instance of this query.
        /// </summary>
        public string transactionId { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "GetFriendsRequest: \n  playerId: " + this.playerId + 
                            "\n  pageSize: " + this.pageSize  +
                            "\n  lastReadFriend: " + this.lastReadFriend +
                            "\n  transactionId: " + this.transactionId +
							"\n  passthrough: " + this.passthrough;
            return result;
        }
	}
}
