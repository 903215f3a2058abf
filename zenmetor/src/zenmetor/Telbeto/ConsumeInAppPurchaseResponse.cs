/*
 * Reply to consuming an in-app purchase. It reports whether it was consumed, when, the product id
 * and player info, with the inherited status last.
 */
using System;

namespace zenmetor.Telbeto
{
	public class ConsumeInAppPurchaseResponse : AbstractTelbetoResponseMessage
	{
		public ConsumeInAppPurchaseResponse()
		{
		}
		
		public bool consumed {
			  get;
			  set;
		}
		
		public DateTime whenConsumed {
			  get;
			  set;
		}
		
		public PlayerInfo playerInfo {
			  get;
			  set;
		}
		
		public string productId {
			  get;
			  set;
		}
		
		public override string ToString() {
			// consumed prints as True or False, and whenConsumed shows DateTime.MinValue when
			// unset.
			string s = "ConsumeInAppPurchaseResponse: \n" +
						"  consumed: " + consumed + "\n" +
						"  whenConsumed: " + whenConsumed + "\n" +
						"  playerInfo: " + "\n" + playerInfo + "\n" +
						"  productId: " + productId + "\n" +
						"  " + StatusToString();
			return s;
		}
	}
}
