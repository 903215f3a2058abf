using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetPlayersOnlineRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Gets the number of players online for games.
        /// </summary>
        /// <param name='playerIds'>
        /// List of player identifiers.  GDC will filter out the ones that are not online.
        /// </param>
        public GetPlayersOnlineRequest(List<string> playerIds)
		{
            this.playerIds = playerIds;
            this.passthrough = null;
		}

        /// <summary>
        /// Gets the number of players online for games.
        /// </summary>
        /// <param name='playerIds'>
        /// List of player identifiers.  GDC will filter out the ones that are not online.
        /// </param>
        /// <param name='passthrough'>
        /// Passthrough data that should be returned in the response.  Useful for matching requests to responses.
        /// </param>
        public GetPlayersOnlineRequest(List<string> playerIds, string passthrough)
        {
            this.playerIds = playerIds;
            this.passthrough = passthrough;
        }

        /// <summary>
        /// Gets or sets the player identifiers to check.  
        /// </summary>
        public List<string> playerIds { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string playerString = string.Empty;
            
            if (this.playerIds != null)
            {
                foreach(string player in this.playerIds)
                {
                    playerString += player + "  ";
                }
            }

            string result = "GetPlayersOnlineRequest: \n  playerIds: " + playerString + "\n  passthrough: " + this.passthrough;
            return result;
        }
    }
}
