/// <summary>
/// Static debug flags that stay false or zero until set, plus a log method that forwards to
/// gtLogger under a fixed tag.
/// </summary>
public static class fdebug
{
	public static bool weekendEvents;
	public static int oneTimeSales;
	public static bool guilds;
	public static bool chat;
	public static bool inbox;
	public static bool save;
	public static bool network;

	public static void log(string format, params object[] args)
	{
		gtLogger.Log("fdebug", format, args);
	}
}
