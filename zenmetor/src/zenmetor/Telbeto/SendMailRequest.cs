/*
 * Carries one mail message from one player to another: subject, body, optional tags and an
 * optional expiry date. Three constructors add tags and then expiry step by step, and every one of
 * them sets passthrough to null. ToString prints the sender, recipient, subject, body, tags and
 * passthrough.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class SendMailRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Sets tags and expiryDate to null, so the request has no tags and no expiry value.
        /// </summary>
        public SendMailRequest(string fromPlayerId, string toPlayerId, string subject, string body)
		{
			this.fromPlayerId = fromPlayerId;
			this.toPlayerId = toPlayerId;
			this.subject = subject;
			this.body = body;
			this.tags = null;
			this.expiryDate = null;
			this.passthrough = null;
		}

		/// <summary>
		/// Keeps the caller's tag list by reference. The expiry stays null.
		/// </summary>
		public SendMailRequest(string fromPlayerId, string toPlayerId, string subject, string body, List<string> tags)
		{
			
			this.fromPlayerId = fromPlayerId;
			this.toPlayerId = toPlayerId;
			this.subject = subject;
			this.body = body;
			this.tags = tags;
			this.expiryDate = null;
			this.passthrough = null;
			
		}

		/// <summary>
		/// Nullable&lt;DateTime&gt; lets a caller pass null here for no expiry. A value is stored
		/// exactly as given.
		/// </summary>
		public SendMailRequest(string fromPlayerId, string toPlayerId, string subject, string body, List<string> tags, Nullable<System.DateTime> expiryDate)
		{
			
			this.fromPlayerId = fromPlayerId;
			this.toPlayerId = toPlayerId;
			this.subject = subject;
			this.body = body;
			this.tags = tags;
			this.expiryDate = expiryDate;
			this.passthrough = null;
			
		}
		
		public string fromPlayerId
		{ 
			get; 
			set; 
		}
		
		public string toPlayerId
		{ 
			get; 
			set; 
		}
		
		public string subject
		{ 
			get; 
			set; 
		}
		
		public string body
		{ 
			get; 
			set; 
		}
		
		public List<string> tags
		{ 
			get; 
			set; 
		}
		
		/// <summary>
		/// Holds null when no expiry was supplied, and otherwise a DateTime.
		/// </summary>
		public Nullable<System.DateTime> expiryDate
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string tagsString = string.Empty;
			if(this.tags != null)
			{
				foreach(string s in this.tags)
				{
					// Tags are space-joined, so ["news","gift"] prints as "news gift ". A null
					// list prints as empty.
					tagsString = tagsString + s + " ";
				}
			}
			string ret = "SendMailRequest: " + "\n" +
			"  fromPlayerId: " + fromPlayerId + "\n" +
			"  toPlayerId: " + toPlayerId + "\n" +
			"  subject: " + subject + "\n" +
			"  body: " + body + "\n" +
			"  tags: " + tagsString + "\n" +
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
