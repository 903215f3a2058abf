/*
 * Returns a PlayerAndStatus per player in the inactivation, with the base status. ToString prints
 * them after their label and then StatusToString.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class SetMatchmakingPlayersInactiveResponse : AbstractTelbetoResponseMessage
	{
        public SetMatchmakingPlayersInactiveResponse() : base()
		{
		}

		
		public List<PlayerAndStatus> inactivePlayerIds
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string inactivePlayerIdsString = string.Empty;
			if(this.inactivePlayerIds != null)
			{
				foreach(PlayerAndStatus s in this.inactivePlayerIds)
				{
					// Each entry already ends with a newline, so the added space begins the next
					// entry's line. A null list prints as empty.
					inactivePlayerIdsString = inactivePlayerIdsString + s + " ";
				}
			}
			string ret = "SetMatchmakingPlayerInactiveResponse: " + "\n" +
			"  inactivePlayerIds: " + inactivePlayerIdsString + "\n" +
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
