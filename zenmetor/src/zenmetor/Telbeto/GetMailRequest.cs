using System;

namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// GetMail API call
	/// </summary>
	public class GetMailRequest : AbstractTelbetoMessage
	{
		public GetMailRequest(string playerId, string lastMailId, string tag, bool unreadOnly, MailType mailType)
        {
			this.playerId = playerId;
			this.lastMailId = lastMailId;
			this.tag = tag;
			this.unreadOnly = unreadOnly;
			this.mailType = mailType;
			this.passthrough = null;
		}

		public GetMailRequest(string playerId, string lastMailId, string tag, bool unreadOnly, MailType mailType, string passthrough)
        {
			this.playerId = playerId;
			this.lastMailId = lastMailId;
			this.tag = tag;
			this.unreadOnly = unreadOnly;
			this.mailType = mailType;
			this.passthrough = passthrough;
		}

		/// <summary>
		/// Get the player's id
		/// </summary>
		/// <returns>
		/// Player Id
		/// </returns>
		public string playerId	{
			get; set;
		}

		/// <summary>
		/// Get the mail id of the last message received. Can be used to page through the user’s mailbox in conjunction with total.
		/// </summary>
		public string lastMailId	{
			get; set;
		}
		
		/// <summary>
		/// Get the string used to segment a mailbox in conjunction with the mailbox ids.
		/// </summary>
		public string tag {
			get; set;
		}

		/// <summary>
		/// Get true if only unread messages should be returned.
		/// </summary>
		public bool unreadOnly {
			get; set;
		}

		/// <summary>
		/// Get the user's mail Type
		/// </summary>
		public MailType mailType	{
			get; set;
		}
		
		public override string ToString()
		{
			string debugStr = "GetMailRequest: " + "\n  playerId: " + playerId + "\n  lastMailId: " + lastMailId + "\n  tag: " + tag 
				+ "\n  unreadOnly: " + unreadOnly + "\n  mailType: " + mailType + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
