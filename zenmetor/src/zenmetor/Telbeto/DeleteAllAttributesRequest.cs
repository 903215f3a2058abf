/*
 * Request naming a player by playerId to delete all attributes. The two overloads differ only in
 * passthrough.
 */
namespace zenmetor.Telbeto
{
	public class DeleteAllAttributesRequest : AbstractTelbetoMessage
	{
		public DeleteAllAttributesRequest(string playerId)
		{
			this.playerId = playerId;
			// Null here makes ToString print an empty passthrough.
			passthrough = null;
		}

		public DeleteAllAttributesRequest(string playerId, string passthrough)
		{
			this.playerId = playerId;
			this.passthrough = passthrough;
		}

		public string playerId {
			  get;
			  set;
		}

		public override string ToString() 
		{
			string s = "DeleteAllAttributesRequest: \n" +
						"  playerId: " + playerId + "\n" +
						"  passthrough: " + passthrough;
			return s;
		}
	}
}
