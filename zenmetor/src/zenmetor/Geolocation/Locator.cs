using System.Collections.Generic;
using AnalyticsService;

namespace Zenmetor.Geolocation
{
	/// <summary>
	/// Asks the geolocation service where the device is (by its IP).
	/// </summary>
	public class Locator
	{
		private readonly string serviceUrl;

		public Locator(string serviceUrl)
		{
			this.serviceUrl = serviceUrl;
		}

		public void Start()
		{
			Recorder.Record("Geolocation", "locate", new Dictionary<string, object> { { "service", serviceUrl } });
		}
	}
}
