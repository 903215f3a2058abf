/*
 * Returns a PlayerAndStatus per processed entry alongside the base status. ToString prints them
 * after their label and ends with StatusToString.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class RemoveMatchmakingEntriesResponse : AbstractTelbetoResponseMessage
	{
        public RemoveMatchmakingEntriesResponse() : base()
		{
		}

		
		public List<PlayerAndStatus> playerAndStatuses
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string playerAndStatusesString = string.Empty;
			if(this.playerAndStatuses != null)
			{
				foreach(PlayerAndStatus s in this.playerAndStatuses)
				{
					// Each PlayerAndStatus text ends in a newline, so the added space begins the
					// next entry's first line, indenting it by one extra space.
					playerAndStatusesString = playerAndStatusesString + s + " ";
				}
			}
			string ret = "RemoveMatchmakingEntriesResponse: " + "\n" +
			"  playerAndStatuses: " + playerAndStatusesString + "\n" +
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
