/*
 * Times named code sections in real elapsed seconds and sums the results per name. StartProfile
 * records a start entry keyed by the hash of the name. StopProfile turns that entry into elapsed
 * seconds, adds them to a shared static total through AddToCumulative, and removes the entry.
 * ClearCumulativeTimes resets the totals. Each start must be paired with a stop for the same name,
 * and all state is static and shared by every caller.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo.Collections;

public class StarProfileManager : MonoBehaviour 
{
	private static Dictionary<string, float> CumulativeTimes = new Dictionary<string, float>();
    /// <summary>
    /// Open profiles, keyed by the hash of the name; an entry exists only between StartProfile and
    /// StopProfile for that name.
    /// </summary>
    private static gtHashTable<ProfileInfo> startTimes = new gtHashTable<ProfileInfo>();

    public class ProfileInfo
    {
        public float startTime;
        public string message;
        public string name;

        public ProfileInfo(string newName, string newMessage)
        {
            startTime = Time.realtimeSinceStartup;
            message = newMessage;
            name = newName;
        }
    }

    public static void StartProfile(string name, string message)
    {
        // A second start before a stop is rejected, so the first start time stays in effect.
        if(startTimes.ContainsKey((uint)gtHelpers.Hash(name)))
        {
            gtLog.Error("Already Profiling this " + name);
            return;
        }
        startTimes[gtHelpers.Hash(name)] = new ProfileInfo(name, message);
    }

    public static void StopProfile(string name)
    {
        if (startTimes.ContainsKey((uint)gtHelpers.Hash(name)))
        {
            ProfileInfo info = startTimes[gtHelpers.Hash(name)];
            AddToCumulative(name, (Time.realtimeSinceStartup - info.startTime));
            // Removing the entry lets the same name be started again.
            startTimes.Remove((uint)gtHelpers.Hash(name));
        }
        else
        {
            gtLog.Error("Stop Profiling called for non-existing profile");
        }
    }


    public static void AddToCumulative(string name, float time)
    {
        if (!CumulativeTimes.ContainsKey(name)) 
        {
            CumulativeTimes.Add(name, 0.0f);
            CumulativeTimes[name] += time;
        }
        else
        {
            CumulativeTimes[name] += time;
        }

    }

    public static void GetCumulativeTimes()
    {
        foreach (string k in CumulativeTimes.Keys)
        {
        }
    }

    public static void ClearCumulativeTimes()
    {
        CumulativeTimes.Clear();
    }



}
