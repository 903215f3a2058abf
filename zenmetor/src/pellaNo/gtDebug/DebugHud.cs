/*
 * Runs an in-game console panel that prepends each message, with coloured rich-text tags, to one
 * text block capped at 16000 characters, and can also append it to a file. Awake must run first:
 * it creates the stored log list and the interpreter, hooks Unity's log callback, loads the
 * command history and registers the built-in commands. Submitted text goes to
 * gtCommandInterpreter, and the command and its result are both echoed to the output. LogCallback
 * filters Unity messages against allowedErrorLevel. AddLog keeps a separate bounded history that
 * the dumplog command replays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using pellaNo.Manager;
using pellaNo;
using pellaNo.UI;

namespace pellaNo.gtDebug
{
	public class DebugHud : gtUIObject {

        /// <summary>
        /// Severity for AddLog only; AddText uses its own integer codes, where 1 is error and 2 is
        /// warning.
        /// </summary>
        public enum EMessageType
        {
            kNone = 0,
            kWarning,
            kError,
        }

        /// <summary>
        /// LogCallback also accepts 4 to 6, which behave like 1 to 3 but add the stack trace;
        /// values of 0 or below show nothing.
        /// </summary>
        private int allowedErrorLevel = 2; // 1=ERRORS/CRITICAL, 2=+WARNINGS, 3=+EVERYTHING ELSE

        protected const int kMaxStoredLogs = 200;
        /// <summary>
        /// Newest entry is at index 0. Filled only in debug builds and never trimmed past
        /// kMaxStoredLogs.
        /// </summary>
        private List<string> logs; //Holds the logs that the user can dump to the console with the command line
        
        private string build_version = string.Empty;

        /// <summary>
        /// Upper bound for the whole output text; AddText drops the oldest lines at the bottom once
        /// it is exceeded.
        /// </summary>
        private const int maxCharacters = 16000;
		
        protected gtCommandInterpreter interpreter;

        // recent commands
        private List<string> recentCommandsList = new List<string>();
        /// <summary>
        /// Index into recentCommandsList used by the up and down handlers; a value equal to Count
        /// means no history entry is shown yet.
        /// </summary>
        private int recentCommandsList_pos;

        public InputField inputField;
        public gtUIText outputText;
        public gtUIText deviceIdText, deviceLanguageText, currentLanguageText;

        public bool isActive = false;

        /// <summary>
        /// Shows the message with a red prefix and stores it; AddLog adds the same prefix again on
        /// the stored copy, so a dumped entry looks like the live one.
        /// </summary>
        public void LogError(string msg) {
        	AddText("<color=#ff0000ff><b>ERROR:</b></color> " + msg);
        	AddLog(msg, EMessageType.kError);
        }

        public void LogWarning(string msg) {
        	AddText( "<color=#ffff00ff><b>WARNING:</b></color> " + msg);
        	AddLog(msg, EMessageType.kWarning);
        }

        public void Log(string msg) {
        	AddText(msg);
        	AddLog(msg, EMessageType.kNone);
        }

        /// <summary>
        /// When the list already holds 200 entries, the oldest one at the end is removed before the
        /// new text is inserted at the front, so the count never exceeds 200.
        /// </summary>
        public void AddLog(string text, EMessageType msgType = EMessageType.kNone) {

            // Only store logs in debug builds
            if(Debug.isDebugBuild)
            {
                switch(msgType) 
                {
                    case EMessageType.kError:
                        text = "<color=#ff0000ff><b>ERROR:</b></color> " + text;
                        break;
                    case EMessageType.kWarning:
                        text = "<color=#ffff00ff><b>WARNING:</b></color> " + text;
                        break;
                }
	            if (logs.Count < 1) {
	                logs.Add(text);
	            } else {
	                if (logs.Count == kMaxStoredLogs) {
	                    logs.RemoveAt(kMaxStoredLogs-1);
	                }
	                logs.Insert(0, text);
	            }
        	}
        }

        /// <summary>
        /// Toggles rather than sets: each call flips visibility.
        /// </summary>
        public void SetActive() {
        	isActive = !isActive;
            SetVisiblity();
        }

        /// <summary>
        /// Static, so every console instance shares the streaming state set by startlogf and
        /// stoplogf.
        /// </summary>
        static bool logToFile = false;

        string logFilePath {
            get { return Application.persistentDataPath + "/console_log.txt"; } }

        /// <summary>
        /// Sets up the text fields before the interpreter check. Everything after that check runs
        /// only when no interpreter exists yet, so the console is attached, the log callback is
        /// hooked and the commands are registered once per instance.
        /// </summary>
        protected virtual void Awake() {
            logs = new List<string>(kMaxStoredLogs);

            if (deviceIdText != null) {
                deviceIdText.Start();
                deviceIdText.SetText(AJavaTools.DeviceInfo.GetAndroidID());
            }

            if (deviceLanguageText != null && gtLocalizationManager.DeviceDefaultLanguage != null) {
                deviceLanguageText.Start();
                deviceLanguageText.SetText(string.Empty);
            }

            if (currentLanguageText != null && gtLocalizationManager.CurrentLanguage != null) {
                currentLanguageText.Start();
                currentLanguageText.SetText(string.Format(string.Empty));
            }

            if (interpreter != null)
            {
                return;
            }

	        gtDebugConsole.AttachConsole(this);

            interpreter = new gtCommandInterpreter();
			
			// isActive starts false, so the panel begins hidden.
			SetVisiblity();
			
            if (outputText != null)
                outputText.Start();

            Application.RegisterLogCallback(LogCallback);

            ReadRecentCommands();

            // Prints the help banner as the first output.
            Clear();

            // -- Default command implementations
            gtCommandInterpreter.AddCommand("help", "Display all debug commands", HelpCommands);
            gtCommandInterpreter.AddCommand("clear", "Clear the console", ClearCommands);
            gtCommandInterpreter.AddCommand("dumplog", "Display the stored console log, this will clear the console log first", DumpLogCommand);
            gtCommandInterpreter.AddCommand("network", "Show network settings", ShowNetworkSettings);
            gtCommandInterpreter.AddCommand("language", "Set the current language.", ChangeLanguage);
            gtCommandInterpreter.AddCommand("defaultlang", "Set the current language to the device's default.", UseDefaultLanguage);
            gtCommandInterpreter.AddCommand("wipesave", "Wipe the game save file.", WipeSave);
            gtCommandInterpreter.AddCommand("testlogger", "Tests gtLogger output.", TestLog);
            gtCommandInterpreter.AddCommand("seterrorlevel", "1:Errors/Critical 2:+Warnings 3:+Everything Else", SetErrorLevel);
            gtCommandInterpreter.AddCommand("startlogf", "Begin streaming console output to a text file (console_log.txt)", StartLogToFile);
            gtCommandInterpreter.AddCommand("stoplogf", "Stop streaming console output to text file.", StopLogToFile);
        }

        void Start()
        {
            inputField.Select();
            inputField.ActivateInputField();
            // Without a Version text asset, build_version stays empty and the version line ends
            // with "CL:".
            TextAsset version = Resources.Load<TextAsset>("Version");
            if(version) {
                build_version = version.text;
            }
        }

        /// <summary>
        /// Refreshes the info texts every frame. With app version 1.2 and Version text 345, the
        /// second text reads "Version:1.2PCL:345".
        /// </summary>
        protected virtual void Update()
        {
            if (deviceLanguageText != null && NetworkUserProxy.Instance != null) {
                deviceLanguageText.SetText(string.Format("zenmetor id: {0}", NetworkUserProxy.Instance.ZenmetorId));
            }
            if (currentLanguageText != null && NetworkUserProxy.Instance != null) {
                string versionString = "Version:" + gtApplication.GetAppVersion() + "P";
                versionString += "CL:" + build_version;
                currentLanguageText.SetText(versionString);
            }
        }

        public void OnSubmit_Click()
        {
            OnSubmit(inputField.text);
        }

        /// <summary>
        /// Ignores input while hidden or empty. Because AddText prepends, the result appears above
        /// the echoed command. Every submitted line, including unknown commands, is saved to
        /// history.
        /// </summary>
        protected virtual void OnSubmit(string inputText)
        {
            // only submit the command if we are active...
            if(!isActive || string.IsNullOrEmpty(inputText))
            {
                return;
            }
            AddText("<b><<</b> " + inputText);
            string ret = gtCommandInterpreter.ProcessCommand(inputText);
            inputField.text = string.Empty;
			inputField.Select();
			inputField.ActivateInputField();

            AddText("<b>>></b> " + ret);

            AddRecentCommand(inputText);
        }

        /// <summary>
        /// Resets the history cursor to the end, so the next Up shows the newest command.
        /// </summary>
        protected virtual void SetVisiblity()
        {
			for( int i = 0; i < transform.childCount; ++i )
			{
				transform.GetChild( i ).gameObject.SetActive( isActive );
			}
            gameObject.SetActive(isActive);
        	if(inputField != null && isActive)
        	{
				inputField.Select();
				inputField.ActivateInputField();
        	}

            recentCommandsList_pos = recentCommandsList.Count;
        }

        // recent commands
        void ReadRecentCommands()
        {
            // A missing or unreadable history file is swallowed, and the list keeps its current
            // contents.
            string[] lines = null;
            try
            {
                string recentCommandsFile = Path.Combine(Application.persistentDataPath, "RecentDebugCommands.txt");

                lines = File.ReadAllLines(recentCommandsFile);
            }
            catch
            {

            }

            if (lines != null)
            {
                recentCommandsList = new List<string>(lines);
            }
        }
        /// <summary>
        /// Write failures are swallowed, so the history then lasts only for this session.
        /// </summary>
        void SaveRecentCommands()
        {
            try
            {
                string recentCommandsFile = Path.Combine(Application.persistentDataPath, "RecentDebugCommands.txt");

                File.WriteAllLines(recentCommandsFile, recentCommandsList.ToArray());
            }
            catch
            {

            }
        }
        /// <summary>
        /// Removes every existing copy first, so each command appears once and moves to the newest
        /// slot. With 21 entries, index 0, the oldest, is dropped, keeping at most 20.
        /// </summary>
        void AddRecentCommand(string inputText)
        {
            if (string.IsNullOrEmpty(inputText)) return;

            while (true)
            {
                int index = recentCommandsList.IndexOf(inputText);
                if (index == -1) break;

                recentCommandsList.RemoveAt(index);
            }

            recentCommandsList.Add(inputText);
            if (recentCommandsList.Count > 20) recentCommandsList.RemoveAt(0);

            recentCommandsList_pos = recentCommandsList.Count;

            SaveRecentCommands();
        }
        /// <summary>
        /// With history [a,b,c] and the cursor at 3, Up shows c, then b, then a, and further Ups
        /// stay on a. On an empty list the cursor clamps to 0 and nothing is shown.
        /// </summary>
        public void HandleRecentCommand_Up()
        {
            recentCommandsList_pos--;
            if (recentCommandsList_pos < 0) recentCommandsList_pos = 0;

            if (recentCommandsList_pos < recentCommandsList.Count)
            {
                inputField.text = recentCommandsList[recentCommandsList_pos];
                inputField.Select();
                inputField.ActivateInputField();
                // Both selection ends sit at the text end, which places the caret after the
                // recalled command without selecting it.
                inputField.selectionAnchorPosition = inputField.text.Length;
                inputField.selectionFocusPosition = inputField.text.Length;
            }
        }
        /// <summary>
        /// Clamps to the newest entry, so from c a Down keeps showing c. On an empty list the
        /// cursor becomes -1 and the guard skips the update.
        /// </summary>
        public void HandleRecentCommand_Down()
        {
            recentCommandsList_pos++;
            if (recentCommandsList_pos > recentCommandsList.Count - 1) recentCommandsList_pos = recentCommandsList.Count - 1;

            if (recentCommandsList_pos >= 0 && recentCommandsList_pos < recentCommandsList.Count)
            {
                inputField.text = recentCommandsList[recentCommandsList_pos];
                inputField.Select();
                inputField.ActivateInputField();
                inputField.selectionAnchorPosition = inputField.text.Length;
                inputField.selectionFocusPosition = inputField.text.Length;
            }
        }

        /// <summary>
        /// Returns before anything is written when outputText is unassigned, so file streaming also
        /// stops then. The file receives the string before the type prefix is added.
        /// </summary>
        private void AddText(string str, int type = -1)
        {
			if( outputText == null )
				return;

            if (logToFile)
            {
                File.AppendAllText(logFilePath, "\n" + str);
            }

            if(type == 1) {
                str = "<color=red>ERROR: </color>" + str;
            }else if(type == 2) {
                str = "<color=yellow>WARNING: </color>" + str;
            }else if(type == 3) {
                str = str;
            }
			// New text goes on top of the existing output, so the newest line is always first.
			str += "\n" + outputText.text.text;
			if (str.Length > maxCharacters) 
			{
				// For 16010 characters, the text is cut to the first 16000 characters, and then
				// back to the last newline, so no partial line is left at the bottom.
				str = str.Remove(maxCharacters);
				str = str.Remove(str.LastIndexOf('\n'));
			}
			outputText.text.text = str;
			Vector2 tempSize = outputText.rectTransform.sizeDelta;
			// Grows the rect to the text's preferred height so a scrolling parent can reach all
			// lines.
			tempSize.y = outputText.text.preferredHeight;
			outputText.rectTransform.sizeDelta = tempSize;
        }

        /// <summary>
        /// Pass false to empty the output without printing the help banner, as dumplog does.
        /// </summary>
        private void Clear(bool showHelpText = true)
        {
			if( outputText == null || outputText.text == null )
				return;
			outputText.text.text = string.Empty;
			Vector2 tempSize = outputText.rectTransform.sizeDelta;
			tempSize.y = 0;
			if( showHelpText )
				AddText("<color=#00ff00ff><b>---------" + "\n" + "Type 'help' for the list of commands" + "\n" + "---------" + "\n" + "</b></color>");
        }

        /// <summary>
        /// Command handlers take the command index and the arguments, and return the string that
        /// OnSubmit echoes.
        /// </summary>
        string HelpCommands(int commandName, string[] args)
        {
            return "<b>Help: </b> " + "\n" + "\t" + gtCommandInterpreter.ListCommands();
        }

        string ClearCommands(int commandName, string[] args)
        {
            Clear();
            return "Cleared";
        }

        /// <summary>
        /// Adds the stored logs from oldest to newest; since AddText prepends, the newest ends up
        /// at the top.
        /// </summary>
        string DumpLogCommand(int commandName, string[] args)
        {
            Clear(false);
            for(int i = logs.Count-1; i >= 0; i--) {
                AddText(logs[i]);
            }
            return "Log";
        }

        public string StartLogToFile(int commandName, string[] args)
        {
            logToFile = true;
            return "Now streaming logs to " + logFilePath;
        }

        public string StopLogToFile(int commandName, string[] args)
        {
            logToFile = false;
            return "No longer streaming logs to " + logFilePath;
        }

        string ShowNetworkSettings(int commandName, string[] args)
        {
            return "test";
        }

        /// <summary>
        /// Passes true to the manager's wipe; the returned message is echoed after the call.
        /// </summary>
        string WipeSave(int commandName, string[] args) {
            StarGameManager.Instance.WipeSave(true);
            return "Save wiped. Now restarting...";
        }

        string ChangeLanguage(int commandName, string[] args) {
            // Example: "language fr" passes "fr" with true and echoes whatever the localization
            // manager returns.
            if (args.Length < 1) {
                return "Usage \"language <language code>\"";
            }

            return gtLocalizationManager.ChangeLanguage(args[0], true);
        }

        string UseDefaultLanguage(int commandName, string[] args) {
            return gtLocalizationManager.UseDeviceDefaultLanguage();
        }

        /// <summary>
        /// Sends one message through each gtLogger overload, covering plain, tagged, formatted and
        /// error-code variants.
        /// </summary>
        string TestLog(int commandName, string[] args) {
            gtLogger.Log("TESTING - Normal log");
            gtLogger.Log("tag", "TESTING - Normal log with tag");
            gtLogger.Log("tag", "TESTING - Normal log with tag and {0}", "formatting");
            gtLogger.LogWarning("TESTING - Warning log");
            gtLogger.LogWarning("tag", "TESTING - Warning log with tag");
            gtLogger.LogWarning("tag", "TESTING - Warning log with tag and {0}", "formatting");
            gtLogger.LogError("TESTING - Error log");
            gtLogger.LogError("tag", "TESTING - Error log with tag");
            gtLogger.LogError("tag", "TESTING - Error log with tag and {0}", "formatting");
            gtLogger.LogError("tag", BlErrorCode.kUnknownError, "TESTING - Error log with tag and BlErrorCode");
            return "done";
        }

        string SetErrorLevel(int commandName, string[] args)
        {
            int level;
            // Any integer is accepted, including values outside 1 to 6; "seterrorlevel 5" sets 5
            // and echoes "5".
            if (args.Length < 1 || !int.TryParse(args[0], out level)) {
                return "Usage \"seterrorlevel <level>\"";
            }
            allowedErrorLevel = level;
            return "Error Level set to: " + args[0];
        }

        // connect to unity's log function so that we can catch all debug logs mid-game
        private void LogCallback(string message, string stackTrace, LogType type)
        {
            if(type == LogType.Log && allowedErrorLevel >= 6)
            {
                AddText(stackTrace);
                AddText(message);
            }
            if(type == LogType.Warning && allowedErrorLevel >= 5)
            {
                AddText(stackTrace);
                AddText(message, 2);
            }

            if( type == LogType.Error || type == LogType.Assert || type == LogType.Exception )
            {
                if( allowedErrorLevel >= 4 )
                {
                    AddText( stackTrace );
                    AddText( message, 1 );
                }
            }

            // Levels above 3 were fully handled above, so they skip the messages without stack
            // traces.
            if(allowedErrorLevel > 3)
            {
                return;
            }

            // For levels 1 to 3: 3 shows all types, 2 shows warnings and errors, and 1 shows
            // errors only. Assert and Exception count as errors.
            if(type == LogType.Log && allowedErrorLevel >= 3)
            {
                AddText(message);
            }
            if(type == LogType.Warning && allowedErrorLevel >= 2)
            {
                AddText(message, 2);
            }

            if(type == LogType.Error || type == LogType.Assert || type == LogType.Exception)
            {
                if(allowedErrorLevel >= 1)
                {
                    AddText(message, 1);
                }
            }
        }
    }	
}
