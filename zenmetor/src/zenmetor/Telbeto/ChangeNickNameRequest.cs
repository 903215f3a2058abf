/*
 * Request to rename a player from currentName to proposedName. The optional passthrough value is
 * stored in the base class and echoed by ToString.
 */
namespace zenmetor.Telbeto
{
	public class ChangeNickNameRequest : AbstractTelbetoMessage
	{
		public ChangeNickNameRequest(string currentName, string proposedName)
		{
			this.currentName = currentName;
			this.proposedName = proposedName;
			// The two-argument overload sets passthrough to null explicitly, so ToString prints an
			// empty passthrough.
			passthrough = null;
		}

		public ChangeNickNameRequest(string currentName, string proposedName, string passthrough)
		{
			this.currentName = currentName;
			this.proposedName = proposedName;
			this.passthrough = passthrough;
		}

		public string currentName {
			  get;
			  set;
		}

		public string proposedName {
			  get;
			  set;
		}


		public override string ToString() 
		{
			string s = 	"ChangeNickNameRequest: \n" +
						"  currentName: " + currentName + "\n" +
						"  proposedName: " + proposedName + "\n" +
						"  passthrough: " + passthrough;
			return s;
		}
	}
}
