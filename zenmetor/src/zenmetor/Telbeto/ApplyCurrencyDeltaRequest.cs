/*
 * Request carrying a currency type and an int delta. The two constructors differ only in whether
 * the inherited passthrough is supplied or left null.
 */
namespace zenmetor.Telbeto
{
	public class ApplyCurrencyDeltaRequest : AbstractTelbetoMessage
	{
		public ApplyCurrencyDeltaRequest(int currencyType, int delta)
		{
			this.currencyType = currencyType;
			this.delta = delta;
			passthrough = null;
		}

		public ApplyCurrencyDeltaRequest(int currencyType, int delta, string passthrough)
		{
			this.currencyType = currencyType;
			this.delta = delta;
			this.passthrough = passthrough;
		}

		public int currencyType {
			  get;
			  set;
		}

		/// <summary>
		/// An int, so negative amounts are representable. ToString prints it as is, e.g. -50.
		/// </summary>
		public int delta {
			  get;
			  set;
		}

		public override string ToString()
		{

			string s = 
			       		"ApplyCurrencyDeltaRequest: \n" +
			       		"  currencyType: " + currencyType + "\n" +
			       		"  delta: " + delta + "\n" +
			       		"  passthrough: " + passthrough;
			return s;
		}
	}
}
