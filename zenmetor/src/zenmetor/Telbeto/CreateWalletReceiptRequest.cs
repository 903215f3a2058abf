/*
 * Request to record a wallet receipt for a currency type from a named provider, with raw receipt
 * data and a starting ReceiptState. The five-argument overload also sets passthrough.
 */
namespace zenmetor.Telbeto
{
	public class CreateWalletReceiptRequest : AbstractTelbetoMessage
	{
		public CreateWalletReceiptRequest(int currencyType, string providerType, string receiptData, ReceiptState initialState)
		{
			this.currencyType = currencyType;
			this.providerType = providerType;
			this.receiptData = receiptData;
			this.initialState = initialState;
			this.passthrough = null;
		}

		public CreateWalletReceiptRequest(int currencyType, string providerType, string receiptData, ReceiptState initialState, string passthrough)
		{
			this.currencyType = currencyType;
			this.providerType = providerType;
			this.receiptData = receiptData;
			this.initialState = initialState;
			this.passthrough = passthrough;
		}

		public int currencyType {
			  get;
			  set;
		}

		public string providerType {
			  get;
			  set;
		}

		/// <summary>
		/// Held as a plain string and printed whole by ToString.
		/// </summary>
		public string receiptData {
			  get;
			  set;
		}

		/// <summary>
		/// ToString prints this ReceiptState by member name, or as its number if no member matches.
		/// </summary>
		public ReceiptState initialState {
			  get;
			  set;
		}

		public override string ToString() {
			string s = 	"CreateWalletReceiptRequest: \n" +
						"  currencyType: " + currencyType + "\n" +
						"  providerType: " + providerType + "\n" +
						"  receiptData: " + receiptData + "\n" +
						"  initialState: " + initialState + "\n" +
						"  passthrough: " + passthrough;
			return s;
		}
	}
}
