/*
 * Stand-in for the Crittercism crash-reporting SDK (CrittercismAndroid, CrittercismIOS,
 * CrittercismConfig), with the members the game calls. The reporting service is not rebuilt: the
 * calls do nothing and nothing is sent. No earlier session crashed.
 */
using System;

/// <summary>
/// Settings handed to Init.
/// </summary>
public class CrittercismConfig
{
}

public static class CrittercismAndroid
{
	static bool logUnhandledExceptionAsCrash;

	public static void Init(string appId, CrittercismConfig config = null)
	{
	}

	public static bool DidCrashOnLastLoad()
	{
		return false;
	}

	public static void SetLogUnhandledExceptionAsCrash(bool value)
	{
		logUnhandledExceptionAsCrash = value;
	}

	public static bool GetLogUnhandledExceptionAsCrash()
	{
		return logUnhandledExceptionAsCrash;
	}

	public static void LogHandledException(Exception e)
	{
	}

	public static void LeaveBreadcrumb(string breadcrumb)
	{
	}

	public static void SetUsername(string username)
	{
	}

	public static void SetMetadata(string[] keys, string[] values)
	{
	}

	public static void SetValue(string value, string key)
	{
	}

	public static void BeginTransaction(string name)
	{
	}

	public static void EndTransaction(string name)
	{
	}

	public static void FailTransaction(string name)
	{
	}

	public static void CancelTransaction(string name)
	{
	}
}

public static class CrittercismIOS
{
	public static void LogHandledException(Exception e)
	{
	}
}
