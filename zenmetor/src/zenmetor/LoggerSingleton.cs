/*
 * Base of the packages' own loggers: each subclass is one logger that names itself with
 * SetLoggerName in its constructor.
 */
namespace Zenmetor
{
	public class LoggerSingleton<T> where T : LoggerSingleton<T>
	{
		string loggerName = typeof(T).Name;

		protected void SetLoggerName(string name)
		{
			loggerName = name;
		}
	}
}
