/*
 * The framework's grab-bag of helpers: name hashing, the game clock, random numbers, device
 * checks and colour packing.
 * Hash is FNV-1a over the name's characters, so a name gives the same id on every run and device
 * (save sections, variables, lists and A/B groups are keyed by it); null and "" give 0. Every name
 * hashed is remembered so UnHash can give it back, and a second name landing on a taken id is
 * logged as an error.
 * The clock is UTC. Once the server's time has been set, it is shifted by the server's offset
 * unless the "serverTime" preference (the UseLocalTime debug command) is 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using pellaNo;
using pellaNo.Utilities;
using UnityEngine;

public static class gtHelpers
{
	public enum IpVersion
	{
		IPV4,
		IPv6
	}

	public static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	public const uint daySeconds = gtConst.kSecondsInDay;

	/// <summary>Set by the game when it pauses; epoch when it is not paused.</summary>
	public static DateTime pauseTime = epoch;

	static readonly Dictionary<int, string> hashedNames = new Dictionary<int, string>();
	static System.Random random = new System.Random();
	static bool serverTimeHasBeenSet = false;
	static long serverOffsetMilliseconds = 0;

	#region Hashing

	public static int Hash(string name)
	{
		if (string.IsNullOrEmpty(name))
			return 0;

		uint hash = 2166136261;
		for (int i = 0; i < name.Length; i++)
		{
			hash ^= name[i];
			hash *= 16777619;
		}
		int result = unchecked((int)hash);

		lock (hashedNames)
		{
			string known;
			if (!hashedNames.TryGetValue(result, out known))
				hashedNames.Add(result, name);
			else if (known != name)
				gtLogger.LogError("utilities", "Hash collision: \"{0}\" and \"{1}\" both hash to {2}", known, name, result);
		}
		return result;
	}

	/// <summary>The name that was hashed to this id, or the id as text if no such name was hashed.</summary>
	public static string UnHash(int hash)
	{
		lock (hashedNames)
		{
			string name;
			if (hashedNames.TryGetValue(hash, out name))
				return name;
		}
		return hash == 0 ? string.Empty : hash.ToString();
	}

	/// <summary>Packs up to four characters into an int, first character in the lowest byte.</summary>
	public static int FourCC(char a, char b, char c, char d)
	{
		return (byte)a | ((byte)b << 8) | ((byte)c << 16) | ((byte)d << 24);
	}

	public static int FourCC(string code)
	{
		code = code ?? string.Empty;
		return FourCC(code.Length > 0 ? code[0] : '\0', code.Length > 1 ? code[1] : '\0',
			code.Length > 2 ? code[2] : '\0', code.Length > 3 ? code[3] : '\0');
	}

	public static bool GetBitState(int flags, int mask)
	{
		return (flags & mask) != 0;
	}

	#endregion

	#region Time

	public static bool ServerTimeHasBeenSet
	{
		get { return serverTimeHasBeenSet; }
	}

	/// <summary>Takes the server's time in milliseconds since 1970 and keeps its offset from the device clock.</summary>
	public static void SetServerTime(long serverTimeMilliseconds)
	{
		serverOffsetMilliseconds = serverTimeMilliseconds - (long)(DateTime.UtcNow - epoch).TotalMilliseconds;
		serverTimeHasBeenSet = true;
	}

	public static DateTime GetCurrentTimeDateTime()
	{
		DateTime now = DateTime.UtcNow;
		if (serverTimeHasBeenSet && PlayerPrefs.GetInt("serverTime", 1) != 0)
			now = now.AddMilliseconds(serverOffsetMilliseconds);
		return now;
	}

	public static uint GetCurrentTimeSeconds()
	{
		return (uint)(GetCurrentTimeDateTime() - epoch).TotalSeconds;
	}

	public static long GetCurrentTimeMilliSeconds()
	{
		return (long)(GetCurrentTimeDateTime() - epoch).TotalMilliseconds;
	}

	/// <summary>Milliseconds since 1970 by the game clock, or by the device's own clock when useServerTime is false.</summary>
	public static double MillisecondsSince1970(bool useServerTime)
	{
		return ((useServerTime ? GetCurrentTimeDateTime() : DateTime.UtcNow) - epoch).TotalMilliseconds;
	}

	public static DateTime FromUnixTime(long milliseconds)
	{
		return epoch.AddMilliseconds(milliseconds);
	}

	public static uint GetTimeDifference_Seconds(DateTime from, DateTime to)
	{
		return (uint)Math.Abs((to - from).TotalSeconds);
	}

	/// <summary>True when the date (read as UTC, invariant format) has passed; false when it can't be read.</summary>
	public static bool IsPastStringDate(string date)
	{
		DateTime parsed;
		if (string.IsNullOrEmpty(date))
			return false;
		if (!DateTime.TryParse(date, CultureInfo.InvariantCulture,
			DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out parsed))
		{
			gtLogger.LogWarning("utilities", "Can't read the date \"{0}\"", date);
			return false;
		}
		return parsed <= GetCurrentTimeDateTime();
	}

	#endregion

	#region Random

	public static void Random_Seed()
	{
		random = new System.Random(unchecked((int)DateTime.UtcNow.Ticks));
	}

	/// <summary>A random int from min to max, both included.</summary>
	public static int Random_NextInt(int min, int max)
	{
		if (max <= min)
			return min;
		return random.Next(min, max + 1);
	}

	/// <summary>Shuffles the first count items of the list in place.</summary>
	public static void Random_ShuffleList<T>(IList<T> list, int count)
	{
		count = Math.Min(count, list.Count);
		for (int i = count - 1; i > 0; i--)
		{
			int j = random.Next(i + 1);
			T tmp = list[i];
			list[i] = list[j];
			list[j] = tmp;
		}
	}

	#endregion

	#region Device

	public static bool GetIs2xDevice()
	{
		return Mathf.Min(Screen.width, Screen.height) >= 640;
	}

	public static bool GetIsLowEndDevice()
	{
		return SystemInfo.systemMemorySize < 1024;
	}

	public static bool isDeviceConnected()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public static int GetCurrentIpVersion()
	{
		return (int)(Socket.OSSupportsIPv4 ? IpVersion.IPV4 : IpVersion.IPv6);
	}

	/// <summary>This device's A/B test group, 0 or 1, from its device id.</summary>
	public static int GetABGroup()
	{
		return (Hash(gtDevice.DeviceGUID) & 0x7fffffff) % 2;
	}

	public static bool isFTUEComplete()
	{
		return gtVariableTable.GetValue("ftue3_done") == 1;
	}

	public static string PathCombine(string path1, string path2)
	{
		return Path.Combine(path1, path2).Replace('\\', '/');
	}

	#endregion

	#region Colour and rectangles

	/// <summary>"r,g,b" or "r,g,b,a", in 0-1 or, when any part is above 1, in 0-255.</summary>
	public static Color ColourFromCommasString(string rgba)
	{
		string[] parts = rgba.Split(',');
		float[] c = { 1f, 1f, 1f, 1f };
		bool bytes = false;
		for (int i = 0; i < parts.Length && i < 4; i++)
		{
			float.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out c[i]);
			bytes |= c[i] > 1f;
		}
		if (bytes)
		{
			for (int i = 0; i < parts.Length && i < 4; i++)
				c[i] /= 255f;
		}
		return new Color(c[0], c[1], c[2], c[3]);
	}

	/// <summary>A colour packed as 0xRRGGBBAA.</summary>
	public static Color blColourToUnityColour(uint rgba)
	{
		return new Color(((rgba >> 24) & 0xff) / 255f, ((rgba >> 16) & 0xff) / 255f,
			((rgba >> 8) & 0xff) / 255f, (rgba & 0xff) / 255f);
	}

	public static uint UnityColourToBlColour(Color colour)
	{
		return (ToByte(colour.r) << 24) | (ToByte(colour.g) << 16) | (ToByte(colour.b) << 8) | ToByte(colour.a);
	}

	static uint ToByte(float value)
	{
		return (uint)Mathf.RoundToInt(Mathf.Clamp01(value) * 255f);
	}

	public static Rect RectCopy(Rect destination, Rect source)
	{
		destination.x = source.x;
		destination.y = source.y;
		destination.width = source.width;
		destination.height = source.height;
		return destination;
	}

	/// <summary>Draws the rectangle's outline with the current Gizmos colour.</summary>
	public static void DrawDebugRectangle(Rect rect)
	{
		Vector3 a = new Vector3(rect.xMin, rect.yMin, 0f);
		Vector3 b = new Vector3(rect.xMax, rect.yMin, 0f);
		Vector3 c = new Vector3(rect.xMax, rect.yMax, 0f);
		Vector3 d = new Vector3(rect.xMin, rect.yMax, 0f);
		Gizmos.DrawLine(a, b);
		Gizmos.DrawLine(b, c);
		Gizmos.DrawLine(c, d);
		Gizmos.DrawLine(d, a);
	}

	#endregion
}
