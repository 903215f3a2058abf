using System;
using System.Collections.Generic;
using AnalyticsService;

namespace Zenmetor.ZenmetorAnalytic
{
	/// <summary>
	/// A factory for development builds (a stand-in for the analytics SDK's): its client is made at once, so each
	/// handler of fabricated is handed it as it subscribes.
	/// </summary>
	public class DummyZenmetorAnalyticFactory : IZenmetorAnalyticFactory
	{
		private readonly DummyZenmetorAnalytic analytic;

		public DummyZenmetorAnalyticFactory(string token, string environmentName, string userId)
		{
			analytic = new DummyZenmetorAnalytic { environmentName = environmentName, gameProvidedUserID = userId };
		}

		public event Action<IZenmetorAnalytic, Exception> fabricated
		{
			add { value(analytic, null); }
			remove { }
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// The development client: it sends each event to the analytics stand-in.
	/// </summary>
	public class DummyZenmetorAnalytic : IZenmetorAnalytic
	{
		public string gameProvidedUserID { get; set; }
		public string serviceProvidedUserID { get { return Recorder.DeviceId; } }
		public string deviceID { get { return Recorder.DeviceId; } }
		public string environmentName { get; set; }
		public string gameName { get { return string.Empty; } }

		public void LogEvent(string name, string st1, string st2, string st3, int level, int val, Dictionary<string, object> data = null)
		{
			var fields = data != null ? new Dictionary<string, object>(data) : new Dictionary<string, object>();
			fields["st1"] = st1;
			fields["st2"] = st2;
			fields["st3"] = st3;
			fields["l"] = level;
			fields["v"] = val;
			Recorder.Record("ZenmetorAnalytics", name, fields);
		}

		public void SetHeartbeatEventPeriod(uint seconds)
		{
		}

		public void TrackRevenue(decimal val, string currencyCode = null)
		{
		}

		public void Dispose()
		{
		}
	}
}
