/*
 * Forwards each call unchanged to the static CrittercismAndroid class and keeps no state of its
 * own, so any ordering or validation comes from that class. The only logic added here is that the
 * single-argument Init also turns on logging unhandled exceptions as crashes, and that beginning
 * and ending a transaction return early when running in the editor.
 */
using UnityEngine;
using System;

/// <summary>
/// Crittercism interface
/// 
/// Refer to the crittercism Android docs: http://www.crittercism.com/developers/android-sdk#exceptions
/// </summary>
public static class ZenmetorCrittercism {
	/// <summary>
	/// Install crittercism handlers using the appID provided.
	/// 
	/// This should only be called once, at app start. 
	/// </summary>
	/// <param name="CrittercismAppID">app ID for your Crittercism account.</param>
	public static void Init(string CrittercismAppID) {
		CrittercismAndroid.Init(CrittercismAppID);
		// Routed through this class's own setter, so callers of this overload get unhandled
		// exceptions reported as crashes without a separate call.
		SetLogUnhandledExceptionAsCrash (true);
	}

	public static void Init(string CrittercismAppID, CrittercismConfig config) {
		// This overload does not call SetLogUnhandledExceptionAsCrash, so unlike the
		// single-argument Init it leaves that setting untouched here.
		CrittercismAndroid.Init(CrittercismAppID, config);
	}
	
	/// <summary> 
	/// Returns true if the app exited due to a crash during the previous session
	/// </summary>
	/// @note this function should only be called once per session.
	public static bool DidCrashOnLastLoad() {
		// The result comes straight from CrittercismAndroid each time; this class does not cache
		// it.
		return CrittercismAndroid.DidCrashOnLastLoad();
	}

	/// <summary>
	///Set this to true to treat unhandled exceptions as crashes, false otherwise
	/// </summary>
	public static void SetLogUnhandledExceptionAsCrash(bool value) {
		CrittercismAndroid.SetLogUnhandledExceptionAsCrash(value);
	}

	/// <summary>
	/// Get whether to treat unhandled exceptions as crashes
	/// </summary>
	public static bool GetLogUnhandledExceptionAsCrash() {
		return CrittercismAndroid.GetLogUnhandledExceptionAsCrash();
	}

	/// <summary>
	/// Logs a handled exception, eg- an exception handled by app code.
	/// </summary>
	/// <param name="e">The exception to be logged</param>
	public static void LogHandledException(Exception e) {
		// The exception object is handed over as is; nothing here wraps it or adds a breadcrumb
		// first.
		CrittercismAndroid.LogHandledException(e);
	}

	/// <summary>
	/// Leave a message for debugging on the next handled or unhandled crash.
	/// </summary>
	/// <param name="breadcrumb">The message to attach to the next crash report. Use breadcrumbs in your code to create a trail of what was happening prior to the crash.</param>
	public static void LeaveBreadcrumb(string breadcrumb) {
		CrittercismAndroid.LeaveBreadcrumb(breadcrumb);
	}
	
	/// <summary>
	/// Set a username for the current user.
	///	This will be included in Crittercism reporting on the backend.
	/// </summary>
	/// <param name="username">Custom username.</param>
	public static void SetUsername(string username) {
		CrittercismAndroid.SetUsername(username);
	}

	/// <summary>
	/// Sets the app Metadata with key-value pairs</summary>
	/// <param name="keys">An array of metadata keys</param>
	/// <param name="values">An array of metadata values. The number of elements in keys must be the same as in values.</param>
	public static void SetMetadata(string[] keys, string[] values) {
		// Keys and values travel as two parallel arrays and are forwarded as given; nothing here
		// checks that their lengths match.
		CrittercismAndroid.SetMetadata(keys, values);
	}

	public static void SetValue(string val, string key) {
		// The value comes first and the key second, the reverse of the usual key-value order, and
		// both are forwarded in that same order.
		CrittercismAndroid.SetValue(val, key);
	}

	/// <summary>
	/// Begins a transaction timer for transaction name.
	/// Recommended to use when trying to time how long a task takes.
	/// </summary>
	/// @note Transaction names must be unique.
	/// <param name="transactionName">Name of transaction. E.g, "MyTransaction"</param>
	public static void BeginTransaction(string transactionName) {
		// In the editor the method returns before reaching CrittercismAndroid, so no timer is
		// started there.
		if (Application.isEditor) {
			return;
		}
		CrittercismAndroid.BeginTransaction(transactionName);
	}

	/// <summary>
	/// Ends a transaction timer using transaction name.
	/// <remarks>Must call BeginTransaction first.</remarks>
	/// </summary>
	/// <param name="transactionName">Name of transaction. E.g, "MyTransaction"</param>
	public static void EndTransaction(string transactionName) {
		// Same editor check as BeginTransaction, so in the editor beginning and ending are both
		// skipped as a matched pair.
		if (Application.isEditor) {
			return;
		}
		CrittercismAndroid.EndTransaction(transactionName);
	}

	/// <summary>
	/// Fails a transaction timer using transaction name. Call when error occurs.
	/// <remarks>Call BeginTransaction first.</remarks>
	/// </summary>
	/// <param name="transactionName">Name of transaction. E.g, "MyTransaction"</param>
	public static void FailTransaction(string transactionName) {
		// Unlike BeginTransaction and EndTransaction, this has no editor check and is forwarded in
		// every environment.
		CrittercismAndroid.FailTransaction(transactionName);
	}

	/// <summary>
	/// Cancels a transaction timer using transaction name.
	/// <remarks>Deletes current timer. Must call BeginTransaction first.</remarks>
	/// </summary>
	/// <param name="transactionName">Name of transaction. E.g, "MyTransaction"</param>
	public static void CancelTransaction(string transactionName) {
		// Also forwarded without an editor check, in every environment.
		CrittercismAndroid.CancelTransaction(transactionName);
	}
}
