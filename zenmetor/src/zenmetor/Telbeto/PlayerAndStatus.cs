/*
 * Pairs a player ID with a MatchmakingErrorType and, optionally, a matchmaking ID. The
 * constructors cover the two-field case, the three-field case and an empty instance. ToString
 * prints three indented lines, each ending in a newline.
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class PlayerAndStatus
	{
        
		/// <summary>
		/// Leaves matchmakingId null, which ToString prints as an empty value.
		/// </summary>
		public PlayerAndStatus(string playerId, MatchmakingErrorType errorStatus)
        	{
            		this.playerId = playerId;
            		this.errorStatus = errorStatus;
		}

			public PlayerAndStatus(string playerId, MatchmakingErrorType errorStatus, string matchmakingId)
        	{
            		this.playerId = playerId;
            		this.errorStatus = errorStatus;
            		this.matchmakingId = matchmakingId;
		}

		public PlayerAndStatus ()
		{
		}

		
		public string playerId
		{ 
			get; 
			set; 
		}
		
		public MatchmakingErrorType errorStatus
		{ 
			get; 
			set; 
		}
		
		public string matchmakingId
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string ret = "    playerId: " + playerId + "\n" +
			"    errorStatus: " + errorStatus + "\n" +
			"    matchmakingId: " + matchmakingId + "\n"

			;
			return ret;
		}
	}
}
