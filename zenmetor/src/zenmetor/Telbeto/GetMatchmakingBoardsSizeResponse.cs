/*
 * Returns one MatchmakingIdAndSize per board alongside the base response status. ToString lists
 * the entries beneath their label, followed by StatusToString.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class GetMatchmakingBoardsSizeResponse : AbstractTelbetoResponseMessage
	{
        public GetMatchmakingBoardsSizeResponse() : base()
		{
		}

		
		public List<MatchmakingIdAndSize> matchmakingIdsAndSize
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string matchmakingIdsAndSizeString = string.Empty;
			if(this.matchmakingIdsAndSize != null)
			{
				foreach(MatchmakingIdAndSize s in this.matchmakingIdsAndSize)
				{
					// Each entry's ToString lacks a final newline, so the added one separates
					// entries. This also lets the status line start on its own line.
					matchmakingIdsAndSizeString = matchmakingIdsAndSizeString + s + "\n";
				}
			}
			string ret = "GetMatchmakingBoardsSizeResponse: " + "\n" +
			"  matchmakingIdsAndSize: " + "\n" + matchmakingIdsAndSizeString + 
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
