/*
 * Holds the reply to a Facebook-friend add: a transaction ID and one FacebookFriendResponseStatus
 * per friend. ToString ends with the base class's StatusToString text.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class AddFacebookNetworkFriendsResponse : AbstractTelbetoResponseMessage
	{
        public AddFacebookNetworkFriendsResponse() : base()
		{
		}

		
		public string transactionId
		{ 
			get; 
			set; 
		}
		
		public List<FacebookFriendResponseStatus> friendsResponseStatus
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string friendsResponseStatusString = string.Empty;
			if(this.friendsResponseStatus != null)
			{
				foreach(FacebookFriendResponseStatus s in this.friendsResponseStatus)
				{
					// Calls ToString explicitly, so a null entry in the list throws a
					// NullReferenceException; a null list is skipped by the check above.
					friendsResponseStatusString = friendsResponseStatusString + s.ToString() + "\n";
				}
			}
			string ret = "AddFacebookNetworkFriendsResponse: " + "\n" +
			"  friendsResponseStatus: " + friendsResponseStatusString + "\n" +
			"  transactionId: " + transactionId + "\n" +
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
