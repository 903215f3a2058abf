/*
 * Applies quest-driven changes to the shared integer variable table and dispatches named quest
 * events to registered callbacks. VariableChange sets, adds to or raises a variable addressed by
 * its lowercased, hashed name. SetVarChange and CheckRequirements parse semicolon-separated
 * strings of name=value assignments or comparisons. RegisterQuestEvent stores one callback per
 * event key in a static dictionary, and QuestEvent runs the callback matching the event's type.
 * DebugQuestEvent builds an event from command parameters and sends it through QuestEvent.
 */
using UnityEngine;
using System.Collections.Generic;

using pellaNo.Manager;

public class StarQuestEventHandler 
{
    /// <summary>
    /// Static and shared by all callers; the first callback registered for a key is kept and later
    /// ones for that key are ignored.
    /// </summary>
    private static Dictionary<string, QuestEventCallback> EventHandler = new Dictionary<string, QuestEventCallback>();

    public static void VariableChange(QuestVarChangeData varChanged)
    {
        switch(varChanged.changeType)
        {
            case VarChangeType.Set:
                // Names are lowercased before hashing, so case in quest data doesn't matter here;
                // SetVarChange and CheckRequirements pass names through as written.
                pellaNo.gtVariableTable.SetValue(gtHelpers.Hash(varChanged.variableName.ToLower()), varChanged.variableValue);
                break;
            case VarChangeType.Change:
                int var = pellaNo.gtVariableTable.GetValue(gtHelpers.Hash(varChanged.variableName.ToLower()));
                // Change adds the value, so a negative value lowers the variable: 5 with -2 gives
                // 3.
                pellaNo.gtVariableTable.SetValue(gtHelpers.Hash(varChanged.variableName.ToLower()), (var + varChanged.variableValue));
                break;
            case VarChangeType.SetIfGreater:
                int varGreat = pellaNo.gtVariableTable.GetValue(gtHelpers.Hash(varChanged.variableName.ToLower()));
                // SetIfGreater only ever raises: a current 3 with value 5 becomes 5, while a
                // current 7 stays 7.
                if (varGreat < varChanged.variableValue)
                {
                    pellaNo.gtVariableTable.SetValue(gtHelpers.Hash(varChanged.variableName.ToLower()), varChanged.variableValue);
                }
                break;
        }
    }

    public static void SetVarChange(string varString)
    {
        // For "gold=10;rep=x;;level=2", gold becomes 10 and level becomes 2. Empty entries are
        // dropped, rep is skipped because x isn't an integer, and any pair that doesn't split into
        // exactly two parts is skipped.
        string[] pairs = varString.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < pairs.Length; ++i)
        {
            string[] kvp = pairs[i].Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries);
            int value = 0;
            if (kvp.Length == 2 && int.TryParse(kvp[1], out value))
                pellaNo.gtVariableTable.SetValue(kvp[0], value);
        }
    }

    public static bool CheckRequirements(string questReqs)
    {
        // Every requirement must pass: the first failing one returns false, and an empty string
        // returns true.
        string[] reqs = questReqs.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < reqs.Length; ++i)
        {
            // Two-character operators are tested before >, < and = because "a<=3" also contains
            // "<" and "="; with a at 3, "a<=3" passes.
            if (reqs[i].Contains("<="))
            {
                string variable = reqs[i].Split(new string[] { "<=" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                int val = 0;
                // A non-numeric right side fails the whole check instead of being skipped.
                if (int.TryParse(reqs[i].Split(new string[] { "<=" }, System.StringSplitOptions.RemoveEmptyEntries)[1], out val))
                {
                    if (pellaNo.gtVariableTable.GetValue(variable) <= val) continue;
                    else return false;
                }
                else return false;
            }
            else if (reqs[i].Contains(">="))
            {
                string variable = reqs[i].Split(new string[] { ">=" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                int val = 0;
                if (int.TryParse(reqs[i].Split(new string[] { ">=" }, System.StringSplitOptions.RemoveEmptyEntries)[1], out val))
                {
                    if (pellaNo.gtVariableTable.GetValue(variable) >= val) continue;
                    else return false;
                }
                else return false;
            }
            else if (reqs[i].Contains("=="))
            {
                string variable = reqs[i].Split(new string[] { "==" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                int val = 0;
                if (int.TryParse(reqs[i].Split(new string[] { "==" }, System.StringSplitOptions.RemoveEmptyEntries)[1], out val))
                {
                    if (pellaNo.gtVariableTable.GetValue(variable) == val) continue;
                    else return false;
                }
                else return false;
            }
            else if (reqs[i].Contains(">"))
            {
                string variable = reqs[i].Split(new string[] { ">" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                int val = 0;
                if (int.TryParse(reqs[i].Split(new string[] { ">" }, System.StringSplitOptions.RemoveEmptyEntries)[1], out val))
                {
                    if (pellaNo.gtVariableTable.GetValue(variable) > val) continue;
                    else return false;
                }
                else return false;
            }
            else if (reqs[i].Contains("<"))
            {
                string variable = reqs[i].Split(new string[] { "<" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                int val = 0;
                if (int.TryParse(reqs[i].Split(new string[] { "<" }, System.StringSplitOptions.RemoveEmptyEntries)[1], out val))
                {
                    if (pellaNo.gtVariableTable.GetValue(variable) < val) continue;
                    else return false;
                }
                else return false;
            }
            else if (reqs[i].Contains("="))
            {
                string variable = reqs[i].Split(new string[] { "=" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                int val = 0;
                if (int.TryParse(reqs[i].Split(new string[] { "=" }, System.StringSplitOptions.RemoveEmptyEntries)[1], out val))
                {
                    if (pellaNo.gtVariableTable.GetValue(variable) == val) continue;
                    else return false;
                }
                else return false;
            }
        }

        // Entries containing no operator fall through every branch and don't affect the result.
        return true;
    }


    public static void RegisterQuestEvent(string EventKey, QuestEventCallback eventCallback)
    {
        if (EventHandler.ContainsKey(EventKey) == true)
        {
            //We have already registered this event... no need to do it again...
            return;
        }
        EventHandler.Add(EventKey, eventCallback);
    }

    public static void QuestEvent(QuestEventData eventData)
    {
        // Events with no registered callback are dropped without any effect.
        if (EventHandler.ContainsKey(eventData.eventType) == true)
        {
            EventHandler[eventData.eventType](eventData);
            return;
        }
        return;
    }

    public delegate void QuestEventCallback(QuestEventData eventData);

    public static string DebugQuestEvent(int commandHash, string[] parameters)
    {
        // parameters[0] is the event type and the rest become the event's data, so ["evt","a","b"]
        // sends evt with [a, b].
        if (parameters == null || parameters.Length < 1)
        {
            return "Command Failed: Must specify quest event string as first param";
        }
        List<string> eventData = new List<string>(parameters.Length - 1);
        for (int x = 1; x < parameters.Length; ++x)
        {
            eventData.Add(parameters[x]);
        }

        QuestEventData testEvent = new QuestEventData(parameters[0], eventData);
        QuestEvent(testEvent);

        return "command success";

    }
}
