using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetPlayersOnlineResponse : AbstractTelbetoResponseMessage
    {
        /// <summary>
        /// Gets the number of players online for games.
        /// </summary>
        public GetPlayersOnlineResponse()
		{
		}
		
		/// <summary>
		/// Gets or sets the player list.  This is all players that requested are currently active.  If the session has expired
        /// while the player is active, this will return the loginId of that session.  Any sessionless player is considered active
        /// and will be in this list.
		/// </summary>
        public List<PlayerInfo> players { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string playerString = string.Empty;
            if (this.players != null)
            {
                foreach(PlayerInfo player in this.players)
                {
                    playerString += player + "\n";
                }
            }
            
            string result = "GetPlayersOnlineResponse: \n  players:\n" + playerString + "\n  " + this.StatusToString();
            return result;
        }
    }
}
