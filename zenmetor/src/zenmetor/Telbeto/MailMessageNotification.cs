namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// MailMessageNotification
	/// </summary>
	public class MailMessageNotification : AbstractTelbetoMessage
	{
		public MailMessageNotification(MailMessage message)
        {
			this.message = message;
			this.passthrough = null;
		}

		public MailMessageNotification(MailMessage message, string passthrough)
        {
			this.message = message;
			this.passthrough = passthrough;
		}

		public MailMessageNotification()
        {
        }
		
		/// <summary>
		/// Get the mail message.
		/// </summary>
		public MailMessage message	{
			get; set;
		}
		
		public override string ToString()
		{
			string debugStr = "MailMessageNotification: " + "\n  message: " + "\n" + message + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
