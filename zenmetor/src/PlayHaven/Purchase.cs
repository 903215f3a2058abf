/*
 * Holds purchase details. ToString prints only the product identifier, quantity and receipt; the
 * order id, price and store stay out of it.
 */
namespace PlayHaven
{
	public class Purchase
	{
		public string productIdentifier;
		public int quantity;
		public string receipt;
		public string orderId;
		public double price;
		public string store;

		public override string ToString()
		{
			return string.Concat(new object[] { "productIdentifier: ", productIdentifier, ", quantity: ", quantity, ", receipt: ", receipt });
		}
	}
}
