/*
 * Shorthands the game calls on names and numbers: a name's hash, its text in the variable table,
 * placeholder fill-in, and number formatting.
 */
using pellaNo;
using UnityEngine.UI;

public static class gtExtensions
{
	public static int Hash(this string name)
	{
		return gtHelpers.Hash(name);
	}

	public static string GetString(this string key)
	{
		return gtVariableTable.GetString(key);
	}

	public static string GetStringWithFailedLoc(this string key)
	{
		return gtVariableTable.GetStringWithFailedLoc(key);
	}

	public static void SetString(this string key, string value)
	{
		gtVariableTable.SetString(key, value);
	}

	public static string FillInString(this string src)
	{
		return gtVariableTable.FillInString(src);
	}

	public static string FormatNumber(this int number)
	{
		return StarUtilities.FormatNumber(number);
	}

	public static string FormatNumber(this long number)
	{
		return StarUtilities.FormatNumber(number);
	}

	public static void SetText(this Text text, string str)
	{
		Safe.SetText(text, str);
	}
}
