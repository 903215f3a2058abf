namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// DeleteMail API call
	/// </summary>
	public class DeleteMailResponse : AbstractTelbetoResponseMessage
	{
		public DeleteMailResponse()
		{
		}
		
		/// <summary>
		/// The player’s id.
		/// </summary>
		public string playerId {
			get; set;
		}
		
		/// <summary>
		/// The mailbox type
		/// </summary>
		public MailType mailType {
			get;
			set;
		}
		
		public override string ToString()
		{
			string debugStr = "DeleteMailResponse: " + "\n playerId: " + playerId + "\n mailUser: " + mailType + "\n  " + StatusToString();
			return debugStr;
		}
	}
}
