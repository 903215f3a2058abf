/*
 * Decides which one-time sales the player can see and records what happens to them in the player's
 * save. GetEvents reads parallel columns from the one_time_sales data table and uses LoadEvent to
 * build each Event with its banner and rewards. It filters the events by the saved sale state,
 * time window, level, required variable, gender and already-owned rewards. A sale's first
 * qualifying check writes a save record with its start and end time. Later checks reuse those
 * saved times, so the sale's countdown stays fixed between sessions. The purchase methods mark
 * that record as purchased and grant the rewards through AwardItems, which also forces the next
 * GetEvents call to rebuild the list.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using JetBrains.Annotations;
using PlayerSave;
using static RestPurchase;
using pellaNo.UI;
using System;
using Object = UnityEngine.Object;

public class StarOneTimeSaleManager : MonoBehaviour
{
	/// <summary>
	/// One row of the one_time_sales table, plus fields that are filled at runtime. The
	/// NonSerialized fields are set by LoadEvent and GetEvents, not read from the row.
	/// </summary>
	public class Event
	{
		public string key;
		[Column("var", OtherNames = new []{"variable", "variableName"}, NotRequired = true)] public string var;
		public string require_var;
		public string mustBeThisGender;
		private string iap_id;
		private string iap_ids_forCountries;

		[Column("currency_type,currencyType", NotRequired = true)] public string currencyType;
		public string analytics_price;
		public string originalPrice;
		public string percentOff;
		public List<RewardItem> rewardItems = new List<RewardItem>();

		public long startTimeUnixUtc;
		public long endTimeUnixUtc;
		public double runTimeHours;

		public bool isImmediateChoice;
		public string desc;
		public string banner_key;
		public int playerLevelMin;
		public int playerLevelMax;
		public string hideSlots;

		public string specialSaleInfo;
		public string specialSaleBanner;
		public string specialSaleDesc;
		public string middleButton_stringkey;
		public string middleButton_link;
		public bool isBrandPromo;
		public string brandPromoBanner;

		[NonSerialized]
		public StarEventTopImage.CsvInfo bannerInfo;
		[NonSerialized]
		public DateTime? startTime;
		[NonSerialized]
		public DateTime? endTime;

		public enum ECurrencyType
		{
			IAP,
			Cash,
			Prem,
			Unobtanium,
		}

		/// <summary>
		/// The value -1 is outside the enum and means the currency has not been parsed yet. The
		/// CurrencyType getter replaces it on its first call.
		/// </summary>
		private ECurrencyType currencyType_ = (ECurrencyType)(-1);

		public ECurrencyType CurrencyType
		{
			get
			{
				// The currency string is mapped once and then cached. The match is case-sensitive,
				// and any other string, including null or "IAP", becomes IAP.
				if (currencyType_ == (ECurrencyType) (-1))
				{
					switch (currencyType)
					{
						case "cash":
							currencyType_ = ECurrencyType.Cash;
							break;
						case "prem":
							currencyType_ = ECurrencyType.Prem;
							break;
						case "tc":
							currencyType_ = ECurrencyType.Unobtanium;
							break;
						default:
							currencyType_ = ECurrencyType.IAP;
							break;
					}
				}
				return currencyType_;
			}
		}


		public bool IsSpecialSale { get { return !String.IsNullOrEmpty(specialSaleInfo); } }

		[NonSerialized]
		public Dictionary<string, string> countryCodeIAPsDict;
		/// <summary>
		/// Returns the product id for the given country, or iap_id when the country code is empty
		/// or not listed. For example, with "US:a,JP:b" the code "JP" returns "b" and "FR" returns
		/// iap_id.
		/// </summary>
		public string GetIapId(string countryCode)
		{
			if (string.IsNullOrEmpty(countryCode))
				return iap_id;

			if (countryCodeIAPsDict == null)
				LoadCountryCodeIaps();

			string productIDForCountryCode;
			if (countryCodeIAPsDict.TryGetValue(countryCode, out productIDForCountryCode))
				return productIDForCountryCode;

			return iap_id;
		}
		/// <summary>
		/// Builds the country-to-product map from a list of "code:product" pairs separated by
		/// commas. The map is created before parsing, so the text is parsed once and an empty
		/// source leaves an empty map.
		/// </summary>
		public void LoadCountryCodeIaps()
		{
			if (countryCodeIAPsDict != null)
				return;

			countryCodeIAPsDict = new Dictionary<string, string>();

			if (String.IsNullOrEmpty(iap_ids_forCountries))
				return;
			var pairs = iap_ids_forCountries.Split(',');
			if (pairs == null || pairs.Length == 0)
				return;

			foreach (var pair in pairs)
			{
				if (String.IsNullOrEmpty(pair))
					continue;
				var foo = pair.Split(':');
				// A malformed pair such as "US", "US:a:b" or ":a" is skipped without affecting the
				// other pairs.
				if (foo == null || foo.Length != 2)
					continue;
				if (String.IsNullOrEmpty(foo[0]) || String.IsNullOrEmpty(foo[1]))
					continue;
				// If a country code appears twice, Dictionary.Add throws ArgumentException, and
				// the map stays partly filled and non-null.
				countryCodeIAPsDict.Add(foo[0], foo[1]);
			}
		}

		/// <summary>
		///    true if this event is triggered by a In-App Purchase, with 'productID' as the
		///    relevant IAP code
		/// </summary>
		/// <param name="productID"></param>
		/// <returns></returns>
		public bool UsesProductID(string productID)
		{
			if (String.IsNullOrEmpty(productID))
				return false;
			if (productID == iap_id)
				return true;
			// The country ids count as well, so a restore using a regional product id still finds
			// this event.
			LoadCountryCodeIaps();
			foreach (var foo in countryCodeIAPsDict.Values)
			{
				if (foo == productID)
					return true;
			}
			return false;
		}

		public class RewardItem
		{
			public string rewardBoy;
			public int rewardBoyStyle;

			public string rewardGirl;
			public int rewardGirlStyle;

			public float rewardCurrency;
			public string rewardCurrencyType;
		}
	}


	private List<Event> currentEvents;
	private DateTime lastGetEventsTime = DateTime.MinValue;


	/// <summary>
	/// Looks up the component on the game manager's object on every access. It yields null when
	/// StarGameManager.Instance is null.
	/// </summary>
	[NotNull]
	public static StarOneTimeSaleManager Instance { get { var gameManager = StarGameManager.Instance; return gameManager != null ? gameManager.GetComponent<StarOneTimeSaleManager>() : null; } }

	/// <summary>
	/// Holds, in memory only, the time each sale key last auto-popped up.
	/// </summary>
	private List<DidAutoPopup> DidAutoPopup_List = new List<DidAutoPopup>();

	private class DidAutoPopup
	{
		public DateTime lastPopupTime;
		public string key;
	}

	/// <summary>
	/// A key that has never popped up returns true. Otherwise it returns true only after the
	/// design-variable expiry, 120 minutes by default. With the default, a popup at 10:00 blocks
	/// another until just after 12:00.
	/// </summary>
	public bool ShouldDoAutoPopup(string key)
	{
		if (string.IsNullOrEmpty(key))
			return false;
		var dap = DidAutoPopup_List.Find(dap_ => dap_.key == key);
		if (dap == null)
			return true;
		var expireTime = DesignVariables.GetValue<int>("OTSAutoPopupExpireTime_Minues", 120);

		if (gtHelpers.GetCurrentTimeDateTime() - dap.lastPopupTime > TimeSpan.FromMinutes(expireTime))
			return true;

		return false;
	}

	public void NotifyDidAutoPopup(string key)
	{
		if (string.IsNullOrEmpty(key))
		{
			return;
		}
		var dap = DidAutoPopup_List.Find(dap_ => dap_.key == key);
		if (dap == null)
		{
			dap = new DidAutoPopup();
			dap.key = key;
			DidAutoPopup_List.Add(dap);
		}
		dap.lastPopupTime = gtHelpers.GetCurrentTimeDateTime();
	}

	/// <summary>
	/// After this reset, ShouldDoAutoPopup returns true for every key already in the list, because
	/// the time since DateTime.MinValue exceeds any expiry.
	/// </summary>
	public void ResetAutoPopupTimers()
	{
		foreach (var dap in DidAutoPopup_List)
		{
			dap.lastPopupTime = DateTime.MinValue;
		}
	}


	/// <summary>
	/// Gets the list of available one-time-sales
	/// </summary>
	/// <returns/>
	public List<Event> GetEvents()
	{
		//optimization - don't call this function more than once per second
		var now = gtHelpers.GetCurrentTimeDateTime();
		// The throttle applies only after server time is known, so that a clock jump when server
		// time arrives cannot reuse a stale list.
		if (gtHelpers.ServerTimeHasBeenSet)
		{
			var dt = now - lastGetEventsTime;
			if (dt.TotalSeconds < 1)
				return currentEvents;
		}
		lastGetEventsTime = now;


		// The lists read here are columns of the same table, so index i refers to the same sale in
		// each list.
		var keys = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:key"));
		if (keys == null || keys.numItems == 0)
			return null;

		var requireVars = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:required_var"));
		var startTimes = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:startTimeUnixUtc"));
		var endTimes = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:endTimeUnixUtc"));
		var runTimes = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:runTimeHours"));
		// Without runTimeHours no event is built, and null is returned instead of an empty list.
		if (runTimes == null || runTimes.numItems == 0)
			return null;

		var specialSales = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:specialSaleInfo"));

		if (currentEvents == null)
		{
			currentEvents = new List<Event>();
		}
		// The same list instance is cleared and refilled, so a caller that keeps an earlier result
		// sees it change.
		currentEvents.Clear();

		for (var i = 0; i < keys.numItems; i++)
		{
			var ots = GetOneTimeSaleSave(keys[i], false);

			var hasSpecialSaleBanner = specialSales != null && !string.IsNullOrEmpty(specialSales.GetItemSafe(i));

			// A sale with a save record keeps its saved window and skips the data window, required
			// variable, minimum level and gender checks. Only the purchased flag and the maximum
			// level are checked.
			if (ots != null)
			{
				//in progress
				if (ots.purchased)
				{
					continue;
				}

				var evt = LoadEvent(keys[i]);
				if (evt == null)
				{
					continue;
				}
				
				evt.startTime = ots.startTime;
				evt.endTime = ots.endTime;

				//use saved start/end times
				if (!hasSpecialSaleBanner) {//if it's a special sale, always qualify
					//if start time or end time, check current time to qualify it
					if ((evt.startTime != null && now < evt.startTime.Value) || (evt.endTime != null && now > evt.endTime.Value)) {
						continue;
					}
				}

				if (evt.playerLevelMax > 0 && StarPlayerInfo.Instance.m_CurLevel > evt.playerLevelMax) {
					continue;
				}

				currentEvents.Add(evt);
				continue;
			}
			
			//daily updated, always data-locked
			DateTime? startTime = null, endTime = null;

			string startTimeString = startTimes != null ? startTimes.GetItemSafe(i) : null;
			// An empty or "0" time means that bound is absent. A time that cannot be parsed drops
			// the sale.
			if (!String.IsNullOrEmpty(startTimeString) && startTimeString != "0" && !TryGetTimeFromUnixTime(startTimeString, out startTime))
			{
				continue;
			}
			endTime = null;
			string endTimeString = endTimes != null ? endTimes.GetItemSafe(i) : null;
			if (!String.IsNullOrEmpty(endTimeString) && endTimeString != "0" && !TryGetTimeFromUnixTime(endTimeString, out endTime))
			{
				continue;
			}

			double runTime = 0;
			// Special sales skip parsing and keep runTime at 0.
			if (!hasSpecialSaleBanner && !double.TryParse(runTimes[i], out runTime))
			{
				continue;
			}

			if (startTime != null)
			{
				// is data locked (starts at start-specified day, ends at end-specified day) no start/end - repeats forever
				if (endTime == null) { continue; }

				if (now < startTime.Value || now > endTime.Value) {
					continue;
				}
			}

			if (requireVars != null && i < requireVars.items.Length && !string.IsNullOrEmpty(requireVars[i]))
			{
				// A required variable whose value is 0 hides the sale.
				if (gtVariableTable.GetValue(gtHelpers.Hash(requireVars[i])) == 0)
				{
					continue;
				}
			}

			var foundEvt = LoadEvent(keys[i]);
			if (foundEvt == null)
			{
				continue;
			}
			
			var level = StarPlayerInfo.Instance.m_CurLevel;

			// Special sales skip the minimum level but still obey the maximum level.
			if (!hasSpecialSaleBanner && level < foundEvt.playerLevelMin)
			{
				continue;
			}

			if (foundEvt.playerLevelMax > 0 && level > foundEvt.playerLevelMax)
			{
				continue;
			}

			//gender check
			if (!string.IsNullOrEmpty(foundEvt.mustBeThisGender))
			{
				var gender = foundEvt.mustBeThisGender.ToLowerInvariant();
				// Only "boy"/"male" and "girl"/"female" restrict the sale, in any letter case. Any
				// other value matches both genders.
				if ((gender == "boy" || gender == "male") && !StarPlayerInfo.Instance.m_isBoy)
					continue;
				if ((gender == "girl" || gender == "female") && StarPlayerInfo.Instance.m_isBoy)
					continue;
			}

			//NOTE: this should only ever happen for data-unlocked purchases because of the
			//  check above
			if (startTime == null)
			{
				if (ots != null)
				{
					startTime = ots.startTime;
					endTime = ots.endTime;
					if (now < startTime.Value || now > endTime.Value)
					{
						continue;
					}
				}
				else
				{
					// This starts the sale now and saves its run. For example, with runTimeHours
					// 72 the sale ends 72 hours from this call, whatever the table says.
					startTime = now;
					endTime = startTime.Value + TimeSpan.FromHours(runTime);
					// Creating the save record also means that the next call takes the
					// saved-record branch.
					ots = GetOneTimeSaleSave(keys[i], true);
					ots.startTime = startTime.Value;
					ots.endTime = endTime.Value;
				}
			}
			else
			{
				if (ots == null)
				{
					//record that its started so it'll stick for the 3 day-run regardless
					// of when game is loaded next
					startTime = now;
					// The run is capped by the data window. For example, a window that ends in 48
					// hours with a 72-hour run ends in 48 hours.
					var newEndTime = startTime.Value + TimeSpan.FromHours(runTime);
					if (endTime != null && newEndTime < endTime.Value)
						endTime = newEndTime;

					//and keep it in a server-agnostic state by doing a modification
					var diff = DateTime.UtcNow - DateTime.Now;
					ots = GetOneTimeSaleSave(keys[i], true);
					ots.startTime = startTime.Value + diff;
					ots.endTime = endTime.Value + diff;
				}
				else
				{
					//we have an existing-saved event, and it started already
					//  and it's been over 3 days, or is otherwise still running
					startTime = ots.startTime;
					endTime = ots.endTime;
				}
			}
			
			foundEvt.startTime = startTime.Value;
			foundEvt.endTime = endTime.Value;


			// The sale is hidden if the player already owns any non-currency reward for their
			// gender.
			var didWorld = false;
			foreach (var reward in foundEvt.rewardItems)
			{
				var itemKey = StarPlayerInfo.Instance.m_isBoy ? reward.rewardBoy : reward.rewardGirl;
				if (string.IsNullOrEmpty(itemKey) || itemKey.StartsWith("currency_"))
						continue;
				var pc = StarPlayerInfo.CreateCustomizationFromItemKey(itemKey);
				if (pc != null &&
					StarPlayerInfo.Instance.OwnsCustomization(pc))
				{
					didWorld = true;
					break;
				}
			}
			
			if (didWorld)
				continue;

			currentEvents.Add(foundEvt);
		}

		return currentEvents;
	}

	/// <summary>
	/// Loads the table row for the key, its banner from events_title, and rewards from
	/// event_rewards under "key_0", "key_1" and so on. The reward search stops at the first missing
	/// index or after 100 rewards.
	/// </summary>
	private Event LoadEvent(string key)
	{
		var evt = gtVariableTable.ListManager.GetRecord<Event>("one_time_sales", "key", key);
		if (evt == null)
			return null;

		evt.bannerInfo = gtVariableTable.ListManager.GetRecord<StarEventTopImage.CsvInfo>("events_title", "key", evt.banner_key);
		for (var i = 0; i < 100; i++)
		{
			var rewardKey = key + "_" + i;
			var reward = gtVariableTable.ListManager.GetRecord<Event.RewardItem>("event_rewards", "key", rewardKey);
			if (reward == null) break;
			evt.rewardItems.Add(reward);
		}
		return evt;
	}

	/// <summary>
	/// Parses whole Unix seconds from the table. For example, "60" becomes 60000 ms before the
	/// conversion to DateTime. A non-numeric string returns false with a null result.
	/// </summary>
	public static bool TryGetTimeFromUnixTime(string unixTimeStr, out DateTime? dateTime)
	{
		dateTime = null;
		if (String.IsNullOrEmpty(unixTimeStr))
			return false;
		long uTime;
		if (!long.TryParse(unixTimeStr, out uTime))
			return false;
		var expirationMilliseconds = uTime * 1000; // convert from CSV seconds to miliseconds
		dateTime = gtHelpers.FromUnixTime(expirationMilliseconds);
		return true;
	}



	/// <summary>
	/// Wraps a save record so that each property assignment asks the game manager to save. Times
	/// are stored as DateTime ticks in long fields.
	/// </summary>
	public class OneTimeSale
	{
		private PlayerSave.OneTimeSale oneTimeSale;

		public OneTimeSale(PlayerSave.OneTimeSale ots)
		{
			oneTimeSale = ots;
		}

		private OneTimeSale() { }

		public string name
		{
			get
			{
				return oneTimeSale.name;
			}
			set
			{
				StarGameManager.Instance.DemandSave();
				oneTimeSale.name = value;
			}
		}

		public bool purchased
		{
			get
			{
				return oneTimeSale.purchased;
			}
			set
			{
				StarGameManager.Instance.DemandSave();
				oneTimeSale.purchased = value;
			}
		}

		public long purchaseTime
		{
			get
			{
				return oneTimeSale.purchaseTime;
			}
			set
			{
				StarGameManager.Instance.DemandSave();
				oneTimeSale.purchaseTime = value;
			}
		}

		public DateTime startTime
		{
			get
			{
				return DateTime.FromBinary(oneTimeSale.startTime);
			}
			set
			{
				StarGameManager.Instance.DemandSave();
				oneTimeSale.startTime = value.Ticks;
			}
		}

		public DateTime endTime
		{
			get
			{
				return DateTime.FromBinary(oneTimeSale.endTime);
			}
			set
			{
				StarGameManager.Instance.DemandSave();
				oneTimeSale.endTime = value.Ticks;
			}
		}
	}

	/// <summary>
	/// Looks up/creates a one-time sale. caller can modify this and the modifications will be in the save
	/// </summary>
	/// <param name="key"/>
	/// <param name="createIfNoExist">if true, sale will be created if there's no existing sale by the given key</param>
	/// <returns>
	///   <see cref="OneTimeSale"/>.  Null if no existing match.
	/// </returns>
	[CanBeNull]
	public static OneTimeSale GetOneTimeSaleSave(string key, bool createIfNoExist)
	{
		// The lookup compares names exactly, so keys that differ only in letter case get separate
		// records.
		var otss = StarPlayerInfo.Instance.m_OneTimeSales;
		foreach (var ots in otss.oneTimeSales)
		{
			if (ots.name == key)
			{
				return new OneTimeSale(ots);
			}
		}

		OneTimeSale otsNew = null;
		if (createIfNoExist)
		{
			var newOts = new PlayerSave.OneTimeSale();
			newOts.name = key;
			// The new record is added to the save list directly. It becomes persistent through the
			// DemandSave calls that the wrapper's setters make.
			otss.oneTimeSales.Add(newOts);
			otsNew = new OneTimeSale(newOts);

		}
		return otsNew;
	}

	public static string OneTimeSaleDebug(string key)
	{
		var otss = StarPlayerInfo.Instance.m_OneTimeSales;
		var keys = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:key"));
		// With no key, the last sale in the data whose gender column is empty or matches the
		// player is chosen.
		if (String.IsNullOrEmpty(key))
		{
			var genders = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:mustBeThisGender"));
			if (keys != null && keys.items.Length > 0)
			{
				for(var i = keys.items.Length-1; i >= 0; i--)
				{
					var gender = genders.GetItemSafe(i);
					if (String.IsNullOrEmpty(gender) || (gender == "boy" && StarPlayerInfo.Instance.m_isBoy) || (gender == "girl" && !StarPlayerInfo.Instance.m_isBoy))
					{
						key = keys[i];
						break;
					}
				}
			}
		}
		else
		{
			var found = false;
			foreach (var testKey in keys.items)
			{
				// Finding the key in the data ignores letter case.
				if (0 == String.Compare(testKey, key, true))
				{
					found = true;
					break;
				}
			}
			if (!found)
			{
				return "ots " + key + " not found in data!";
			}
		}

		var ots = otss.oneTimeSales.Find(o => o.name == key);
		if (ots == null)
		{
			ots = new PlayerSave.OneTimeSale();
			ots.name = key;
			otss.oneTimeSales.Add(ots);
			StarGameManager.Instance.DemandSave();
		}

		// The sale is re-armed to start 10 seconds from now and run for 60 minutes. On the next
		// GetEvents call it uses the saved-record branch.
		ots.purchased = false;
		ots.startTime = (gtHelpers.GetCurrentTimeDateTime() + TimeSpan.FromSeconds(10)).Ticks;
		ots.endTime = (gtHelpers.GetCurrentTimeDateTime() + TimeSpan.FromMinutes(60)).Ticks;

		return "ots " + key
			+ " reset: will start in " + 10 + " seconds."
			+ "  current time:" + gtHelpers.GetCurrentTimeDateTime();
	}

	/// <summary>
	/// Grants the rewards of the first sale whose product ids match, without currency and without
	/// marking it purchased. It returns false when no sale matches.
	/// </summary>
	public bool TryRestoreProduct(string productID)
	{
		if (String.IsNullOrEmpty(productID))
			return false;

		var keys = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:key"));
		if (keys == null || keys.items == null)
			return false;

		foreach (var key in keys.items)
		{
			var evt = LoadEvent(key);
			if (evt == null)
			{
				continue;
			}
			if (evt.UsesProductID(productID))
			{
				AwardItems(evt, false);
				return true;
			}
		}
		return false;
	}

	public bool AttemptNonIapPurchase(Event evt)
	{
		var psi = StarPlayerInfo.Instance;
		// Any currency that is not Cash or Prem, including IAP, is checked against the third
		// currency.
		var currencyHave = evt.CurrencyType == Event.ECurrencyType.Cash ? psi.m_Cash
			: (evt.CurrencyType == Event.ECurrencyType.Prem ? psi.m_Prem : psi.m_ThirdCurrency);

		int costAmount;
		// The price column is the cost, and it must be a whole number. Otherwise the purchase
		// fails and no dialog is shown.
		if (!int.TryParse(evt.analytics_price, out costAmount))
			return false;

		if (currencyHave < costAmount)
		{
			var chatItem = new ChatCostItem(evt.currencyType, costAmount);
			gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(chatItem, currencyHave);
			return false;
		}
		// The raw currency string is hashed to pick what SpendCost deducts.
		StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash(evt.currencyType), costAmount, null, string.Empty, null);
		return true;
	}

	public void OnPackPurchaseComplete(Event evt)
	{
		var ots = GetOneTimeSaleSave(evt.key, true);
		if (ots == null)
			return;

		// Currency is granted only on the first purchase of a sale. Buying it again grants
		// clothing only, and items the player already owns are skipped.
		var awardCurrency = !ots.purchased;
		ots.purchased = true;
		AwardItems(evt, awardCurrency);
	}

	private void AwardItems(Event evt, bool awardCurrency)
	{
		foreach (var reward in evt.rewardItems)
		{
			var pcKey = StarPlayerInfo.Instance.m_isBoy ? reward.rewardBoy : reward.rewardGirl;

			if (String.IsNullOrEmpty(pcKey))
				continue;

			// A reward whose item key begins with "currency_" grants an amount of
			// rewardCurrencyType instead of an item.
			if (pcKey.StartsWith("currency_"))
			{
				if (awardCurrency)
				{
					if (reward.rewardCurrency > 0 && !String.IsNullOrEmpty(reward.rewardCurrencyType))
						StarPlayerInfo.Instance.Reward(reward.rewardCurrencyType, (int)reward.rewardCurrency);
				}
				continue;
			}

			var styleChange = StarPlayerInfo.Instance.m_isBoy ? reward.rewardBoyStyle : reward.rewardGirlStyle;
			var pc = StarPlayerInfo.CreateCustomizationFromItemKey(pcKey);
			if (pc == null)
				continue;
			if (StarPlayerInfo.Instance.OwnsCustomization(pc))
				continue;

			// Style points come with an item only when that item is newly gifted.
			if (styleChange > 0)
				StarPlayerInfo.Instance.Reward("style", styleChange);
			StarPlayerInfo.giftClothing(pcKey);
			StarAnalyticsEvents.ItemSourceEvent("clothes", "OTS", evt.key, pcKey, 1);
		}

		// in case sold more than 1 OTS at once
		lastGetEventsTime = DateTime.MinValue;
	}

	public void GetLastJalvizoVideoVars(out string filename, out string url)
	{
		filename = null;
		url = null;

		var ots_key = StarPlayerInfo.Instance.m_OneTimeSales.lastUnlockedSpecialVideo;
		if (String.IsNullOrEmpty(ots_key))
			return;

		var evt = LoadEvent(ots_key);
		if (evt == null)
			return;
		if (String.IsNullOrEmpty(evt.specialSaleInfo))
			return;

		// specialSaleInfo must be exactly "filename,url". Any other number of parts leaves both
		// outputs null.
		var pair = evt.specialSaleInfo.Split(',');
		if (pair == null || pair.Length != 2)
			return;

		filename = pair[0];
		url = pair[1];
	}

	public void RemoveOneTimeSale(Event evt)
	{
		if (evt == null)
			return;
		// Marking the sale purchased hides it from GetEvents without granting anything.
		var ots = GetOneTimeSaleSave(evt.key, true);
		ots.purchased = true;
	}


	public void ReduceRemainingTime(double amount)
	{
		//deprecated
	}

	public void AddEventNotification()
	{
		var events = GetEvents();
		if (events == null)
			return;
		for (int i = 0; i < events.Count; i++)
		{
			// Schedules one notification per visible sale, one hour before its end. GetEvents sets
			// endTime on every event it returns.
			StarGameManager.Instance.GetComponent<StarNotificationManager>().AddOneTimeSaleNotification(events[i].endTime.Value.AddHours(-1));
		}
	}
}
