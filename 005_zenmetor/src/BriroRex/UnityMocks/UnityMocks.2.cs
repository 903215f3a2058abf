namespace BriroRex.UnityMocks
{
	public delegate float MathfPowDelegate(float f, float p);

	public delegate void PlayerPrefsDeleteKeyDelegate(string key);

	public delegate string PlayerPrefsGetStringDelegate(string key);

	public delegate string PlayerPrefsGetStringWithDefaultDelegate(string key, string defaultValue);

	public delegate bool PlayerPrefsHasKeyDelegate(string key);

	public delegate void PlayerPrefsSaveDelegate();

	public delegate void PlayerPrefsSetStringDelegate(string key, string value);

	public delegate string WWWEscapeUrlDelegate(string s);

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
