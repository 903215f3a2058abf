/*
 * Reply to creating a wallet receipt. It returns a receipt id together with currency type,
 * provider, initial state and player info, followed by the inherited status.
 */
namespace zenmetor.Telbeto
{
	public class CreateWalletReceiptResponse : AbstractTelbetoResponseMessage
	{
		public CreateWalletReceiptResponse()
		{
		}
		
		public PlayerInfo playerInfo {
			  get;
			  set;
		}
		
		/// <summary>
		/// An int and an enum both default to zero, so an incomplete reply prints 0 here and
		/// ReceiptState's zero value for initialState.
		/// </summary>
		public int currencyType {
			  get;
			  set;
		}
		
		public string providerType {
			  get;
			  set;
		}
		
		public string receiptId {
			  get;
			  set;
		}
		
		public ReceiptState initialState {
			  get;
			  set;
		}
		
		public override string ToString() {
			
			string s = 	"CreateWalletReceiptResponse: \n" +
			       		"  playerInfo: " + "\n" + playerInfo  + "\n" +
			       		"  currencyType: " + currencyType + "\n" +
			       		"  providerType: " + providerType + "\n" +
			       		"  receiptId: " + receiptId + "\n" +
			       		"  initialState: " + initialState + "\n" +
			       		"  " + StatusToString();
			return s;
			
		}
		
	}
}
