using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	public class GetFriendsAndAttributesRequest : AbstractTelbetoMessage
    {
		/// <summary>
		/// Get a players friends and their attributes.
		/// </summary>
		/// <param name='playerId'>
		/// The playerId to get friends for.
		/// </param>
		/// <param name='attributeNames'>
		/// List of attribute names to retrieve for each friend.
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
		public GetFriendsAndAttributesRequest (string playerId, List<string> attributeNames, int pageSize, string lastReadFriend, string transactionId)
		{
			this.playerId = playerId;
			this.attributeNames = attributeNames;
			this.pageSize = pageSize;
			this.lastReadFriend = lastReadFriend;
			this.transactionId = transactionId;
            this.passthrough = null;
		}

		/// <summary>
		/// Get a players friends and their attributes.
		/// </summary>
		/// <param name='playerId'>
		/// The playerId to get friends for.
		/// </param>
		/// <param name='attributeNames'>
		/// List of attribute names to retrieve for each friend.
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
		public GetFriendsAndAttributesRequest (string playerId, List<string> attributeNames, int pageSize, string lastReadFriend, string transactionId, string passthrough)
        {
            this.playerId = playerId;
            this.attributeNames = attributeNames;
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
        /// Gets or sets the attribute names.
        /// </summary>
        public List<string> attributeNames { get; set; }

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
            string attrString = string.Empty;
            if (this.attributeNames != null)
            {
                foreach(String s in attributeNames)
                {
                    attrString += s + "\n";
                }
            }
            
            string result = "GetFriendsAndAttributesRequest: \n  playerId: " + this.playerId + 
            	            "\n  attributeNames: " + attrString +
                            "\n  pageSize: " + this.pageSize  +
                            "\n  lastReadFriend: " + this.lastReadFriend +
                            "\n  transactionId: " + this.transactionId +
            				"\n  passthrough: " + this.passthrough;
            return result;
        }
    }
}
