/*
 * Reply carrying player info and a Currency value. ToString puts each on its own line after its
 * label, where Currency's four-space indent nests its fields under the label.
 */
namespace zenmetor.Telbeto
{
	public class ApplyCurrencyDeltaResponse : AbstractTelbetoResponseMessage
	{
		public ApplyCurrencyDeltaResponse()
		{
		}
		
		public PlayerInfo playerInfo {
			  get;
			  set;
		}
		
		public Currency currency {
			  get;
			  set;
		}
		


		public override string ToString() 
		{
			string s = "ApplyCurrencyDeltaResponse: \n" +
						"  playerInfo: " + "\n" + playerInfo + "\n" +
						"  currency: " + "\n" + currency + "\n" +
						"  " + StatusToString(); 
			return s;
		}
	}
}
