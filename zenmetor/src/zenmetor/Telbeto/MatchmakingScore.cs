/*
 * Sets an absolute 64-bit score for one player on one matchmaking ID. ToString prints three
 * indented lines without a trailing newline, and list owners add the separator.
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class MatchmakingScore
	{
        
		public MatchmakingScore(string matchmakingId, string playerId, Int64 score)
        	{
            		this.matchmakingId = matchmakingId;
            		this.playerId = playerId;
            		this.score = score;
		}

		public MatchmakingScore ()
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
		
		/// <summary>
		/// Int64 allows scores beyond about 2.1 billion.
		/// </summary>
		public Int64 score
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string ret = "    matchmakingId: " + matchmakingId + "\n" +
			"    playerId: " + playerId + "\n" +
			"    score: " + score

			;
			return ret;
		}
	}
}
