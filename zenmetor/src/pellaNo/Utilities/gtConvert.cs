/*
 * Converts text values into typed data: hex colour strings into Unity colours, and entries of a
 * parsed JSON dictionary into a requested type. Colour parsing logs and falls back instead of
 * throwing, and uses the private Hex helper for each digit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace pellaNo.Utilities
{
    public class gtConvert
    {
        /// <summary>
        /// Converts a string which in the format RRGGBB or RRGGBBAA to a Unity Color.
        /// If string is invalid, returns a white color
        /// </summary>
        public static Color ConvertStringToColor(string strColor)
        {
            if (!string.IsNullOrEmpty(strColor) && strColor[0] == '#')
            {
                strColor = strColor.Remove(0, 1);
            }

            // After an optional leading # is removed, only 6 or 8 digits are accepted; anything
            // else logs and gives opaque white.
            if (string.IsNullOrEmpty(strColor) || (strColor.Length != 6 && strColor.Length != 8))
            {
                gtLogger.LogError("game", "The string color {0} is an invalid format", strColor);
                return Color.white;
            }

            // find the sub-hex values of the string colors
            char[] argbHexVal = strColor.ToCharArray(0, 6);
            // Six-digit input gets alpha ff, which is fully opaque. Example: #FF8000 gives r 1, g
            // 128/255 ≈ 0.502, b 0 and a 1.
            char[] alphaHexVal = new char[2] { 'f','f' };
            if( strColor.Length == 8 )
            {
                alphaHexVal = strColor.ToCharArray(6, 2);
            }

            // convert them and return them
            Color colorResult = new Color();
            colorResult.r = ((Hex(argbHexVal[0]) << 4) | Hex(argbHexVal[1])) / 255.0f;
            colorResult.g = ((Hex(argbHexVal[2]) << 4) | Hex(argbHexVal[3])) / 255.0f;
            colorResult.b = ((Hex(argbHexVal[4]) << 4) | Hex(argbHexVal[5])) / 255.0f;
            colorResult.a = ((Hex(alphaHexVal[0]) << 4) | Hex(alphaHexVal[1])) / 255.0f;
            return colorResult;
        }

        /// <summary>
        /// Convert a char from Hexadecimal to Decimal.
        /// </summary>
        private static char Hex(char hexVal)
        {
            // Returns the digit's value 0-15 as a char, so callers can shift and combine two
            // digits into one byte value.
            if (hexVal >= '0' && hexVal <= '9') return (char) (hexVal - '0');
            if (hexVal >= 'a' && hexVal <= 'f') return (char) ((hexVal - 'a') + 10);
            if (hexVal >= 'A' && hexVal <= 'F') return (char) ((hexVal - 'A') + 10);

            // An invalid digit is logged and read as 15, so parsing still yields a colour.
            gtLogger.LogError("game", "Invalid Hex character: {0}", hexVal);
            return (char)15;
        }


        /// <summary>
        /// Converts a value type of T, with optional defaultVal parameter.
        /// If defaultVal is not present, the function will return the default of T if the key doesn't exist.
        /// </summary>
        public static T ConvertJsonValue<T>(Dictionary<string, object> parsedJson, string key, [Optional] T defaultVal)
        {
            // When defaultVal is omitted, [Optional] makes it default(T), such as 0 for int or
            // null for string.
            if (!parsedJson.ContainsKey(key))
            {
                return defaultVal;
            }

            if (typeof(T) == typeof(int))
            {
                // Unboxing to int only works on a boxed int, so a number the parser stored as
                // another numeric type goes through Convert.ToInt32 instead. Other types are cast
                // directly and throw InvalidCastException on a mismatch.
                return (T)(object)Convert.ToInt32(parsedJson[key]);
            }

            return (T)parsedJson[key];
        }
    }
}
