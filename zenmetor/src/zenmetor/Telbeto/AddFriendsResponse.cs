/*
 * Holds the reply to an add-friends call, which is a transaction id and one status per friend.
 * ToString formats these with the inherited status as indented text.
 */
using System;
using System.Collections.Generic;


namespace zenmetor.Telbeto
{
	public class AddFriendsResponse : AbstractTelbetoResponseMessage
	{
		public AddFriendsResponse()
		{
		}
		
		public string transactionId {
			  get;
			  set;
		}
		
		public List<FriendResponseStatus> friendsResponseStatus {
			  get;
			  set;
		}
		


		public override string ToString() 
		{
			string friendsResponseStatusToString = String.Empty;
			// A null list leaves the friends section empty. Otherwise each entry ends with its own
			// newline, so statuses A and B yield "A\nB\n" before the section's closing newline.
			if (friendsResponseStatus != null) {
				foreach (FriendResponseStatus friendResponseStatus in friendsResponseStatus) {
					friendsResponseStatusToString += friendResponseStatus.ToString() + "\n";
				}
			}

			string s = "AddFriendsResponse: \n" +
						"  friendsResponseStatus: " + friendsResponseStatusToString + "\n" +
						"  transactionId: " + transactionId + "\n" +
						"  " + StatusToString(); 
			return s;
		}
	}
}
