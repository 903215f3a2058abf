/*
 * Names several matchmaking IDs and a single PresenceType that applies to all of them, with the
 * inherited passthrough string. The two constructors differ only in passthrough, and ToString puts
 * the IDs on one line.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class GetMatchmakingBoardsSizeRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// The caller's list is kept by reference. Passthrough is null here.
        /// </summary>
        public GetMatchmakingBoardsSizeRequest(List<string> matchmakingIds, PresenceType type)
		{
			this.matchmakingIds = matchmakingIds;
			this.type = type;
			this.passthrough = null;
		}
		
		public GetMatchmakingBoardsSizeRequest(List<string> matchmakingIds, PresenceType type, string passthrough)
		{
			
			this.matchmakingIds = matchmakingIds;
			this.type = type;
			this.passthrough = passthrough;
			
		}
		
		public List<string> matchmakingIds
		{ 
			get; 
			set; 
		}
		
		public PresenceType type
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string matchmakingIdsString = string.Empty;
			if(this.matchmakingIds != null)
			{
				foreach(string s in this.matchmakingIds)
				{
					// IDs are joined with two trailing spaces each, so ["x","y"] prints as "x  y
					// " on the label's line.
					matchmakingIdsString = matchmakingIdsString + s + "  ";
				}
			}
			string ret = "GetMatchmakingBoardsSizeRequest: " + "\n" +
			"  matchmakingIds: " + matchmakingIdsString + "\n" +
			"  type: " + type + "\n" +
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
