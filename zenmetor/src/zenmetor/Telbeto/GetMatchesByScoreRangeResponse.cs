/*
 * Carries the answer to a score-range lookup: the matchmaking ID and a list of
 * RankedMatchmakingScore entries. ToString ends with the base status text.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class GetMatchesByScoreRangeResponse : AbstractTelbetoResponseMessage
	{
        public GetMatchesByScoreRangeResponse() : base()
		{
		}

		
		public string matchmakingId
		{ 
			get; 
			set; 
		}
		
		public List<RankedMatchmakingScore> entries
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string entriesString = string.Empty;
			if(this.entries != null)
			{
				foreach(RankedMatchmakingScore s in entries)
				{
					// A ranked entry's ToString ends without a newline, so the added one separates
					// entries. A null list gives an empty entries value.
					entriesString = entriesString + s + "\n";
				}
			}
			string ret = "GetMatchesByScoreRangeResponse: " + "\n" +
			"  matchmakingId: " + matchmakingId + "\n" +
			"  entries: " + entriesString + "\n" +
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
