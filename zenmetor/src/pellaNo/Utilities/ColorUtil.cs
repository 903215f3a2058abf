/*
 * Converts between colours and the colour names that customizations and lists store. Named
 * colours come from the "colors" list of the variable table: column "name" holds the names and
 * column "rgb" the colour of each, in any form ConvertRGBColorStringToColor reads. A name that is
 * not in the list is read as a colour string itself, so a colour with no name becomes its RRGGBB
 * hex text and reads back as the same colour.
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.Utilities;
using UnityEngine;

public static class ColorUtil
{
	/// <summary>Reads "r,g,b[,a]" (0-1 or 0-255) or hex "RRGGBB[AA]" with or without '#'.</summary>
	public static Color ConvertRGBColorStringToColor(string rgb)
	{
		if (!string.IsNullOrEmpty(rgb) && rgb.IndexOf(',') >= 0)
			return gtHelpers.ColourFromCommasString(rgb);
		return gtConvert.ConvertStringToColor(rgb);
	}

	public static Color ConvertColorNameToColor(string colorName)
	{
		SList names, values;
		if (GetPalette(out names, out values))
		{
			int index = names.Find(colorName);
			if (index >= 0)
				return ConvertRGBColorStringToColor(values.GetItemSafe(index));
		}
		return ConvertRGBColorStringToColor(colorName);
	}

	public static string ConvertColorToColorName(Color color)
	{
		uint packed = gtHelpers.UnityColourToBlColour(color);
		SList names, values;
		if (GetPalette(out names, out values))
		{
			for (int i = 0; i < names.numItems; i++)
			{
				if (gtHelpers.UnityColourToBlColour(ConvertRGBColorStringToColor(values.GetItemSafe(i))) == packed)
					return names[i];
			}
		}
		string hex = packed.ToString("X8");
		return (packed & 0xff) == 0xff ? hex.Substring(0, 6) : hex;
	}

	static bool GetPalette(out SList names, out SList values)
	{
		names = values = null;
		if (gtVariableTable.ListManager == null)
			return false;
		names = gtVariableTable.ListManager.GetList(gtHelpers.Hash("colors:name"));
		values = gtVariableTable.ListManager.GetList(gtHelpers.Hash("colors:rgb"));
		return names != null && values != null;
	}
}
