using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetAllAttributesResponse : AbstractTelbetoResponseMessage
    {
        /// <summary>
        /// Get all a players attributes.
        /// </summary>
        public GetAllAttributesResponse()
        {
        }
        
        /// <summary>
        /// Gets or sets the requested players info.
        /// </summary>
        public PlayerInfo playerInfo { get; set; }
        
        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        public List<PlayerAttribute> attributes { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string attribString = string.Empty;
            if (this.attributes != null)
            {
                foreach(PlayerAttribute attrib in this.attributes)
                {
                    attribString += attrib + "\n";
                }
            }

            string result = "GetAllAttributesResponse: \n  playerInfo: \n" + this.playerInfo + "\n  attributes: \n" + attribString + "  " + this.StatusToString();
            return result;
        }
    }
}
