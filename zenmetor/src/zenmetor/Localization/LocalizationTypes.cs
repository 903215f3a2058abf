/*
 * Localization contracts: a listener that is told the new locale, a provider of named streams, and
 * the kinds of resource source.
 */
using System.IO;

namespace Zenmetor.Localization
{
	public interface ILocaleListener
	{
		void HandleLocaleChanged(string locale);
	}

	public interface IStreamGetter
	{
		Stream GetStream(string name);
	}
}

namespace Zenmetor.Localization.Config
{
	public enum ResourceSource
	{
		None,
		Resources,
		AssetBundle,
		StreamingAssets,
		AssetBundles,
	}
}
