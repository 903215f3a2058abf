using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	public class DetailedPlayerInfo : PlayerInfo
    {
        /// <summary>
        /// Detailed infomation about a player, including credentials.
        /// </summary>
        public DetailedPlayerInfo ()
        {
        }

        /// <summary>
        /// Gets or sets the credentials for this player.
        /// </summary>
        public List<ExternalCredential> credentials { get; set; }

        public override bool Equals(object o)
        {
            if (o == null)
            {
                return false;
            }

            if (o is DetailedPlayerInfo)
            {
                return this.playerId.Equals(((DetailedPlayerInfo)o).playerId);
            }
            
            return this.playerId.Equals(o.ToString());
        }
        
        public override int GetHashCode()
        {
            return 0;
        }
		
		/// <summary>
		/// Readable representation of this instance.
		/// </summary>
		public override string ToString()
		{
            string credString = string.Empty;
            if (this.credentials != null)
            {
                foreach(ExternalCredential cred in this.credentials)
                {
                    credString += cred + "\n";
                }
            }
           
			string result = base.ToString() + "\n    credentials:\n" + credString;
			return result;
		}
    }
}
