/*
 * Bundles the inputs of a score-range match lookup: a matchmaking ID, a PresenceType, a player ID,
 * 64-bit minimum and maximum scores, a 32-bit match count and the inherited passthrough. The
 * values are stored as given, with no check that minScore is at most maxScore or that numMatches
 * is positive. ToString prints one value per line, with the enum shown through its ToString.
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class GetMatchesByScoreRangeRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Matches the longer overload except that passthrough is set to null.
        /// </summary>
        public GetMatchesByScoreRangeRequest(string matchmakingId, PresenceType presenceType, string playerId, Int64 minScore, Int64 maxScore, Int32 numMatches)
		{
			this.matchmakingId = matchmakingId;
			this.presenceType = presenceType;
			this.playerId = playerId;
			this.minScore = minScore;
			this.maxScore = maxScore;
			this.numMatches = numMatches;
			this.passthrough = null;
		}
		
		public GetMatchesByScoreRangeRequest(string matchmakingId, PresenceType presenceType, string playerId, Int64 minScore, Int64 maxScore, Int32 numMatches, string passthrough)
		{
			this.matchmakingId = matchmakingId;
			this.presenceType = presenceType;
			this.playerId = playerId;
			this.minScore = minScore;
			this.maxScore = maxScore;
			this.numMatches = numMatches;
			this.passthrough = passthrough;
		}
		
		public string matchmakingId
		{ 
			get; 
			set; 
		}
		
		public PresenceType presenceType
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
		/// Int64 lets scores go beyond the Int32 range, for example 3,000,000,000.
		/// </summary>
		public Int64 minScore
		{ 
			get; 
			set; 
		}
		
		public Int64 maxScore
		{ 
			get; 
			set; 
		}
		
		/// <summary>
		/// Stored unchecked, so a count of zero or a negative number is kept as is.
		/// </summary>
		public Int32 numMatches
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string ret = "GetMatchesByScoreRangeRequest: " + "\n" +
			"  matchmakingId: " + matchmakingId + "\n" +
			"  presenceType: " + presenceType + "\n" +
			"  playerId: " + playerId + "\n" +
			"  minScore: " + minScore + "\n" +
			"  maxScore: " + maxScore + "\n" +
			"  numMatches: " + numMatches + "\n" +
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
