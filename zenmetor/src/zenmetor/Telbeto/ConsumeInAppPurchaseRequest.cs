/*
 * Request to consume an in-app purchase identified by a receipt string. The two overloads differ
 * only in whether passthrough is given.
 */
namespace zenmetor.Telbeto
{
	public class ConsumeInAppPurchaseRequest : AbstractTelbetoMessage
	{
		public ConsumeInAppPurchaseRequest(string receipt)
		{
			this.receipt = receipt;
			passthrough = null;
		}

		public ConsumeInAppPurchaseRequest(string receipt, string passthrough)
		{
			this.receipt = receipt;
			this.passthrough = passthrough;
		}

		public string receipt {
			  get;
			  set;
		}

		public override string ToString() 
		{
			string s = "ConsumeInAppPurchaseRequest: \n" +
						"  receipt: " + receipt + "\n" +
						"  passthrough: " + passthrough;
			return s;
		}
	}
}
