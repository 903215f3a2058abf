using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents a mail message inside a user's mailbox.
	/// </summary>
	public class MailMessage
	{
		/// <summary>
		/// Subj string is a formatted string [senderName + SubjectSplit + allianceName + SubjectSplit + customizeSubj]
		/// [senderName]: the name of the sending player
		/// [allianceName]: like " (<color=orange>Example Co.</color>)"
		/// [customizeSubj]: like "Sending you troops for battle"
		/// Client-side usage: MailMessage.GetSenderToDisplay, MailMessage.GetAllianceToDisplay and Mailmessage.GetSubjectToDisplay
		/// </summary>
		public static readonly string[] SUBJECT_SPLIT_SEPERATOR = new[] {SUBJECT_SPLIT_SEPERATOR_STR};

		public const string SUBJECT_SPLIT_SEPERATOR_STR = ":\t:";
		
		public MailMessage(string id, PlayerInfo fromPlayerInfo, PlayerInfo toPlayerInfo, string subject, string body, bool isRead, DateTime createDate, List<string> tags)
		{
			this.id = id;
			this.fromPlayerInfo = fromPlayerInfo;
			this.toPlayerInfo = toPlayerInfo;
			this.subject = subject;
			this.body = body;
			this.isRead = isRead;
			this.createDate = createDate;
			this.tags = tags;
		}
		
		public MailMessage()
		{
		}

		/// <summary>
		/// Get the id associated with the mail.
		/// </summary>
		public string id {
			get; set;
		}

		/// <summary>
		/// Get the full player's info from whom the mail is from.
		/// </summary>
		public PlayerInfo fromPlayerInfo {
			get; set;
		}

		/// <summary>
		/// Get the full player's info to whom the mail is sent to.
		/// </summary>
		public PlayerInfo toPlayerInfo	{
			get; set;
		}

		/// <summary>
		/// Get the optional subject text.
		/// </summary>
		public string subject {
			get; set;
		}

		/// <summary>
		/// Get the body of the mail.
		/// </summary>
		public string body {
			get; set;
		}

		/// <summary>
		/// Get a flag indicating whether the mail has been read.
		/// </summary>
		public bool isRead {
			get; set;
		}

		/// <summary>
		/// Get the create date of the mail.
		/// </summary>
		public DateTime createDate {
			get; set;
		}

		/// <summary>
		/// Get the list of tags associated with the mail.
		/// </summary>
		public List<string> tags	{
			get; set;
		}

		public override string ToString()
		{
			string tagsStr = string.Empty;
			if (tags != null)
			{
				foreach (string tag in tags)
				{
					tagsStr += (tag + " ");
				}
			}
			string debugStr = "    id: " + id + "\n    fromPlayerInfo: " + '\n' + fromPlayerInfo + "\n    toPlayerInfo: " + '\n' + toPlayerInfo 
				+ "\n    subject: " + subject + "\n    body: " + body + "\n    isRead: " + isRead + "\n    createDate: " + createDate + "\n    tags: "+ tagsStr +"\n";
			return debugStr;
		}

		public string GetSubjectToDisplay()
		{
			string[] subjectSplit = subject == null ? new string[0] : subject.Split(SUBJECT_SPLIT_SEPERATOR, 3, StringSplitOptions.None);
			return subjectSplit.Length > 2 ?  (subject.Split(SUBJECT_SPLIT_SEPERATOR, 3, StringSplitOptions.None))[2].Trim(): subject;
		}
		
		public string GetAllianceToDisplay()
		{
			string[] subjectSplit = subject == null ? new string[0] : subject.Split(SUBJECT_SPLIT_SEPERATOR, 3, StringSplitOptions.None);
			return subjectSplit.Length > 1 ? (subject.Split(SUBJECT_SPLIT_SEPERATOR, 3, StringSplitOptions.None))[1].Trim() : string.Empty;
		}
		
		public string GetSenderToDisplay()
		{
			string[] subjectSplit = subject == null ? new string[0] : subject.Split(SUBJECT_SPLIT_SEPERATOR, 3, StringSplitOptions.None);
			return subjectSplit.Length > 0 ? (subject.Split(SUBJECT_SPLIT_SEPERATOR, 3, StringSplitOptions.None))[0].Trim() : fromPlayerInfo.playerId;
		}
	}
}
