/*
 * Names matchmaking IDs and PlayerAndTTL entries to mark inactive, with the inherited passthrough.
 * The two constructors differ only in passthrough, and ToString lists both collections under
 * separate labels.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class SetMatchmakingPlayersInactiveRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Both list references are stored as given. Passthrough is null.
        /// </summary>
        public SetMatchmakingPlayersInactiveRequest(List<string> listMatchmakingIds, List<PlayerAndTTL> listPlayersAndTTLs)
		{
			this.listMatchmakingIds = listMatchmakingIds;
			this.listPlayersAndTTLs = listPlayersAndTTLs;
			this.passthrough = null;
		}
		
		public SetMatchmakingPlayersInactiveRequest(List<string> listMatchmakingIds, List<PlayerAndTTL> listPlayersAndTTLs, string passthrough)
		{
			
			this.listMatchmakingIds = listMatchmakingIds;
			this.listPlayersAndTTLs = listPlayersAndTTLs;
			this.passthrough = passthrough;
			
		}
		
		public List<string> listMatchmakingIds
		{ 
			get; 
			set; 
		}
		
		public List<PlayerAndTTL> listPlayersAndTTLs
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string listMatchmakingIdsString = string.Empty;
			string listPlayersAndTTLsString = string.Empty;
			if(this.listMatchmakingIds != null)
			{
				foreach(string s in this.listMatchmakingIds)
				{
					// IDs are newline-separated, so the TTL label starts on a fresh line.
					listMatchmakingIdsString = listMatchmakingIdsString + s + "\n";
				}
			}
			if(this.listPlayersAndTTLs != null)
			{
				foreach(PlayerAndTTL s in this.listPlayersAndTTLs)
				{
					// A PlayerAndTTL already ends in a newline, so this added one leaves a blank
					// line after each entry.
					listPlayersAndTTLsString = listPlayersAndTTLsString + s + "\n";
				}
			}
			string ret = "SetMatchmakingPlayersInactiveRequest: " + "\n" +
			"  listMatchmakingIds: " + "\n" + listMatchmakingIdsString+ 
			"  listPlayersAndTTLs: " + "\n" + listPlayersAndTTLsString+ 
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
