/*
 * Reply to deleting all attributes, carrying player info. ToString prints it on its own line
 * before the inherited status.
 */
namespace zenmetor.Telbeto
{
	public class DeleteAllAttributesResponse : AbstractTelbetoResponseMessage
	{
		public DeleteAllAttributesResponse()
		{
		}
		
		public PlayerInfo playerInfo {
			  get;
			  set;
		}
		


		public override string ToString() 
		{
			string s = "DeleteAllAttributesResponse: \n" +
						"  playerInfo: " + "\n" + playerInfo + "\n" +
						"  " + StatusToString(); 
			return s;
		}
	}
}
