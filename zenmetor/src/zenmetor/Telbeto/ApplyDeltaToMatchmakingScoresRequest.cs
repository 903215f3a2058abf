/*
 * Wraps a list of MatchmakingScoreDelta entries and the inherited passthrough string for a batch
 * score adjustment. ToString lists each delta below its label.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class ApplyDeltaToMatchmakingScoresRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// The list reference is stored directly, not copied. Passthrough is null in this overload.
        /// </summary>
        public ApplyDeltaToMatchmakingScoresRequest(List<MatchmakingScoreDelta> matchmakingScores)
		{
			this.matchmakingScores = matchmakingScores;
			this.passthrough = null;
		}
		
		public ApplyDeltaToMatchmakingScoresRequest(List<MatchmakingScoreDelta> matchmakingScores, string passthrough)
		{
			
			this.matchmakingScores = matchmakingScores;
			this.passthrough = passthrough;
			
		}
		
		public List<MatchmakingScoreDelta> matchmakingScores
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string matchmakingScoresString = string.Empty;
			if(this.matchmakingScores != null)
			{
				foreach(MatchmakingScoreDelta s in this.matchmakingScores)
				{
					// A delta's ToString ends without a newline, so the added "\n" separates
					// entries. Because the label is followed by its own newline, the entries start
					// on the next line.
					matchmakingScoresString = matchmakingScoresString + s + "\n";
				}
			}
			string ret = "ApplyDeltaToMatchmakingScoresRequest: " + "\n" +
			"  matchmakingScores: " + "\n" + matchmakingScoresString+ 
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
