/*
 * Stand-in for the two SponsorPay SDK classes that 005's SponsorPay/SponsorPayTypes.cs names in
 * its delegates. The ad service is not rebuilt, so neither is ever handed to the game.
 */
namespace SponsorPay
{
	/// <summary>
	/// What ErrorHandler receives when a SponsorPay request fails.
	/// </summary>
	public class RequestError
	{
	}

	/// <summary>
	/// What SuccessfulCurrencyResponseReceivedHandler receives for earned virtual currency.
	/// </summary>
	public class SuccessfulCurrencyResponse
	{
	}
}
