/*
 * Stand-in for the Facebook Unity SDK (FB, FBResult and the Facebook delegates), with the members
 * the game calls. Sign-in is a service that is not rebuilt: nobody is ever logged in, so FB has
 * no user id and no access token.
 */
public static class FB
{
	public static bool IsLoggedIn { get { return false; } }
	public static string UserId { get { return ""; } }
	public static string AccessToken { get { return ""; } }
}

/// <summary>
/// The answer to a Facebook request: its text, or the error that stopped it.
/// </summary>
public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
}

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isGameShown);
	public delegate void FacebookDelegate(FBResult result);
}
