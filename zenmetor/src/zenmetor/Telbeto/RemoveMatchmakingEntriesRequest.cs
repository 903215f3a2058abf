/*
 * Wraps a list of MatchmakingEntry pairs to remove, with the inherited passthrough string.
 * ToString lists entries under their label.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class RemoveMatchmakingEntriesRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Keeps the caller's list reference. Passthrough is null here.
        /// </summary>
        public RemoveMatchmakingEntriesRequest(List<MatchmakingEntry> matchmakingEntries)
		{
			this.matchmakingEntries = matchmakingEntries;
			this.passthrough = null;
		}
		
		public RemoveMatchmakingEntriesRequest(List<MatchmakingEntry> matchmakingEntries, string passthrough)
		{
			
			this.matchmakingEntries = matchmakingEntries;
			this.passthrough = passthrough;
			
		}
		
		public List<MatchmakingEntry> matchmakingEntries
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string matchmakingEntriesString = string.Empty;
			if(this.matchmakingEntries != null)
			{
				foreach(MatchmakingEntry s in this.matchmakingEntries)
				{
					// A MatchmakingEntry already ends in a newline, so the added one leaves a
					// blank line between entries.
					matchmakingEntriesString = matchmakingEntriesString + s + "\n";
				}
			}
			string ret = "RemoveMatchmakingEntriesRequest: " + "\n" +
			"  matchmakingEntries: " + "\n" + matchmakingEntriesString+ 
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
