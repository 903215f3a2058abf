/*
 * Forwards analytics calls to two plugins: event, purchase and currency-flow logging go to
 * Kontagent, while revenue and action tracking go to Adjust. A lazily created singleton
 * initializes both plugins once, Kontagent with the device quality tier and its fallback.
 * ToDictionary adapts string maps for the calls that take object values.
 */
using AppProtos;
using UnityEngine;
using System.Collections.Generic;
using Zenmetor.Plugins.AStats;

public class AStatsManager
{
    private static AStatsManager mInstance;

    // For getting the Singleton Instance
    public static AStatsManager Instance
    {
        get
        {
            if (!Exists)
            {
                Init();
            }
            return mInstance;
        }
    }

    // For checking if an Instance exist
    public static bool Exists
    {
        get { return mInstance != null; }
    }

    // For initializing the Singleton manager
    public static void Init()
    {
        if (mInstance == null)
        {
            mInstance = new AStatsManager();
            
            //init kontagent
            if (!Zenmetor.Plugins.AStats.Kontagent.Initialized)
            {
                Zenmetor.Plugins.AStats.Kontagent.Init(new KontagentProperties(){DeviceTier = AndroidQualitySettings.Quality.Tier, DeviceTierFallback = AndroidQualitySettings.Quality.Fallback});
            }

            //init adjust
            Zenmetor.Plugins.AStats.Adjust.Init();
        }
    }

    public void LogEvent(string name, string st1, string st2, string st3, int? level, int? val, Dictionary<string, string> data)
    {
        // Null arguments are passed on to the event builder unchanged; level and val are nullable
        // so they can be left out.
        Zenmetor.Plugins.AStats.Kontagent.LogEvent(name, new KontagentEvent()
            .V(val)
            .L(level)
            .St1(st1)
            .St2(st2)
            .St3(st3)
            .AddData(data));
    }

    public void LogIAPInUsd(decimal price, string sku, string missionId, string missionType,
        string missionTier, int? hcBalance, int? scBalance, int? secondsInGame, IDictionary<string, object> userData)
    {
        Zenmetor.Plugins.AStats.Kontagent.LogInAppPurchaseInUsd(price, sku, missionId, missionType, missionTier, hcBalance, scBalance, secondsInGame, userData);
    }

    public void LogCurrencySink(int cost, string currencyName, string item, string itemCategory,
        string missionId, string missionType, string missionTier, int? hcBalance, int? scBalance, int? secondsInGame,
        IDictionary<string, object> userData)
    {
        Zenmetor.Plugins.AStats.Kontagent.LogCurrencySink(cost, currencyName, item, itemCategory, missionId, missionType, missionTier, hcBalance,
            scBalance, secondsInGame, userData);
    }

    public void LogCurrencySource(int cost, string currencyName, string source, string sourceType,
        string missionId, string missionType, string missionTier, int? hcBalance, int? scBalance, int? secondsInGame,
        IDictionary<string, object> userData)
    {
        Zenmetor.Plugins.AStats.Kontagent.LogCurrencySource(cost, currencyName, source, sourceType, missionId, missionType,
            missionTier, hcBalance, scBalance, secondsInGame, userData);
    }

    public void TrackRevenueInUsd(decimal price)
    {
        Zenmetor.Plugins.AStats.Adjust.TrackRevenueInUsd(price);
    }

    public void TrackAction(string eventToken)
    {
        Zenmetor.Plugins.AStats.Adjust.LogEvent(eventToken);
    }

    public void NotificationToggleEvent(bool isOn)
    {
        // Turning notifications on logs "NOTIFICATION_TURNED_ON" with st2 "TURNED_ON", the
        // completed project count as level and 0 as value.
        string state = isOn ? "TURNED_ON" : "TURNED_OFF";
        LogEvent("NOTIFICATION_" + state, "NOTIFICATION", state, string.Empty, StarPlayerInfo.Instance.m_ProjectsComplete, 0, null);
    }

    /// <summary>
    /// Copies each entry into a new object-valued dictionary; keys stay unique because they come
    /// from a dictionary, and a null input throws when enumerated.
    /// </summary>
    public static IDictionary<string, object> ToDictionary(IDictionary<string, string> dict)
    {
        var toReturn = new Dictionary<string, object>();
        foreach (KeyValuePair<string, string> item in dict)
        {
            toReturn.Add(item.Key, item.Value);
        }

        return toReturn;
    }
}
