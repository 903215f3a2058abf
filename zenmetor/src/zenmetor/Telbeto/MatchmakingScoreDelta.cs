/*
 * Names one player on one matchmaking ID and a signed 64-bit delta. ToString prints three indented
 * lines with no final newline.
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class MatchmakingScoreDelta
	{
        
		public MatchmakingScoreDelta(string matchmakingId, string playerId, Int64 delta)
        	{
            		this.matchmakingId = matchmakingId;
            		this.playerId = playerId;
            		this.delta = delta;
		}

		public MatchmakingScoreDelta ()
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
		/// Signed, so negative amounts such as -25 can be carried just like positive ones.
		/// </summary>
		public Int64 delta
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string ret = "    matchmakingId: " + matchmakingId + "\n" +
			"    playerId: " + playerId + "\n" +
			"    delta: " + delta

			;
			return ret;
		}
	}
}
