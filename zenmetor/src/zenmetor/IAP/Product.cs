namespace Zenmetor.IAP
{
	public interface IIAPProduct
	{
	}

	/// <summary>
	/// A product as the store validated it.
	/// </summary>
	public class Product : IIAPProduct
	{
		public string productIdentifier;
		public string title;
		public string description;
		public decimal price;
		public string priceAsString;
		public string currencyCode;
	}
}
