/*
 * Interstitial ad contracts: requesting a prefetch and showing an ad each return a handle, and
 * each reports completion through a callback that receives that handle.
 */
using System;

namespace Zenmetor.MoPub
{
	public interface IMoPub
	{
		IMoPubInterstitialPrefetch RequestInterstitialAd(string adUnitId, string keywords, Action<IMoPubInterstitialPrefetch> onFinish);
	}

	public interface IMoPubInterstitial
	{
		IMoPubInterstitialShow Show(Action<IMoPubInterstitialShow> onFinish);
	}

	public interface IMoPubInterstitialPrefetch
	{
	}

	public interface IMoPubInterstitialShow
	{
	}
}
