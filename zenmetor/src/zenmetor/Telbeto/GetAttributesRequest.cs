using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetAttributesRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Get a players attributes.
        /// </summary>
        /// <param name='playerId'>
        /// The playerId to get attributes for.
        /// </param>
        /// <param name='attributeNames'>
        /// Collection of attribute names to retrieve.
        /// </param>
        public GetAttributesRequest (string playerId, List<string> attributeNames)
		{
			this.playerId = playerId;
			this.attributeNames = attributeNames;
            this.passthrough = null;
		}

        /// <summary>
        /// Get a players attributes.
        /// </summary>
        /// <param name='playerId'>
        /// The playerId to get attributes for.
        /// </param>
        /// <param name='attributeNames'>
        /// Collection of attribute names to retrieve.
        /// </param>
        /// <param name='passthrough'>
        /// Passthrough when doing bulk requests in order to match responses to requests.
        /// </param>
        public GetAttributesRequest (string playerId, List<string> attributeNames, string passthrough)
		{
			this.playerId = playerId;
			this.attributeNames = attributeNames;
            this.passthrough = passthrough;
		}
		
		/// <summary>
		/// Gets or sets the Telbeto playerId.
		/// </summary>
		public string playerId { get; set; }

        /// <summary>
        /// Gets or sets the attribute names to retrieve.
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

            string result = "GetAttributesRequest: \n  playerId: " + this.playerId + "\n  attributeNames: " + attributeNamesString + "\n  passthrough: " + this.passthrough;
            return result;
        }
    }
}
