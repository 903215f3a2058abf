using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	public class GetFriendsFromPlayersRequest : AbstractTelbetoMessage
	{
		/// <summary>
		/// Get information about the Telbeto friends of other passed in Telbeto players.
		/// </summary>
		/// <param name='playerId'>
		/// This player will not be included in the returned list.
		/// </param>
		/// <param name='friendPlayerIds'>
		/// List  of player identifiers.
		/// </param>
		/// <param name='transactionId'>
		/// Transaction identifier. Used to refer back to the request you are referencing.
		/// </param>
		public GetFriendsFromPlayersRequest (string playerId, List<string> friendPlayerIds, string transactionId)
		{
			this.playerId = playerId;
			this.friendPlayerIds = friendPlayerIds;
			this.transactionId = transactionId;
            this.passthrough = null;
		}

		/// <summary>
		/// Get information about the Telbeto friends of other passed in Telbeto players.
		/// </summary>
		/// <param name='playerId'>
		/// This player will not be included in the returned list.
		/// </param>
		/// <param name='friendPlayerIds'>
		/// List  of player identifiers.
		/// </param>
		/// <param name='transactionId'>
		/// Transaction identifier. Used to refer back to the request you are referencing.
		/// </param>
		/// <param name='passthrough'>
		/// Arbitrary data returned in the response. Useful for matching responses to requests.
		/// </param>
		public GetFriendsFromPlayersRequest (string playerId, List<string> friendPlayerIds, string transactionId, string passthrough)
        {
            this.playerId = playerId;
            this.friendPlayerIds = friendPlayerIds;
            this.transactionId = transactionId;
            this.passthrough = passthrough;
        }
		
		/// <summary>
		/// Gets or sets the player identifier.  Will not be included in the returned list.
		/// </summary>
        public string playerId { get; set; }

        /// <summary>
        /// Gets or sets the friend player identifiers.
        /// </summary>
        public List<string> friendPlayerIds { get; set; }

        /// <summary>
        /// Gets or sets the transaction identifier.  Used to refer back to the instance of this query.
        /// </summary>
        public string transactionId { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string friendString = String.Empty;
            
            if (this.friendPlayerIds != null)
            {
                foreach(string s in friendPlayerIds)
                {
                    friendString += s + "\n";
                }
            }
            
            string result = "GetFriendsFromPlayersRequest: \n  playerId: " + this.playerId + 
                            "\n  friendPlayerIds: " + friendString +
                            "\n  transactionId: " + this.transactionId +
							"\n  passthrough: " + this.passthrough;
            return result;
        }
	}
}
