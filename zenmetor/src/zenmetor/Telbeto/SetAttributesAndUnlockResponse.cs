/*
 * Returns a list of PlayerAndAttributes with the base response status. ToString prints them under
 * their label and ends with StatusToString.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class SetAttributesAndUnlockResponse : AbstractTelbetoResponseMessage
	{
        public SetAttributesAndUnlockResponse() : base()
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
					// Each entry is followed by a newline. The label's own newline then precedes
					// the status text.
					playerAndAttributesString = playerAndAttributesString + s + "\n";
				}
			}
			string ret = "SetAttributesAndUnlockResponse: " + "\n" +
			"  playerAndAttributes: " + playerAndAttributesString + "\n" +
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
