/*
 * Pairs a matchmaking ID with a 64-bit size. ToString prints both on indented lines with no final
 * newline, so the enclosing response adds one per entry.
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class MatchmakingIdAndSize
	{
        
		public MatchmakingIdAndSize(string matchmakingId, Int64 size)
        	{
            		this.matchmakingId = matchmakingId;
            		this.size = size;
		}

		public MatchmakingIdAndSize ()
		{
		}

		
		public string matchmakingId
		{ 
			get; 
			set; 
		}
		
		public Int64 size
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string ret = "    matchmakingId: " + matchmakingId + "\n" +
			"    size: " + size

			;
			return ret;
		}
	}
}
