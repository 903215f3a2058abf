using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetAttributesForPlayersRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Get attributes for a collection of player.
        /// </summary>
        /// <param name='playerIds'>
        /// The playerIds to retrieve attributes for.
        /// </param>
        /// <param name='attributeNames'>
        /// The attribute names to retrieve.
        /// </param>
        public GetAttributesForPlayersRequest (List<string> playerIds, List<string> attributeNames)
        {
            this.playerIds = playerIds;
            this.attributeNames = attributeNames;
            this.passthrough = null;
        }

        /// <summary>
        /// Get attributes for a collection of player.
        /// </summary>
        /// <param name='playerIds'>
        /// The playerIds to retrieve attributes for.
        /// </param>
        /// <param name='attributeNames'>
        /// The attribute names to retrieve.
        /// </param>
        /// <param name='passthrough'>
        /// Passthrough data that should be in the response.  Useful for matching requests to responses.
        /// </param>
        public GetAttributesForPlayersRequest (List<string> playerIds, List<string> attributeNames, string passthrough)
        {
            this.playerIds = playerIds;
            this.attributeNames = attributeNames;
            this.passthrough = passthrough;
        }
        
        /// <summary>
        /// Gets or sets the player identifiers.
        /// </summary>
        public List<string> playerIds { get; set; }
        
        /// <summary>
        /// Gets or sets the attribute names to retrieve for each player.
        /// </summary>
        public List<string> attributeNames { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string playerIdString = string.Empty;
            string attributeNamesString = string.Empty;
            
            if (this.playerIds != null)
            {
                foreach(string playerId in this.playerIds)
                {
                    playerIdString += playerId + "  ";
                }
            }
                    
            if (this.attributeNames != null)
            {
                foreach(string attribName in this.attributeNames)
                {
                    attributeNamesString += attribName + "  ";
                }
            }
            
            string result = "GetAttributesForPlayersRequest: \n  playerIds: " + playerIdString + "\n  attributeNames: " + attributeNamesString + "\n  passthrough: " + this.passthrough;
            return result;
        }
    }
}
