/*
 * Response holding the friend players found for the requested players; ToString writes each
 * PlayerInfo on its own line, then the inherited status text.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	public class GetFriendsFromPlayersResponse : AbstractTelbetoResponseMessage
	{
		public GetFriendsFromPlayersResponse ()
		{
		}
		
		/// <summary>
		/// Gets or sets the friend players.
		/// </summary>
		public List<PlayerInfo> friendPlayers { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string friendString = string.Empty;
            // A null friendPlayers list is skipped, so null and empty lists print the same empty
            // section instead of throwing.
            if(this.friendPlayers != null)
            {
                foreach(PlayerInfo friend in this.friendPlayers)
                {
                    friendString += friend.ToString() + "\n";
                }
            }

            string result = "GetFriendsFromPlayersResponse: \n  friendPlayers: " + friendString + "\n  " + this.StatusToString();
            return result;
        }
	}
}
