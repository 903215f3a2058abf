using System.Collections.Generic;
using AnalyticsService;

/// <summary>
/// Starts the Adjust attribution service with the game's app token.
/// </summary>
public static class ZenmetorAdjust
{
	public static void Init(string appToken)
	{
		Recorder.Record("Adjust", "start", new Dictionary<string, object> { { "app_token", appToken } });
	}
}
