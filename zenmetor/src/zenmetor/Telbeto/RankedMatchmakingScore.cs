/*
 * Extends a matchmaking score with a 64-bit rank and a nickname. ToString prints five indented
 * lines without a trailing newline, so GetMatchesByScoreRangeResponse adds one per entry.
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class RankedMatchmakingScore
	{
        
		/// <summary>
		/// The parameter mickname is the value stored in nickname.
		/// </summary>
		public RankedMatchmakingScore(string matchmakingId, string playerId, Int64 score, Int64 rank, string mickname)
        	{
            		this.matchmakingId = matchmakingId;
            		this.playerId = playerId;
            		this.score = score;
            		this.rank = rank;
            		this.nickname = mickname;
		}

		/// <summary>
		/// Leaves score and rank at 0 and the strings null until set.
		/// </summary>
		public RankedMatchmakingScore ()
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
		
		public Int64 score
		{ 
			get; 
			set; 
		}
		
		public Int64 rank
		{ 
			get; 
			set; 
		}
		
		public string nickname
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string ret = "    matchmakingId: " + matchmakingId + "\n" +
			"    playerId: " + playerId + "\n" +
			"    score: " + score + "\n" +
			"    rank: " + rank + "\n" +
			"    nickname: " + nickname

			;
			return ret;
		}
	}
}
