using System;
using System.Collections.Generic;
using pellaNo.gtDebug;

[Serializable]
public class gtLogger
{
    private const string tagColor = "#608CD6FF";
    private const string logTextColor = "#CCCCCCFF";
    private const string warningTextColor = "#E8B304FF";
    private const string errorTextColor = "#FF3030FF";
    private const string successTextColor = "#30FF30FF";

    [Serializable]
    public class Tag
    {
        public string Name = "tag";
        public bool Enabled = true;

        public Tag(string name)
        {
            Name = name;
        }
    }

    public bool OutputLogs = true; //!< Master switch for log messages
    public bool OutputWarnings = true; //!< Master switch for warning messages
    public bool OutputErrors = true; //!< Master switch for error messages

    public bool EnableTagFiltering; //!< Master switch for filtering messages
    public List<Tag> CustomTags; //!< List of game specific tags
    public Tag[] FrameworkTags = new Tag[] //!< List of framework Tags
    {
        new Tag("pellaNo"),
        new Tag("analytics"),
        new Tag("collections"),
        new Tag("game"),
        new Tag("managers"),
        new Tag("objects"),
        new Tag("rendering"),
        new Tag("serialization"),
        new Tag("social"),
        new Tag("utilities"),
        new Tag("web")
    };

    private static gtLogger instance = null;

    #region // Static API //

    /// <summary>
    /// Logs the specified message
    /// </summary>
    /// <param name="message">Message to display</param>
    public static void Log(string message)
    {
        if ((!Exists()) ||
            (instance.OutputLogs && !instance.EnableTagFiltering))
        {
            LogHelper(GetLogStr(message));
        }
    }

