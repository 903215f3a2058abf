/*
 * Checks player-typed text (names, song and guild names, chat) against the words of the
 * filter_text:word list, ignoring case. FilterText stars out each filtered word.
 */
using System;
using pellaNo.Manager;

public static class StarTextFilter
{
    private static SList Words()
    {
        return pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("filter_text:word"));
    }

    public static bool containsFilterText(string text)
    {
        SList words = Words();
        if (words == null || string.IsNullOrEmpty(text))
        {
            return false;
        }

        for (int i = 0; i < words.numItems; i++)
        {
            if (!string.IsNullOrEmpty(words[i]) && text.IndexOf(words[i], StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
        }
        return false;
    }

    public static string FilterText(string text)
    {
        SList words = Words();
        if (words == null || string.IsNullOrEmpty(text))
        {
            return text;
        }

        for (int i = 0; i < words.numItems; i++)
        {
            if (string.IsNullOrEmpty(words[i]))
            {
                continue;
            }
            int at = text.IndexOf(words[i], StringComparison.OrdinalIgnoreCase);
            while (at >= 0)
            {
                text = text.Substring(0, at) + new string('*', words[i].Length) + text.Substring(at + words[i].Length);
                at = text.IndexOf(words[i], at + words[i].Length, StringComparison.OrdinalIgnoreCase);
            }
        }
        return text;
    }
}
