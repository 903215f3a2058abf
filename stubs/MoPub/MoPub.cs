/*
 * Stand-in for the MoPub ads SDK, with the one member the game calls. The ad service is not
 * rebuilt: Init starts nothing, and no ad is ever served.
 */
public static class MoPub
{
	public static void Init()
	{
	}
}
