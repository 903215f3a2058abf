using System.Collections.Generic;
using AnalyticsService;

namespace Zenmetor.Plugins.AStats
{
	public class KontagentProperties
	{
		public int DeviceTier { get; set; }
		public bool DeviceTierFallback { get; set; }
	}

	/// <summary>
	/// A Kontagent event's fields, set one by one: v (value), l (level), st1-st3 (subtypes) and data.
	/// </summary>
	public class KontagentEvent
	{
		public readonly Dictionary<string, object> Fields = new Dictionary<string, object>();

		public KontagentEvent V(int? value) { return Set("v", value); }
		public KontagentEvent L(int? level) { return Set("l", level); }
		public KontagentEvent St1(string st1) { return Set("st1", st1); }
		public KontagentEvent St2(string st2) { return Set("st2", st2); }
		public KontagentEvent St3(string st3) { return Set("st3", st3); }

		public KontagentEvent AddData(IDictionary<string, string> data)
		{
			if (data != null)
			{
				foreach (KeyValuePair<string, string> pair in data)
					Fields[pair.Key] = pair.Value;
			}
			return this;
		}

		private KontagentEvent Set(string name, object value)
		{
			if (value != null)
				Fields[name] = value;
			return this;
		}
	}

	/// <summary>
	/// The Kontagent analytics service: events, currency flows and purchases.
	/// </summary>
	public static class Kontagent
	{
		public static bool Initialized { get; private set; }

		public static void Init(KontagentProperties properties)
		{
			Initialized = true;
			Recorder.Record("Kontagent", "init", Fields(null, "tier", properties.DeviceTier, "tier_fallback", properties.DeviceTierFallback));
		}

		public static string GetDeviceId()
		{
			return Recorder.DeviceId;
		}

		public static void LogEvent(string name, KontagentEvent kontagentEvent)
		{
			Recorder.Record("Kontagent", name, kontagentEvent.Fields);
		}

		public static void LogInAppPurchaseInUsd(decimal price, string sku, string missionId, string missionType, string missionTier,
			int? hcBalance, int? scBalance, int? secondsInGame, IDictionary<string, object> userData)
		{
			Recorder.Record("Kontagent", "purchase", Fields(userData, "usd", price, "sku", sku, "mission_id", missionId, "mission_type", missionType,
				"mission_tier", missionTier, "hc_balance", hcBalance, "sc_balance", scBalance, "seconds_in_game", secondsInGame));
		}

		public static void LogCurrencySink(int cost, string currencyName, string item, string itemCategory, string missionId, string missionType,
			string missionTier, int? hcBalance, int? scBalance, int? secondsInGame, IDictionary<string, object> userData)
		{
			Recorder.Record("Kontagent", "currency_sink", Fields(userData, "amount", cost, "currency", currencyName, "item", item, "item_category", itemCategory,
				"mission_id", missionId, "mission_type", missionType, "mission_tier", missionTier, "hc_balance", hcBalance, "sc_balance", scBalance,
				"seconds_in_game", secondsInGame));
		}

		public static void LogCurrencySource(int amount, string currencyName, string source, string sourceType, string missionId, string missionType,
			string missionTier, int? hcBalance, int? scBalance, int? secondsInGame, IDictionary<string, object> userData)
		{
			Recorder.Record("Kontagent", "currency_source", Fields(userData, "amount", amount, "currency", currencyName, "source", source, "source_type", sourceType,
				"mission_id", missionId, "mission_type", missionType, "mission_tier", missionTier, "hc_balance", hcBalance, "sc_balance", scBalance,
				"seconds_in_game", secondsInGame));
		}

		// The user data, then each name and value that is set.
		private static IDictionary<string, object> Fields(IDictionary<string, object> userData, params object[] namesAndValues)
		{
			var fields = userData != null ? new Dictionary<string, object>(userData) : new Dictionary<string, object>();
			for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
			{
				if (namesAndValues[i + 1] != null)
					fields[(string)namesAndValues[i]] = namesAndValues[i + 1];
			}
			return fields;
		}
	}

	/// <summary>
	/// The Adjust attribution service: its events (by token) and revenue.
	/// </summary>
	public static class Adjust
	{
		public static void Init()
		{
		}

		public static void LogEvent(string eventToken)
		{
			Recorder.Record("Adjust", eventToken, null);
		}

		public static void TrackRevenueInUsd(decimal price)
		{
			Recorder.Record("Adjust", "revenue", new Dictionary<string, object> { { "usd", price } });
		}
	}
}
