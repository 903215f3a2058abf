/*
 * A video-ad provider's Init returns an implementation that is activated, checked for availability
 * and shown, and that reports start, finish and reward amounts through events.
 */
using System;

namespace Zenmetor.VideoAds
{
	public interface IProvider
	{
		Zenmetor.VideoAds.Providers.IProviderImpl Init();
	}
}

namespace Zenmetor.VideoAds.Providers
{
	public interface IProviderImpl
	{
		event Action onStarted;
		event Action onFinished;
		event Action<uint> onReward;

		bool isAvailable { get; }
		string debugInfo { get; }

		void Activate();
		void Deactivate();
		void Show();
		uint GetExpectedReward();
	}
}
