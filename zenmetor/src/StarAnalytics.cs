/*
 * Forwards game analytics events and purchase records to two sinks: the AStats manager and a
 * factory-built Zenmetor analytic object. Start runs Init, which creates the factory once and
 * waits for its fabricated callback to store the analytic object and start a geolocation Locator.
 * Every AnalyticEvent overload funnels into LogEvent, which upper-cases the three string fields
 * and sends the event to both sinks. The Zenmetor sink drops events until the callback has run.
 * RegisterValidPurchase turns a validated receipt's cost from hundredths into a decimal dollar
 * amount, records the revenue and updates the player's totals.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using Zenmetor.Localization;
using Zenmetor.Plugins.AStats;
using Zenmetor.ZenmetorAnalytic;
using Zenmetor.Geolocation;

public class StarAnalytics : MonoBehaviour
{
    public bool logDebugInfo = true;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
    }

    // For ZenmetorAnalytics
    private static IZenmetorAnalytic _analytics;
    /// <summary>
    /// Static, so all instances share it. The null check in Init means a second Start creates no
    /// second factory.
    /// </summary>
    private static IZenmetorAnalyticFactory _factory;
    private static Locator _geolocation;
    /// <summary>
    /// Stays null until OnAnalyticsInitialized runs, so callers must allow for a null value early
    /// in a session.
    /// </summary>
    public static IZenmetorAnalytic analytics { get { return _analytics; } }

    /// <summary>
    /// Returns true unconditionally, so the guards in the AnalyticEvent overloads always pass.
    /// </summary>
    public static bool exists()
    {
        return true;
    }

    private static void Init()
    {
        // The QA iOS token and the "QA" environment are passed with no platform or build branch.
        SDKSettings s = SingletonAsset<SDKSettings>.Instance;

        if (_factory == null)
        {
            // development
            _factory = new DummyZenmetorAnalyticFactory(s.ZenmetorAnalyticsToken_QA_iOS, "QA", NetworkUserProxy.Instance.ZenmetorId);
            // The analytic object arrives only through this event, not from the constructor.
            _factory.fabricated += OnAnalyticsInitialized;
        }
    }

    private static void OnAnalyticsInitialized(IZenmetorAnalytic analytics, Exception exc)
    {
        // Storing the delivered object is what lets ZenmetorAnalyticsLogEvent start forwarding
        // events; the exc argument is not read here.
        _analytics = analytics;
        
        // Construct the Locator to find the current location based on lat-long/IP
        string serviceUrl = string.Empty;

        serviceUrl = "http://prod.geo.example/geoservice/v1/location";

    // create and start the locator
        _geolocation = new Locator(serviceUrl);
        // The Locator is held in a static field, so it stays referenced after this callback
        // returns.
        _geolocation.Start();
    }



    /// <summary>
    /// This is the full form. The shorter overloads fill the missing string fields with
    /// string.Empty and never pass null, because LogEvent upper-cases all three.
    /// </summary>
    public static void AnalyticEvent(string name, string st1, string st2, string st3, int level, int eventValue, Dictionary<string, string> eventParams)
    {
        if (exists())
        {
            LogEvent(name, st1, st2, st3, level, eventValue, eventParams);
        }
    }

    public static void AnalyticEvent(string name, string st1, string st2, int level, int eventValue, Dictionary<string, string> eventParams)
    {
        AnalyticEvent(name, st1, st2, string.Empty, level, eventValue, eventParams);
    }

    public static void AnalyticEvent(string name, string st1, int level, int eventValue, Dictionary<string, string> eventParams)
    {
        AnalyticEvent(name, st1, string.Empty, string.Empty, level, eventValue, eventParams);
    }

    /// <summary>
    /// The event name doubles as st1, and level and value go down as null. AStats receives the
    /// nulls, while the Zenmetor path turns them into 0.
    /// </summary>
    public static void AnalyticEvent(string name, Dictionary<string, string> eventParams)
    {
        if (exists())
        {
            LogEvent(name, name, string.Empty, string.Empty, null, null, eventParams);
        }
    }

    public static string getDeviceID()
    {
        return Kontagent.GetDeviceId();
    }

    /// <summary>
    /// st1, st2 and st3 must not be null, since each one is upper-cased. The text summary in
    /// curMessage is built before the event reaches the sinks.
    /// </summary>
    private static void LogEvent(string name, string st1, string st2, string st3, int? level, int? val, Dictionary<string, string> data)
    {
        StringBuilder curMessage = new StringBuilder();
        curMessage.AppendFormat("st1 = {0}\n", st1.ToUpper());
        curMessage.AppendFormat("st2 = {0}\n", st2.ToUpper());
        curMessage.AppendFormat("st3 = {0}\n", st3.ToUpper());
        curMessage.AppendFormat("name = {0}\n", name);
        curMessage.AppendFormat("level = {0}\n", level);
        curMessage.AppendFormat("value = {0}\n", val);

		curMessage.AppendFormat("Data:\n", val);
		// A null or empty data dictionary adds no pair lines after the "Data:" header.
		if (data != null && data.Count > 0)
		{
			foreach (KeyValuePair<string, string> pair in data)
			{
				curMessage.AppendFormat("<{0}, {1}>\n", pair.Key, pair.Value);
			}
		}

        // Both sinks get the same upper-cased strings. AStats keeps the nullable level and value
        // as they are.
        AStatsManager.Instance.LogEvent(name, st1.ToUpper(), st2.ToUpper(), st3.ToUpper(), level, val, data);
        ZenmetorAnalyticsLogEvent(name, st1.ToUpper(), st2.ToUpper(), st3.ToUpper(), level, val, data);
    }

    /// <summary>
    /// Copies userData into an object-valued dictionary because the AStats IAP call takes
    /// Dictionary&lt;string, object&gt;. userData must be non-null for the foreach.
    /// </summary>
    public static void LogIAP(decimal PriceInUSdollars, string productId, string missionId, string missionType, string tier, int HCBalance, int SCBalance, int secondsInGame, Dictionary<string, string> userData)
    {
        Dictionary<string, object> tempDictionary = new Dictionary<string, object>();

        foreach (KeyValuePair<string, string> dataPair in userData)
        {
            tempDictionary.Add(dataPair.Key, dataPair.Value);
        }

        AStatsManager.Instance.LogIAPInUsd(PriceInUSdollars, productId, missionId, missionType, tier, HCBalance, SCBalance, secondsInGame, tempDictionary);
    }


    private static void ZenmetorAnalyticsLogEvent(string name, string st1, string st2, string st3, int? level, int? val, Dictionary<string, string> dataIn)
    {
        // Events logged before the factory callback are dropped here, not queued.
        if (_analytics == null)
        {
            return;
        }

        Dictionary<string, object> tempDictionary = new Dictionary<string, object>();

        foreach (KeyValuePair<string, string> dataPair in dataIn)
        {
            tempDictionary.Add(dataPair.Key, dataPair.Value);
        }

        // A null level or value becomes 0 because the Zenmetor call takes plain ints.
        int level2 = (level.HasValue ? level.Value : 0);
        int val2   = (val.HasValue ? val.Value : 0);
        _analytics.LogEvent(name, st1, st2, st3, level2, val2, tempDictionary);
    }


    /// <summary>
    /// Without a receipt nothing is recorded: no revenue, no counters and no events.
    /// </summary>
    public static void RegisterValidPurchase(StarIAPValidator.ReceiptReceivedEvent productReceipt, iapProductData productData)
    {
        if (productReceipt == null) 
            return;

        // track in-app purchases
        // use the cost of the product and the price data
        int costAmount = (int)productData.cost.costValue;

        // costValue is truncated to int and then divided by 100.0. For example, 499 becomes 4.99,
        // which is then converted to decimal.
        double dCostAmount = costAmount/100.0;
        decimal PriceInUSdollars = (decimal) dCostAmount;

        AStatsManager.Instance.TrackRevenueInUsd(PriceInUSdollars);

        StarPlayerInfo.Instance.m_TimesMonetized++;
        // The running total adds costAmount, the hundredths value, not the dollar figure.
        StarPlayerInfo.Instance.m_TotalRevenue += costAmount;

        // The reward amount is truncated to int before it goes into both the success event and the
        // source event.
        StarAnalyticsEvents.IAPSuccessEvent(Application.loadedLevelName, productReceipt.productID, productData.cost.costName, PriceInUSdollars, (int)productData.reward.costValue);
        StarAnalyticsEvents.SourceEvent(productData.reward.costName, "IAPStore", productReceipt.productID, (int)productData.reward.costValue);
    }
}
