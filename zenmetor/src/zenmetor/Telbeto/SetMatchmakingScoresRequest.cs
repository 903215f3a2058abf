/*
 * Wraps a list of MatchmakingScore entries that set absolute scores, with the inherited
 * passthrough. ToString lists each score under its label.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class SetMatchmakingScoresRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Stores the caller's list reference. Passthrough is null here.
        /// </summary>
        public SetMatchmakingScoresRequest(List<MatchmakingScore> matchmakingScores)
		{
			this.matchmakingScores = matchmakingScores;
			this.passthrough = null;
		}
		
		public SetMatchmakingScoresRequest(List<MatchmakingScore> matchmakingScores, string passthrough)
		{
			
			this.matchmakingScores = matchmakingScores;
			this.passthrough = passthrough;
			
		}
		
		public List<MatchmakingScore> matchmakingScores
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string matchmakingScoresString = string.Empty;
			if(this.matchmakingScores != null)
			{
				foreach(MatchmakingScore s in this.matchmakingScores)
				{
					// A score's text has no final newline, so the added one separates entries and
					// puts the passthrough line on its own.
					matchmakingScoresString = matchmakingScoresString + s + "\n";
				}
			}
			string ret = "SetMatchmakingScoresRequest: " + "\n" +
			"  matchmakingScores: " + "\n" + matchmakingScoresString+ 
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
