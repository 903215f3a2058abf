/*
 * Enums for authentication outcome, calendar event consumption and transition stages, and catalog
 * sort keys, each in ascending or descending order.
 */
namespace zenmetor.Telbeto
{
	public enum AuthenticationState
	{
		AUTHENTICATING,
		ALREADY_AUTHENTICATED,
		ERROR,
	}

	public enum CalendarEventState
	{
		ACTIVE,
		CONSUMING,
		CONSUMED,
	}

	public enum CalendarEventTransitionState
	{
		NOT_STARTED,
		STARTED,
		ENDED,
	}

	public enum CatalogSort
	{
		NAME_ASC,
		NAME_DESC,
		PRICE_ASC,
		PRICE_DESC,
		CURRENCY_ASC,
		CURRENCY_DESC,
		CUSTOM_ASC,
		CUSTOM_DESC,
	}
}
