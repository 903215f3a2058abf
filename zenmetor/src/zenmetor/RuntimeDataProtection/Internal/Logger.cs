/*
 * Gives the protection package its own singleton logger under a fixed name.
 */
namespace Zenmetor.RuntimeDataProtection.Internal
{
	internal sealed class Logger : LoggerSingleton<Logger>
	{
		public Logger()
		{
			SetLoggerName("Package.RuntimeDataProtection");
		}
	}
}
