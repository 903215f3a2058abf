/*
 * Reply to a nickname check holding one nickName, printed above the inherited status. A null name
 * prints as an empty value.
 */
namespace zenmetor.Telbeto
{
	public class CheckNickNameResponse : AbstractTelbetoResponseMessage
	{
		public CheckNickNameResponse()
		{
		}
		
		public string nickName {
			  get;
			  set;
		}
		

		public override string ToString() 
		{
			string s = 	"CheckNickNameResponse: \n" +
						"  nickName: " + nickName + "\n" +
						"  " + StatusToString(); 
			return s;
		}
	}
}
