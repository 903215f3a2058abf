/*
 * Returns a PlayerAndStatus per player handled in the activation, with the base status. ToString
 * prints them after their label, followed by StatusToString.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class SetMatchmakingPlayersActiveResponse : AbstractTelbetoResponseMessage
	{
        public SetMatchmakingPlayersActiveResponse() : base()
		{
		}

		
		public List<PlayerAndStatus> activatedPlayerIds
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string activatedPlayerIdsString = string.Empty;
			if(activatedPlayerIds != null)
			{
				foreach(PlayerAndStatus s in this.activatedPlayerIds)
				{
					// Each entry already ends in a newline, so the added space leads the next
					// entry's first line. A null list prints as empty.
					activatedPlayerIdsString = activatedPlayerIdsString + s + " ";
				}
			}
			string ret = "SetMatchmakingPlayersActiveResponse: " + "\n" +
			"  activatedPlayerIds: " + activatedPlayerIdsString + "\n" +
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
