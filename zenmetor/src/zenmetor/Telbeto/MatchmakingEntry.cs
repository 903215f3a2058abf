/*
 * Pairs a matchmaking ID with a player ID, using four-space indented output that ends in a
 * newline. RemoveMatchmakingEntriesRequest renders it under its own label.
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class MatchmakingEntry
	{
        
		public MatchmakingEntry(string matchmakingId, string playerId)
        	{
            		this.matchmakingId = matchmakingId;
            		this.playerId = playerId;
		}

		public MatchmakingEntry ()
		{
		}

		
		public string matchmakingId
		{ 
			get; 
			set; 
		}
		
		public string playerId
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			// The trailing newline plus the request's added one leaves a blank line between
			// entries.
			string ret = "    matchmakingId: " + matchmakingId + "\n" +
			"    playerId: " + playerId + "\n"

			;
			return ret;
		}
	}
}
