/*
 * The player's locale, e.g. "en-US", from the device's language and country codes
 * (StarEvergreenManager formats appointment times with it).
 */
using pellaNo.Utilities;

public static class Strings
{
	public static string Locale
	{
		get { return gtDevice.GetLanguageCode() + "-" + gtDevice.GetDeviceCountryCode(); }
	}
}
