/*
 * Pairs one player's PlayerInfo with that player's list of PlayerAttribute name-value entries, and
 * renders both as indented text for logging.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class PlayerAndAttributes 
    {
        /// <summary>
        /// This constructor starts attributes as an empty list so callers can add to it at once;
        /// the parameterless constructor leaves attributes null.
        /// </summary>
        public PlayerAndAttributes(PlayerInfo playerInfo)
        {
            this.playerInfo = playerInfo;
            this.attributes = new List<PlayerAttribute>();
        }
        
        public PlayerAndAttributes()
        {
        }

        /// <summary>
        /// Gets or sets player info.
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
            string attributesString = string.Empty;
            // Null attributes print as an empty section, so ToString does not throw on them.
            if (this.attributes != null)
            {
                foreach(PlayerAttribute attrib in this.attributes)
                {
                    attributesString += attrib.ToString() + "\n";
                }
            }

            string result = "   playerInfo: \n" + this.playerInfo + "\n   attributes: \n" + attributesString;
            return result;
        }
    }
}
