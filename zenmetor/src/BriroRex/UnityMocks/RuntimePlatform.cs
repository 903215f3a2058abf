/*
 * Names a fixed set of runtime platforms as one enumeration type.
 */
namespace BriroRex.UnityMocks
{
	/// <summary>
	/// With no explicit values, members number from zero in listed order, so reordering changes
	/// them.
	/// </summary>
	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		OSXWebPlayer,
		OSXDashboardPlayer,
		WindowsWebPlayer,
		WiiPlayer,
		WindowsEditor,
		IPhonePlayer,
		XBOX360,
		PS3,
		Android,
		NaCl,
		FlashPlayer,
		WP8Player,
	}
}
