namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// MarkMailAsRead API call
	/// </summary>
	public class MarkMailAsReadResponse : AbstractTelbetoResponseMessage
	{
		public MarkMailAsReadResponse()
		{
		}

		/// <summary>
		/// The player’s id.
		/// </summary>
		public string playerId {
			get; set;
		}

		public override string ToString()
		{
			string debugStr = "MarkMailAsReadResponse: " + "\n  playerId: " + playerId + "\n  " + StatusToString();
			return debugStr;
		}
	}
}
