/*
 * Declares the callback signatures and enums for an ad/content SDK's request lifecycle. Most
 * handlers receive the integer request id, which lets a callback be matched to the request that
 * produced it. The enums cover dismissal reasons, purchase outcomes and request kinds.
 */
namespace PlayHaven
{
	public delegate void BadgeUpdateHandler(int requestId, string badge);

	public delegate void DidDisplayContentHandler(int requestId);

	public delegate void DismissHandler(int requestId, DismissType dismissType);

	public delegate void ErrorHandler(int requestId, Error error);

	public delegate void PurchasePresentedTriggerHandler(int requestId, Purchase purchase);

	public delegate void RequestCompletedHandler(int requestId);

	public delegate void RequestRegisteredHandler(int requestId);

	public delegate void RewardTriggerHandler(int requestId, Reward reward);

	/// <summary>
	/// This is the only handler here that takes no request id, so it cannot tell which request was
	/// dismissed.
	/// </summary>
	public delegate void SimpleDismissHandler();

	public delegate void SuccessHandler(int requestId);

	public delegate void WillDisplayContentHandler(int requestId);

	public enum DismissType
	{
		Unknown,
		NoContent,
		BackButton,
		Emergency,
		Launch,
		NoThanks,
		OptIn,
		Purchase,
		Reward,
		SelfClose,
	}

	public enum PurchaseResolution
	{
		Bought,
		Cancelled,
		Error,
		Invalid,
		Owned,
		/// <summary>
		/// Unset is declared last and is not the zero value, so a default PurchaseResolution is
		/// Bought.
		/// </summary>
		Unset,
	}

	public enum RequestType
	{
		Open,
		Metadata,
		Content,
		Preload,
		CrossPromotionWidget,
	}
}
