/*
 * Stand-in for the Crittercism crash-reporting SDK (CrittercismAndroid, CrittercismIOS,
 * CrittercismConfig), with the members the game calls. The reporting service is not rebuilt: the
 * calls are recorded here, in memory, and nothing is sent. No earlier session crashed.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Settings handed to Init.
/// </summary>
public class CrittercismConfig
{
}

public static class CrittercismAndroid
{
	static string appId;
	static CrittercismConfig config;
	static string username;
	static bool logUnhandledExceptionAsCrash;
	static readonly List<string> breadcrumbs = new List<string>();
	internal static readonly List<Exception> handledExceptions = new List<Exception>();
	static readonly Dictionary<string, string> metadata = new Dictionary<string, string>();
	/// <summary>Transaction name to its state: "begun", "ended", "failed" or "cancelled".</summary>
	static readonly Dictionary<string, string> transactions = new Dictionary<string, string>();

	public static void Init(string appId, CrittercismConfig config = null)
	{
		CrittercismAndroid.appId = appId;
		CrittercismAndroid.config = config;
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
		handledExceptions.Add(e);
	}

	public static void LeaveBreadcrumb(string breadcrumb)
	{
		breadcrumbs.Add(breadcrumb);
	}

	public static void SetUsername(string username)
	{
		CrittercismAndroid.username = username;
	}

	public static void SetMetadata(string[] keys, string[] values)
	{
		for (int i = 0; i < keys.Length; i++)
			metadata[keys[i]] = values[i];
	}

	public static void SetValue(string value, string key)
	{
		metadata[key] = value;
	}

	public static void BeginTransaction(string name)
	{
		transactions[name] = "begun";
	}

	public static void EndTransaction(string name)
	{
		transactions[name] = "ended";
	}

	public static void FailTransaction(string name)
	{
		transactions[name] = "failed";
	}

	public static void CancelTransaction(string name)
	{
		transactions[name] = "cancelled";
	}
}

public static class CrittercismIOS
{
	public static void LogHandledException(Exception e)
	{
		CrittercismAndroid.handledExceptions.Add(e);
	}
}
