/// <summary>
/// Groups small enums for colour selection, goal panel states, ad location-awareness levels,
/// third-party account types and sound trigger events.
/// </summary>
public enum EColorSelect
{
	OnColorSelect,
}

public enum GoalUIState
{
	Closed,
	Open,
	Closing,
	Opening,
}

public enum MoPubLocationAwareness
{
	TRUNCATED,
	DISABLED,
	NORMAL,
}

public enum ThirdPartyType
{
	NONE,
	GOOGLE,
	APPLE,
	FACEBOOK,
}

public enum sfxTriggerEvent
{
	OnConvoStart,
	OnConvoOpen,
	OnConvoNext,
	OnConvoClose,
	OnPhoneRing,
	OnAddContact,
	OnBuildingTransition,
	OnCurrencyCollect,
	OnInspirationFull,
	OnTaskBubble,
	OnTaskBubbleComplete,
	OnProjectComplete,
	OnProjectCompleteFX,
	OnClickCollect,
	OnQuestComplete,
	OnGoalComplete,
	OnLevelUp,
	OnTweet,
	OnGenreWheel,
	OnHuntPeck,
	OnSFXQuestEvent,
	OnDialogPopup,
	OnClickStoreUI,
	OnUseConsumable,
	OnButton,
	OnDailySpin,
	/// <summary>
	/// Count comes after every trigger, so its value equals the number of triggers before it, which
	/// is 26.
	/// </summary>
	Count,
}
