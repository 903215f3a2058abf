using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetAttributesForPlayersResponse : AbstractTelbetoResponseMessage
    {
        /// <summary>
        /// Get attributes for a collection of player.
        /// </summary>
        public GetAttributesForPlayersResponse()
        {
        }

        /// <summary>
        /// Gets or sets all players and their attributes.
        /// </summary>
        public List<PlayerAndAttributes> playerAndAttributesList { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string playerAttribString = string.Empty;
            if (this.playerAndAttributesList != null)
            {
                foreach(PlayerAndAttributes playerAttribs in this.playerAndAttributesList)
                {
                    playerAttribString += playerAttribs + "  ";
                }
            }
            
            string result = "GetAttributesForPlayersResponse: \n  playerAndAttributesList: \n" + playerAttribString + "\n  " + this.StatusToString();
            return result;
        }
    }
}
