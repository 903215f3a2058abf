using System;

namespace pellaNo.gtDebug
{
	/// <summary>
	/// A class that helps to display debug data on a console prefab.
	/// </summary>
	public static class gtDebugConsole
	{
		static DebugHud debugConsole = null;

		public static void AttachConsole(DebugHud console)
		{
			if (UnityEngine.Debug.isDebugBuild)
				debugConsole = console;
		}

		public static void Display()
		{
			if (debugConsole != null)
				debugConsole.SetActive();
		}

		/// <summary>
		/// Add a command
		/// </summary>
		public static void AddCommand(string commandName, gtCommandInterpreter.DebugCommandCallback callback)
		{
			if (UnityEngine.Debug.isDebugBuild == false)
			{
				return;
			}

			gtCommandInterpreter.AddCommand(commandName, String.Empty, callback);
		}

		/// <summary>
		/// Add a command
		/// </summary>
		public static void AddCommand(string commandName, string description, gtCommandInterpreter.DebugCommandCallback callback)
		{
			if (UnityEngine.Debug.isDebugBuild == false)
			{
				return;
			}

			gtCommandInterpreter.AddCommand(commandName, description, callback);
		}

		/// <summary>
		/// Render a message to the console
		/// </summary>
		public static void Log(string format, params object[] param)
		{
			if (debugConsole != null)
			{
				debugConsole.Log(String.Format(format, param));
			}
		}

		/// <summary>
		/// Render an error message to the console
		/// </summary>
		public static void LogError(string format, params object[] param)
		{
			if (debugConsole != null)
			{
				debugConsole.LogError(String.Format(format, param));
			}
		}

		/// <summary>
		/// Render a warning message to the console
		/// </summary>
		public static void LogWarning(string format, params object[] param)
		{
			if (debugConsole != null)
			{
				debugConsole.LogWarning(String.Format(format, param));
			}
		}

		/// <summary>
		/// Add text to be rendered to the console
		/// </summary>
		public static void AddLog(string text, DebugHud.EMessageType msgType = DebugHud.EMessageType.kNone)
		{
			if (debugConsole != null)
			{
				debugConsole.AddLog(text, msgType);
			}
		}
	}
}
