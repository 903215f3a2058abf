/*
 * Event codes grouped by subsystem. Each enum starts at its own base value, so no two enums in
 * this file share an integer value. The event handler's callback methods take a plain Enum, so a
 * member of any of these types can be used to register or raise an event.
 */
namespace pellaNo
{
	public enum ETweenEvent_Type
	{
		Progress	= 100,
		Complete,
		EarlyTermination
	}


	public enum ETimerEvent_Type
	{
		Default = 200,
					Persistent
	}

	public enum ESerializationEvent_Type
	{
		VersionConflict = 300,
		DataDestroyed
	}

	public enum ETouchEvent_Type
	{
		/// <summary>
		/// Down is fixed at 400 and each later member counts up by one, so SwipeDown is 409;
		/// inserting a member shifts every value after it.
		/// </summary>
		Down	=	400,
		Up,
		Off,
		Move,
		Pinch,
		Click,
		SwipeLeft,
		SwipeRight,
		SwipeUp,
		SwipeDown
	}

	public enum ESpriteEvent_Type
	{
		TouchDown = 500,
		TouchUp,
		TouchMove,
		TouchMoveOff,
		TouchOver,
		TouchOff
	}

	public enum EAudioEvent_Type
	{
		AudioComplete = 600
	}

	public enum ELocalizationEvent_Type
	{
		LanguageChanged = 700
	}

	public enum ESceneTransition_Type
	{
		PreFadeOut = 800,
		PreSceneChange,
		PostSceneChange,
		FadeInComplete,
		NotOwned
	}

	public enum EDecorationState_Type
	{
		NotOwned = 900,
					  Owned,
					  Cancel
	}

	public enum EProjectComplete_Type
	{
		ProjectComplete = 1000,
	}

	public enum ENetwork_Type
	{
		/// <summary>
		/// 850 lies between the scene-transition range (800 to 804) and the decoration range (900
		/// to 902), so it doesn't overlap either of them.
		/// </summary>
		SyncReady = 850
	}

	public enum EObjectSelection_Type
	{
		Selected = 1100,
		Deselected
	}

	public enum EIAPResponse_Type
	{
		ReceiptReceived = 1200
	}

	public enum EObjectEvent_Type
	{
		/// <summary>
		/// Starts at 0, which is below every other base value in this file.
		/// </summary>
		LoadComplete = 0,
		Destroyed,
		Deleted,
		NoParent
	}
}
