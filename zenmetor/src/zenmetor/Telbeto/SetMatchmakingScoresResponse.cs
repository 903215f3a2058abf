/*
 * Holds a list of matchmaking ID strings with the base response status. ToString prints the IDs
 * one per line, then StatusToString.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class SetMatchmakingScoresResponse : AbstractTelbetoResponseMessage
	{
        public SetMatchmakingScoresResponse() : base()
		{
		}

		
		public List<string> matchmakingIds
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string matchmakingIdsString = string.Empty;
			if(this.matchmakingIds != null)
			{
				foreach(string s in this.matchmakingIds)
				{
					// Because each ID ends in a newline, the status line follows directly. A null
					// list leaves only the label.
					matchmakingIdsString = matchmakingIdsString + s + "\n";
				}
			}
			string ret = "SetMatchmakingScoresResponse: " + "\n" +
			"  matchmakingIds: " + "\n" + matchmakingIdsString + 
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
