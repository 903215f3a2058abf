/*
 * Declares callback signatures for an offer and rewarded-ad SDK, covering brand engagement,
 * interstitials, virtual currency responses and native exceptions. It also declares enums for the
 * log level and for user targeting attributes: connection, education, ethnicity, gender, marital
 * status and orientation.
 */
namespace SponsorPay
{
	public delegate void BrandEngageRequestErrorReceivedHandler(string message);

	public delegate void BrandEngageRequestResponseReceivedHandler(bool offersAvailable);

	public delegate void BrandEngageResultHandler(string message);

	public delegate void DeltaOfCoinsResponseReceivedHandler(double deltaOfCoins, string transactionId);

	/// <summary>
	/// Has the same name as PlayHaven.ErrorHandler, so code that imports both namespaces must
	/// qualify the name.
	/// </summary>
	public delegate void ErrorHandler(RequestError error);

	public delegate void InterstitialRequestErrorReceivedHandler(string message);

	public delegate void InterstitialRequestResponseReceivedHandler(bool offersAvailable);

	public delegate void InterstitialStatusCloseHandler(string closeReason);

	public delegate void InterstitialStatusErrorHandler(string message);

	public delegate void NativeExceptionHandler(string message);

	public delegate void OfferWallResultHandler(string message);

	public delegate void SuccessfulCurrencyResponseReceivedHandler(SuccessfulCurrencyResponse response);

	/// <summary>
	/// Values rise with severity, from Verbose at 0 to Fatal at 5, and Off is 6, the highest. A
	/// numeric threshold set to Off therefore passes no level.
	/// </summary>
	public enum SPLogLevel
	{
		Verbose,
		Debug,
		Info,
		Warn,
		Error,
		Fatal,
		Off,
	}

	public enum SPUserConnection
	{
		wifi,
		three_g,
	}

	public enum SPUserEducation
	{
		other,
		none,
		high_school,
		in_college,
		some_college,
		associates,
		bachelors,
		masters,
		doctorate,
	}

	public enum SPUserEthnicity
	{
		asian,
		black,
		hispanic,
		indian,
		middle_eastern,
		native_american,
		pacific_islander,
		white,
		other,
	}

	public enum SPUserGender
	{
		male,
		female,
		other,
	}

	public enum SPUserMaritalStatus
	{
		single,
		relationship,
		married,
		divorced,
		engaged,
	}

	public enum SPUserSexualOrientation
	{
		straight,
		bisexual,
		gay,
		unknown,
	}
}
