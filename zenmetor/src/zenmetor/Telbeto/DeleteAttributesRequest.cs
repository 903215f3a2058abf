using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteAttributesRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Delete attributes for a player.
        /// </summary>
        /// <param name='playerId'>
        /// The playerId to delete attributes for.
        /// </param>
        /// <param name='attributeNames'>
        /// The attributes to delete.
        /// </param>
        public DeleteAttributesRequest (string playerId, List<string> attributeNames)
        {
            this.playerId = playerId;
            this.attributeNames = attributeNames;
            this.passthrough = null;
        }

        /// <summary>
        /// Delete attributes for a player.
        /// </summary>
        /// <param name='playerId'>
        /// The playerId to delete attributes for.
        /// </param>
        /// <param name='attributeNames'>
        /// The attributes to delete.
        /// </param>
        /// <param name='passthrough'>
        /// Arbitrary data returned in the response. Useful for matching responses to requests.
        /// </param>
        public DeleteAttributesRequest (string playerId, List<string> attributeNames, string passthrough)
        {
            this.playerId = playerId;
            this.attributeNames = attributeNames;
            this.passthrough = passthrough;
        }

        /// <summary>
        /// The Telbeto playerId
        /// </summary>
        public string playerId { get; set; }

        /// <summary>
        /// List of the attribute names to delete.
        /// </summary>
        public List<string> attributeNames { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string attributeNamesString = string.Empty;
            if (this.attributeNames != null)
            {
    		    foreach(string attribName in this.attributeNames)
    		    {
    			    attributeNamesString += attribName + "  ";
    		    }
            }

            string result = "DeleteAttributesRequest: \n  playerId: " + this.playerId + "\n  attributeNames: " + attributeNamesString + "\n  passthrough: " + this.passthrough;
            return result;
        }
    }
}
