/*
 * Wraps a list of PlayerAndAttributes to write, with the inherited passthrough string. ToString
 * lists each entry on its own line under one label.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class SetAttributesAndUnlockRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Stores the list reference without copying. Passthrough is null in this overload.
        /// </summary>
        public SetAttributesAndUnlockRequest(List<PlayerAndAttributes> playerAndAttributes)
		{
			this.playerAndAttributes = playerAndAttributes;
			this.passthrough = null;
		}
		
		public SetAttributesAndUnlockRequest(List<PlayerAndAttributes> playerAndAttributes, string passthrough)
		{
			
			this.playerAndAttributes = playerAndAttributes;
			this.passthrough = passthrough;
			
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
					// Entries are newline-separated, and a null list prints as an empty value.
					playerAndAttributesString = playerAndAttributesString + s + "\n";
				}
			}
			string ret = "SetAttributesAndUnlockRequest: " + "\n" +
			"  playerAndAttributes: " + playerAndAttributesString + "\n" +
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
