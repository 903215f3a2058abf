/*
 * Carries a list of PlayerAndAttributes entries with the base response status. ToString lists them
 * under one label and ends with StatusToString.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class LockAndGetAttributesResponse : AbstractTelbetoResponseMessage
	{
        public LockAndGetAttributesResponse() : base()
		{
		}

		
		public List<PlayerAndAttributes> playerAndAttributes
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string playerAndAttributesString = string.Empty;
			if(this.playerAndAttributes != null)
			{
				foreach(PlayerAndAttributes s in this.playerAndAttributes)
				{
					// Entries are newline-separated. A null list gives an empty value, and the
					// label's newline follows the last entry.
					playerAndAttributesString = playerAndAttributesString + s + "\n";
				}
			}
			string ret = "LockAndGetAttributesResponse: " + "\n" +
			"  playerAndAttributes: " + playerAndAttributesString + "\n" +
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
