/// <summary>
/// String keys, named as PlayerPrefs keys, for the player id and the linked account ids.
/// </summary>
public static class StarUserConstants
{
	public const string PLAYERPREFS_USER_ID = "playerId";
	public const string PLAYERPREFS_FB_ID = "fbId";
	public const string PLAYERPREFS_GC_ID = "gcId";
	public const string PLAYERPREFS_GP_ID = "gpId";
	public const string PLAYERPREFS_ZENMETOR_ID = "zenmetorId";
}
