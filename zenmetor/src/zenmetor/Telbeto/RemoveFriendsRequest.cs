using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class RemoveFriendsRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Remove a friend.
        /// NOTE: NO AUTHENTICATION REQUIRED.
        /// </summary>
        /// <param name='playerId'>
        /// Player identifier requesting the removal.
        /// </param>
        /// <param name='friendPlayerIds'>
        /// List of friend player identifiers to remove.
        /// </param>
        public RemoveFriendsRequest (string playerId, List<string> friendPlayerIds)
        {
            this.playerId = playerId;
            this.friendPlayerIds = friendPlayerIds;
            this.passthrough = null;
        }

        /// <summary>
        /// Remove a friend.
        /// NOTE: NO AUTHENTICATION REQUIRED.
        /// </summary>
        /// <param name='playerId'>
        /// Player identifier requesting the removal.
        /// </param>
        /// <param name='friendPlayerIds'>
        /// List of friend player identifiers to remove.
        /// </param>
        /// <param name='passthrough'>
        /// Arbitrary data returned in the response. Useful for matching responses to requests.
        /// </param>
        public RemoveFriendsRequest (string playerId, List<string> friendPlayerIds, string passthrough)
        {
            this.playerId = playerId;
            this.friendPlayerIds = friendPlayerIds;
            this.passthrough = passthrough;
        }

        /// <summary>
        /// Gets or sets the player identifier representing the "source" of the remove friends request.
        /// </summary>
        /// <value>
        /// The player identifier.
        /// </value>
        public string playerId { get; set; }

        /// <summary>
        /// Gets or sets the list of Telbeto player identifiers that the player wants removed from their collection.
        /// </summary>
        /// <value>
        /// The friend player identifiers.
        /// </value>
        public List<string> friendPlayerIds { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string friendString = string.Empty;
            if (this.friendPlayerIds != null)
            {
                foreach(string id in this.friendPlayerIds)
                {
                    friendString += id + "\n";
                }
            }

            string result = "RemoveFriendsRequest: \n  playerId: " + this.playerId + "\n  friendPlayerIds: \n" + friendString + "\n  passthrough: " + this.passthrough;
            return result;
        }
    }
}
