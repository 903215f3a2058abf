/*
 * Reads designer-tuned values from two parallel variable-table lists: the index of a key in the
 * key list selects its text in the value list. That text is parsed into an int, float or string,
 * with a caller-supplied fallback. DesignerVariablesSchema holds one key/value row.
 */
using UnityEngine;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo;

public class DesignVariables
{    
    /// <summary>
    /// Any failure returns defaultValue: a missing key, an empty value, unparsable text, or a T
    /// other than int, float or string.
    /// </summary>
    public static T GetValue<T>(string recordKey,  T defaultValue)
    {
        int keyIndex = gtVariableTable.ListManager.Find("designer_variables:key", recordKey);
        if(keyIndex == -1)
        {
            return defaultValue;
        }
        
        string valueString = gtVariableTable.ListManager.GetItemAtIndex("designer_variables:value", keyIndex);
        if(string.IsNullOrEmpty(valueString))
        {
            return defaultValue;
        }
        
        if (typeof(T) == typeof(int))
        {
            int intValue;
            if(!int.TryParse(valueString, out intValue))
            {
                return defaultValue;
            }
            return (T)(object)intValue;
        }
        else if (typeof(T) == typeof(float))
        {
            float floatValue;
            // Invariant culture with thousands separators allowed, so "1,500.5" parses to 1500.5
            // whatever the device locale is.
            if(!float.TryParse(valueString, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out floatValue))
            {
                return defaultValue;
            }
            return (T)(object)floatValue;
        }
        else if (typeof(T) == typeof(string))
        {
            return (T)(object)valueString;
        }
        return defaultValue;
    }

    public static int VotesReceivedRefreshTimeMinutes
    {
        get
        {
            // Fallback of 1440 minutes, one day, used when the designer value is absent or does
            // not parse.
            var minutesperday = 24 * 60;
            return GetValue<int>("VotesReceivedRefreshTimeMinutes", minutesperday);
        }
    }

    public static string GlobalLeaderboardKey
    {
        get
        {
            var result = string.Empty;
            
            return result;
        }
    }
}

public class DesignerVariablesSchema
{
    public string key;
    public string value;
}
