using System;

namespace Zenmetor.ZenmetorAnalytic
{
	/// <summary>
	/// A factory for development builds that makes no analytics client: fabricated is never raised.
	/// </summary>
	public class DummyZenmetorAnalyticFactory : IZenmetorAnalyticFactory
	{
		public DummyZenmetorAnalyticFactory(string token, string environmentName, string userId)
		{
		}

		public event Action<IZenmetorAnalytic, Exception> fabricated;

		public void Dispose()
		{
		}
	}
}
