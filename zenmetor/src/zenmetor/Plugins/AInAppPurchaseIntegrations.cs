using System.Collections.Generic;
using AdNetworks;
using AnalyticsService;
using Zenmetor.Plugins.AInAppPurchase;

/// <summary>
/// Logs the purchases the player asks for with the game's analytics.
/// </summary>
public class AInAppPurchaseZenmetorAnalyticsIntegration
{
	public static AInAppPurchaseZenmetorAnalyticsIntegration Integrate()
	{
		return new AInAppPurchaseZenmetorAnalyticsIntegration();
	}

	public void HandleLogPurchaseRequested(string sku)
	{
		Recorder.Record("ZenmetorAnalytics", "purchase_requested", new Dictionary<string, object> { { "sku", sku } });
	}
}

/// <summary>
/// Reports each purchase the store grants to PlayHaven.
/// </summary>
public static class PlayhavenAInAppPurchaseIntegration
{
	public static void Integrate()
	{
		AInAppPurchase.ReceiptReceived += (sender, e) => {
			if (e.ResponseOrigin == ResponseOrigin.Purchased)
				AdNetwork.ReportPurchase("playhaven", e.Sku);
		};
	}
}
