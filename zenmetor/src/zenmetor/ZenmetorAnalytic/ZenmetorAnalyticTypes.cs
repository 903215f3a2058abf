/*
 * Analytics contracts: a disposable logger that carries user, device and environment identifiers,
 * logs structured events, sets a heartbeat period and tracks revenue. A disposable factory
 * announces each instance it creates through its fabricated event, together with an exception.
 */
using System;
using System.Collections.Generic;

namespace Zenmetor.ZenmetorAnalytic
{
	public enum CurrencySinkType
	{
		HC_SINK,
		SC_SINK,
		TC_SINK,
	}

	public enum CurrencySourceType
	{
		HC_SOURCE,
		SC_SOURCE,
		TC_SOURCE,
	}

	public enum MissionResolution
	{
		MISSION_STARTED,
		MISSION_COMPLETED,
		MISSION_FAILED,
	}

	public interface IZenmetorAnalytic : IDisposable
	{
		string gameProvidedUserID { get; set; }
		string serviceProvidedUserID { get; }
		string deviceID { get; }
		string environmentName { get; }
		string gameName { get; }

		/// <summary>
		/// data defaults to null, so callers can leave out the extra payload.
		/// </summary>
		void LogEvent(string name, string st1, string st2, string st3, int level, int val, Dictionary<string, object> data = null);
		void SetHeartbeatEventPeriod(uint seconds);
		/// <summary>
		/// currencyCode defaults to null when the caller leaves it out.
		/// </summary>
		void TrackRevenue(decimal val, string currencyCode = null);
	}

	public interface IZenmetorAnalyticFactory : IDisposable
	{
		event Action<IZenmetorAnalytic, Exception> fabricated;
	}
}
