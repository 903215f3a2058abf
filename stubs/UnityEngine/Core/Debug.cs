// Stand-in for Unity's engine: UnityEngine.Debug - logging to the console (and to the log callback that
// Application.RegisterLogCallback registers).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }

        [ThreadStatic] static bool s_InCallback;

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            var w = type == LogType.Log ? Console.Out : Console.Error;
            w.WriteLine(type == LogType.Log || type == LogType.Exception ? text : type + ": " + text);
            if (stackTrace != null && type == LogType.Exception) w.WriteLine(stackTrace);
            if (s_InCallback) return;
            s_InCallback = true;
            try { Application.RaiseLog(text, stackTrace ?? "", type); }
            finally { s_InCallback = false; }
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }
}