    /// <summary>
    /// Logs the specified tag and message
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>
    /// <param name="message">Message to display</param>
    public static void Log(string tag, string message)
    {
        if ((!Exists()) ||
            (instance.OutputLogs && 
                !FilterTag(tag)))
        {
            LogHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetLogStr(message)));
        }
    }

    /// <summary>
    /// Logs the specified tag, message, and args
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>
    /// <param name="format">Format for the message to display</param>
    /// <param name="args">Arguments to fill in format string</param>
    public static void Log(string tag, string format, params object[] args)
    {
        if ((!Exists()) ||
            (instance.OutputLogs && 
                !FilterTag(tag)))
        {
            LogHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetLogStr(string.Format(format, args))));
        }
    }

    /// <summary>
    /// Logs the specified warning
    /// </summary>
    /// <param name="message">The warning message</param>    
    public static void LogWarning(string message)
    {
        if ((!Exists()) ||
            (instance.OutputWarnings && 
                !instance.EnableTagFiltering))
        {
            LogWarningHelper(GetWarningStr(message));
        }
    }

    /// <summary>
    /// Logs the specified warning
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>
    /// <param name="message">The warning message</param>
    public static void LogWarning(string tag, string message)
    {
        if ((!Exists()) ||
            (instance.OutputWarnings && 
                !FilterTag(tag)))
        {
            LogWarningHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetWarningStr(message)));
        }
    }

    /// <summary>
    /// Logs the specified warning
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>
    /// <param name="format">The format of the warning to show</param>
    /// <param name="args">Arguments to the format, var args</param>
    public static void LogWarning(string tag, string format, params object[] args)
    {
        if ((!Exists()) ||
            (instance.OutputWarnings && 
                !FilterTag(tag)))
        {
            LogWarningHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetWarningStr(string.Format(format, args))));
        }
    }

    /// <summary>
    /// Logs the specified warning error code
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>    
    /// <param name="err">Error code</param>
    /// <param name="message">The warning message</param>
    /// <returns>The passed error code so it can be propagated</returns>
    public static BlErrorCode LogWarning(string tag, BlErrorCode err, string message = "")
    {
        if ((!Exists()) ||
            instance.OutputWarnings && 
                !FilterTag(tag))
        {
            message = (message != string.Empty ? ": " + message : string.Empty);
            LogWarningHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetWarningStr(
                    string.Format("{0} occurred{1}",
                        err,
                        message))));
        }
        return err;
    }

    /// <summary>
    /// Logs the specified error
    /// </summary>
    /// <param name="message">Error message</param>
    public static void LogError(string message)
    {
        if ((!Exists()) || 
            (instance.OutputErrors && 
                !instance.EnableTagFiltering))
        {
            LogErrorHelper(GetErrorStr(message));
        }
    }

    /// <summary>
    /// Logs the specified error
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>
    /// <param name="message">Message to display with error</param>
    public static void LogError(string tag, string message)
    {
        if ((!Exists()) ||
            (instance.OutputErrors && 
                !FilterTag(tag)))
        {
            LogErrorHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetErrorStr(message)));
        }
    }

    /// <summary>
    /// Logs the specified error
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>
    /// <param name="format">Format for the error to display</param>
    /// <param name="args">Arguments to fill in format string</param>
    public static void LogError(string tag, string format, params object[] args)
    {
        if ((!Exists()) ||
            (instance.OutputErrors && 
                !FilterTag(tag)))
        {
            LogErrorHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetErrorStr(string.Format(format, args))));
        }
    }

    /// <summary>
    /// Logs the specified error code
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>    
    /// <param name="err">Error code</param>
    /// <param name="message">Message to display with error</param>
    /// <returns>The passed error code so it can be propagated</returns>
    public static BlErrorCode LogError(string tag, BlErrorCode err, string message = "")
    {
        if ((!Exists()) ||
            (instance.OutputErrors && 
                !FilterTag(tag)))
        {
            message = (message != string.Empty ? ": " + message : string.Empty);
            LogErrorHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetErrorStr(
                    string.Format("{0} occurred{1}",
                        err,
                        message))));
        }
        return err;
    }

    /// <summary>
    /// Logs the specified success
    /// </summary>
    /// <param name="message">Success message</param>
    public static void LogSuccess(string message)
    {
        if ((!Exists()) ||
            (instance.OutputLogs && 
                !instance.EnableTagFiltering))
        {
            LogHelper(GetSuccessStr(message));
        }
    }

    /// <summary>
    /// Logs the specified tag and success
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>
    /// <param name="message">Message to display with success</param>
    public static void LogSuccess(string tag, string message)
    {
        if ((!Exists()) ||
            (instance.OutputLogs && 
                !FilterTag(tag)))
        {
            LogHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetSuccessStr(message)));
        }
    }

    /// <summary>
    /// Logs the specified tag and success
    /// </summary>
    /// <param name="tag">Tag for filtering purposes</param>
    /// <param name="format">Format for the success to display</param>
    /// <param name="args">Arguments to fill in format string</param>
    public static void LogSuccess(string tag, string format, params object[] args)
    {
        if ((!Exists()) ||
            (instance.OutputLogs && 
                !FilterTag(tag)))
        {
            LogHelper(string.Format("{0} {1}",
                GetTagStr(tag),
                GetSuccessStr(string.Format(format, args))));
        }
    }

    public static void LogException(Exception exception)
    {
        LogExceptionHelper(exception);        
    }

    #endregion

    #region // Instance Management //

    /// <summary>
    /// Destroys this instance.
    /// </summary>
    /// <remarks>
    /// Calling this method before instantiating the logger will prevent the
    /// singleton from being constructed.
    /// </remarks>
    public static void Destroy()
    {
        instance = null;
    }

    /// <summary>
    /// Sets this logger instance as the singleton.
    /// </summary>
    /// <remarks>
    /// This method expects that this instance is NOT null. 
    /// If it is null, the singleton will NOT be set.
    /// </remarks>
    public void SetAsSingleton()
    {
        if (instance == null)
            instance = this;
    }

    /// <summary>
    /// Determines if the logger has been constructed or not.
    /// </summary>
    /// <returns>True if the logger is currently constructed, false otherwise</returns>
    private static bool Exists()
    {
        return instance != null;
    }

    #endregion

    /// <summary>
    /// Determines whether tag is to be used to filter the message from logging or not
    /// </summary>
    /// <param name="tag">Tag to use in filter</param>    
    /// <returns>True if tag is enable and is being used to filter, false otherwise</returns>
    private static bool FilterTag(string tag)
    {
        if (!Exists() || !instance.EnableTagFiltering)
        {
            return false;
        }

        List<Tag> tags = new List<Tag>();
        tags.AddRange(instance.FrameworkTags);
        tags.AddRange(instance.CustomTags);

        for (int i = 0; i < tags.Count; ++i)
        {
            if (tag == tags[i].Name)
            {
                return !tags[i].Enabled;
            }
        }

        return true;
    }

    private static void LogHelper(object message)
    {
        UnityEngine.Application.ExternalCall("console.log", message.ToString());
        gtDebugConsole.AddLog(message.ToString(), DebugHud.EMessageType.kNone);
    }

    private static void LogWarningHelper(object message)
    {
        UnityEngine.Application.ExternalCall("console.log", message.ToString());
        gtDebugConsole.AddLog(message.ToString(), DebugHud.EMessageType.kWarning);
    }

    private static void LogErrorHelper(object message)
    {
        UnityEngine.Application.ExternalCall("console.log", message.ToString());
        gtDebugConsole.AddLog(message.ToString(), DebugHud.EMessageType.kError);
    }

    private static void LogExceptionHelper(Exception exception)
    {
        string strException = string.Format("Exception: {0}: {1}\n{2}",
            exception.Source,
            exception.Message,
            exception.StackTrace);
        UnityEngine.Application.ExternalCall("console.log", strException.ToString());
        gtDebugConsole.AddLog(strException, DebugHud.EMessageType.kError);
    }

    private static string GetTagStr(string tag)
    {        
        return string.Format("[{0}]", tag);
    }

    private static string GetLogStr(string message)
    {
        return string.Format("{0}", message);
    }

    private static string GetWarningStr(string message)
    {        
        return string.Format("{0}", message);
    }

    private static string GetErrorStr(string message)
    {        
        return string.Format("{0}", message);
    }

    private static string GetSuccessStr(string message)
    {
        return string.Format("{0}", message);
    }
}
