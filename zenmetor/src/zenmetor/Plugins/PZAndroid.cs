using System.Collections.Generic;
using AnalyticsService;

/// <summary>
/// Starts the PZ service with the game's app key; the secret stays on the device.
/// </summary>
public static class PZAndroid
{
	public static void Init(string appKey, string appSecret)
	{
		Recorder.Record("PZ", "start", new Dictionary<string, object> { { "app_key", appKey } });
	}
}
