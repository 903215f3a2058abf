/*
 * Carries a request to add friends by Facebook ID for one player, with a transaction ID and the
 * optional passthrough string inherited from AbstractTelbetoMessage. The two constructors differ
 * only in whether passthrough is given, and ToString renders every field for logging.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class AddFacebookNetworkFriendsRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Stores the caller's list reference as is, so later changes to that list show up in this
        /// request. Passthrough is cleared to null.
        /// </summary>
        public AddFacebookNetworkFriendsRequest(string playerId, List<string> facebookIds, string transactionId)
		{
			this.playerId = playerId;
			this.facebookIds = facebookIds;
			this.transactionId = transactionId;
			this.passthrough = null;
		}
		
		public AddFacebookNetworkFriendsRequest(string playerId, List<string> facebookIds, string transactionId, string passthrough)
		{
			
			this.playerId = playerId;
			this.facebookIds = facebookIds;
			this.transactionId = transactionId;
			this.passthrough = passthrough;
			
		}
		
		public string playerId
		{ 
			get; 
			set; 
		}
		
		public List<string> facebookIds
		{ 
			get; 
			set; 
		}
		
		public string transactionId
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string facebookIdsString = string.Empty;
			// A null list renders as an empty value instead of throwing.
			if(this.facebookIds != null)
			{
				foreach(string s in this.facebookIds)
				{
					// Each ID gets a trailing newline, so ["a","b"] prints as "a\nb\n" followed by
					// the label's own newline.
					facebookIdsString = facebookIdsString + s + "\n";
				}
			}
			string ret = "AddFacebookNetworkFriendsRequest: " + "\n" +
			"  playerId: " + playerId + "\n" +
			"  facebookIds: " + facebookIdsString + "\n" +
			"  transactionId: " + transactionId + "\n" +
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
