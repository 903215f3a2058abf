/*
 * The small loggers some game files call, each handing its messages to gtLogger under a tag. A
 * message with no arguments is written as given, so braces in it are kept.
 */
using System;

public static class LogManager
{
	public class Channel
	{
		readonly string tag;

		public Channel(string tag)
		{
			this.tag = tag;
		}

		public void Log(string format, params object[] args)
		{
			gtLogger.Log(tag, Format(format, args));
		}
	}

	public static readonly Channel General = new Channel("General");

	public static void fLog(string tag, string format, params object[] args)
	{
		gtLogger.Log(tag, Format(format, args));
	}

	internal static string Format(string format, object[] args)
	{
		return (args == null || args.Length == 0) ? format : string.Format(format, args);
	}
}

public static class gtLog
{
	public static void Error(string message)
	{
		gtLogger.LogError(message);
	}

	public static void LogErrorFormat(string tag, string format, params object[] args)
	{
		gtLogger.LogError(tag, LogManager.Format(format, args));
	}

	/// <summary>Logs the message as an error with the stack of the caller.</summary>
	public static void StackLog(string tag, string message)
	{
		gtLogger.LogError(tag, message + "\n" + Environment.StackTrace);
	}
}

public static class ghLogger
{
	public static void LogError(string message)
	{
		gtLogger.LogError(message);
	}
}

public static class Log
{
	public static void Error(string message)
	{
		gtLogger.LogError(message);
	}
}
