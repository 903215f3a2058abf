/*
 * Holds a reward's name, quantity and receipt, all printed on one line by ToString.
 */
namespace PlayHaven
{
	public class Reward
	{
		public string receipt;
		public string name;
		public int quantity;

		public override string ToString()
		{
			return string.Concat(new object[] { "name: ", name, ", quantity: ", quantity, ", receipt: ", receipt });
		}
	}
}
