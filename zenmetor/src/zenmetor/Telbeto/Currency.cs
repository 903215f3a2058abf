/*
 * Pairs an int currency type with a long amount. ToString indents both fields four spaces so they
 * nest under a parent's label.
 */
namespace zenmetor.Telbeto
{
	public class Currency
	{
		public Currency(int type, long value)
		{
			this.type = type;
			this.value = value;
		}

		public Currency()
		{
		}

		public int type {
			  get;
			  set;
		}

		public long value {
			  get;
			  set;
		}

		public override string ToString()
		{

			string s = 	"    type: " + type + "\n" +
						"    value: " + value;
			
			return s;
		}
		
	}
}
