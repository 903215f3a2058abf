/*
 * Runs one timed collection event for the player. A server message writes the event name, time
 * window and enabled flag into element 0 of the saved WeekendEvents. The event's definition lives
 * in CSV column lists named "events:*", indexed by row. GetCurrentEvent matches the saved name
 * against the "events:event_id" list and caches the parsed Event. Gameplay hooks add points or
 * spawn doobers while the event is between its start and 60 seconds past its end. Points fill four
 * reward tiers in sequence, and claiming a tier sets a saved flag and grants its rewards.
 */
using System.Diagnostics;
using UnityEngine;
using pellaNo.Manager;
using DateTime = System.DateTime;
using TimeSpan = System.TimeSpan;
using pellaNo;
using PlayerSave;
using AppProtos;
using pellaNo.GameSystems;

public class StarEventManager : MonoBehaviour
{


	// singleton stuffs
	public static StarEventManager Instance
	{
		// Looks up the component on the StarGameManager object on every access; returns null when
		// there is no manager.
		get {
			StarGameManager gameManager = StarGameManager.Instance;
			return gameManager == null ? null :gameManager.GetComponent<StarEventManager>();
		}
	}
	// singleton stuffs

	public const int kMaxNumRewards = 4;
	
	/// <summary>
	/// Seconds after endTime during which the gameplay hooks still count toward the event.
	/// </summary>
	private const double endOfEventLeeway = 60.0;


	/// <summary>
	/// One CSV row, as parsed by GetEvent; key is the event_id, filled in by GetCurrentEvent.
	/// </summary>
	public class Event
	{
		public enum ECollectType
		{
			premSpend=0,
			giveGifts,
			completeStory,
			datesHangouts,
		}

		public class RewardItem
		{
			
			public float collectAmount;
			public string primaryRewardBoy;
			public int primaryRewardBoyStyle;
			public string primaryRewardGirl;
			public int primaryRewardGirlStyle;
			public float primaryRewardCurrency;
			public string primaryRewardCurrencyType;

			public float secondaryRewardCurrency;
			public string secondaryRewardCurrencyType;
		}

		public string key;
		public System.DateTime liveTime;
		public string desc;
		public string desc_hasntStarted;
		public ECollectType collectType;
		/// <summary>
		/// GetEvent fills all four tiers or returns null. Each collectAmount is the extra points a
		/// tier needs after the previous tiers, not a running total.
		/// </summary>
		public RewardItem[] rewardItems=new RewardItem[kMaxNumRewards];

		public StarEventTopImage.CsvInfo topImageInfo;

		/// <summary>
		/// Multiplies doober counts in SpawnEventDoobers; GetEvent sets it to 1 when the column is
		/// missing or not positive.
		/// </summary>
		public float autoDooberAmountScalar;

		/// <summary>
		/// Sum of all tier amounts, used as the cap for pointsCollected; tiers of 10, 20, 30 and 40
		/// give 100.
		/// </summary>
		public float GetTotalCollectAmount()
		{
			float temp = 0;
			for (int i = 0; i < rewardItems.Length; i++)
			{
				temp += rewardItems[i].collectAmount;
			}
			return temp;
		}
	}
	
	/// <summary>
	/// Wraps a saved WeekendEvent record. Every setter writes through and calls DemandSave, so
	/// setting several properties requests several saves. Times are stored as raw Ticks and read
	/// back with FromBinary.
	/// </summary>
	public class EventSave
	{
		private WeekendEvent eventSave;

		public EventSave(WeekendEvent es)
		{
			eventSave = es;
		}

		/// <summary>
		/// Blocks construction without a backing record.
		/// </summary>
		private EventSave()
		{
		}

		public string name { get { return eventSave.name; } set { eventSave.name = value; StarGameManager.Instance.DemandSave(); } }
		public bool isEnabled { get { return eventSave.isEnabled; } set { eventSave.isEnabled = value; StarGameManager.Instance.DemandSave(); } }
		public float pointsCollected { get { return eventSave.pointsCollected; } set { eventSave.pointsCollected = value; StarGameManager.Instance.DemandSave(); } }
		public float pointsCollectedLast { get { return eventSave.pointsCollectedLast; } set { eventSave.pointsCollectedLast = value; StarGameManager.Instance.DemandSave(); } }
		public DateTime startTime { get { return DateTime.FromBinary(eventSave.startTime); } set { eventSave.startTime = value.Ticks; StarGameManager.Instance.DemandSave(); } }
		public DateTime endTime { get { return DateTime.FromBinary(eventSave.endTime); } set { eventSave.endTime = value.Ticks; StarGameManager.Instance.DemandSave(); } }

		/// <summary>
		/// Per-tier claimed flags. Reads outside the stored list return false. Writes outside 0..3
		/// are ignored, and a write first pads the list with false up to four entries.
		/// </summary>
		public bool this[int i]
		{
			get { return i < 0 || i >= eventSave.rewardCollected.Count ? false : eventSave.rewardCollected[i]; }
			set
			{
				if(i<0 || i>= kMaxNumRewards)
					return;
				while(eventSave.rewardCollected.Count < kMaxNumRewards){
					eventSave.rewardCollected.Add(false);
				}
				eventSave.rewardCollected[i] = value;
				StarGameManager.Instance.DemandSave();
			}
		}

	}


	/// <summary>
	/// currentEvent caches the last parsed event. lastCheckTime limits rechecks to once a second.
	/// debugEventName is consumed by the next GetCurrentEventSave call.
	/// </summary>
	private Event currentEvent;
	private System.DateTime lastCheckTime=System.DateTime.MinValue;
	private string debugEventName;


	/// <summary>
	/// Any existing progress is kept when the title matches the saved one. A different title
	/// replaces the save and wipes points and claims, unless the saved event ends later, in which
	/// case the message is ignored.
	/// </summary>
	public void HandleServerMessage(NotificationServerEvent serverEventMessage)
	{ 
		// ack
		StarAckProcess.AckMessage( serverEventMessage.id.ToString(), AckEntry.NotificationType.NotificationServerEvent );

		// now process
		System.DateTime currentDateTime = gtHelpers.GetCurrentTimeDateTime();
		// Unix dates are converted here; a startDate of 0 is handled below as a special case.
		System.DateTime nEventStartDate = gtHelpers.FromUnixTime(serverEventMessage.startDate);
		System.DateTime nEventEndDate = gtHelpers.FromUnixTime(serverEventMessage.endDate);

		// fakez
		if(serverEventMessage.startDate == 0)
		{
			// A zero startDate produces a four-minute window centred on now, and the UTC offset
			// below is not applied to it.
			nEventStartDate = currentDateTime - (System.TimeSpan.FromMinutes(2.0));
			nEventEndDate = currentDateTime + (System.TimeSpan.FromMinutes(2.0));
		}

		// UTC offset
		System.TimeSpan timeOffset = System.DateTime.UtcNow - System.DateTime.Now;
		// The offset is UtcNow minus local Now; on a device at UTC+2 it is -2 hours, and that is
		// added to both dates.
		if(serverEventMessage.startDate != 0)
		{
			nEventStartDate += timeOffset;
			nEventEndDate += timeOffset;
		}

		if (currentDateTime > nEventEndDate) 
		{
			return;
		}

		WeekendEvents events = StarPlayerInfo.Instance.m_WeekendEvents;
		EventSave newEvent = null;
		string eventName = serverEventMessage.title;
		// Only element 0 of the saved list is ever compared or used.
		if (events.events.Count > 0)
		{
			EventSave eventSave=new EventSave(events.events[0]);
			if (eventName == eventSave.name)
			{
				newEvent = eventSave; // different update to the same event
			}
			else if(nEventEndDate < eventSave.endTime)
			{
				// An older event with a different title never overwrites a newer saved one.
				return; // client already has a later event
			}

		}

		if (newEvent == null)
		{
			// Creates a fresh record, and clearing the list removes the previous event's points
			// and claim flags.
			WeekendEvent newSave = new WeekendEvent(); // clear all save data if the name is different or if the end date is later than the one saved
			events.events.Clear();
			events.events.Add(newSave);
			newEvent = new EventSave(newSave);
		}

		newEvent.name = eventName;
		newEvent.startTime = nEventStartDate;
		newEvent.endTime = nEventEndDate;

		// Only the exact message "disable_event" disables; any other message re-enables, including
		// one for an already disabled event.
		if (serverEventMessage.message == "disable_event")
		{
			newEvent.isEnabled = false;
		}
		else
		{
			newEvent.isEnabled = true;
		}
	}

	/// <summary>
	/// Returns a wrapper over saved element 0, or null when nothing is saved. A pending debug name
	/// instead replaces the save with an event starting in 1 minute and lasting to 1 hour from now,
	/// and forces the feature flag on. The name is then cleared, so this happens once, for
	/// whichever caller comes first.
	/// </summary>
	public EventSave GetCurrentEventSave()
	{
		WeekendEvents events = StarPlayerInfo.Instance.m_WeekendEvents;
		WeekendEvent weekendEvent = events.events.Count > 0 ? events.events[0] : null;
		EventSave eventSave = null;
		if (!string.IsNullOrEmpty(debugEventName))
		{
			// make a debug save
			weekendEvent = new WeekendEvent();
			events.events.Clear();
			events.events.Add(weekendEvent);
			eventSave = new EventSave(weekendEvent);
			eventSave.isEnabled = true;
			eventSave.name = debugEventName;
			eventSave.startTime = gtHelpers.GetCurrentTimeDateTime() + System.TimeSpan.FromMinutes(1.0);
			eventSave.endTime = gtHelpers.GetCurrentTimeDateTime() + System.TimeSpan.FromHours(1.0);

			gtVariableTable.SetValue(gtHelpers.Hash("weekendevents_enabled"), 1); // fakez
			debugEventName = null;
		}
		else if (weekendEvent != null) // make one with the current save
		{
			eventSave = new EventSave(weekendEvent);
		}
		return eventSave;
	}

	/// <summary>
	/// Finds the events:setvarOnStart value on the row whose events:event_id equals key and sets
	/// that variable to 1. It repeats on every uncached GetCurrentEvent after the start time.
	/// </summary>
	private void DoEventSetVar(string key)
	{
		string setVar = gtVariableTable.ListManager.GetItemBasedOnKey("events:event_id", key, "events:setvarOnStart");
		if(fdebug.weekendEvents) LogManager.fLog("StarEventManager", ">>> DoEventSetVar("+key+") ["+setVar+"]");
		if (!string.IsNullOrEmpty(setVar))
		{
			
			gtVariableTable.SetValue(setVar, 1);
		}
	}
	
	/// <summary>
	/// In-memory record of which event key last auto-popped and when; it is not saved.
	/// </summary>
	DidAutoPopup didAutoPopup=new DidAutoPopup();
	class DidAutoPopup
	{
		public DateTime lastPopupTime;
		public string key;
	}
	/// <summary>
	/// Returns true when nothing has popped, when a different event popped, or when the last popup
	/// is older than the design value. With the default of 120 minutes, a popup 130 minutes ago
	/// gives true.
	/// </summary>
	public bool ShouldDoAutoPopup()
	{
		Event evt = GetCurrentEvent();
		if (evt == null)
		{
			didAutoPopup.key = null;
			return false;
		}

		if (string.IsNullOrEmpty(didAutoPopup.key))
		{
			return(true); // never shown, show it
		}

		if (didAutoPopup.key != evt.key)
		{
			return true; // different event, show it
		}

		float lingerMinutes = DesignVariables.GetValue<int>("WeekendEventAutoPopupExpireTime_Minues", 120);

		if (gtHelpers.GetCurrentTimeDateTime() - didAutoPopup.lastPopupTime > System.TimeSpan.FromMinutes(lingerMinutes))
		{
			return true; // popup has expired, show it
		}

		return false;
	}

	/// <summary>
	/// Callers report a shown popup here, which restarts the expiry window for the current event's
	/// key.
	/// </summary>
	public void NotifyDidAutoPopup()
	{
		Event evt = GetCurrentEvent();
		if (evt == null)
		{
			didAutoPopup.key = null;
			return;
		}

		didAutoPopup.key = evt.key;
		didAutoPopup.lastPopupTime = gtHelpers.GetCurrentTimeDateTime();
	}

	/// <summary>
	/// Also resets lastCheckTime, so the next GetCurrentEvent call rereads the CSV and the save.
	/// </summary>
	public void ResetAutoPopupTimers()
	{
		lastCheckTime = System.DateTime.MinValue;
		didAutoPopup.key = null;
	}


	/// <summary>
	/// The result stays cached within one second of the last check, or until server time is known.
	/// The event is returned before its start time as well. After the end it is still returned
	/// while any unlocked tier is unclaimed, so rewards can be picked up late.
	/// </summary>
	public Event GetCurrentEvent()
	{
		if (!gtHelpers.ServerTimeHasBeenSet || (System.DateTime.UtcNow - lastCheckTime).TotalSeconds < 1.0)
		{
			return currentEvent; // only check once per second or if server time is not set yet
		}

		lastCheckTime = System.DateTime.UtcNow;

		// The early null returns below leave currentEvent as it was.
		SList eventIds = gtVariableTable.ListManager.GetList(gtHelpers.Hash("events:event_id"));
		if (eventIds == null || eventIds.numItems == 0)
			return null; // no csv events



		System.DateTime now = gtHelpers.GetCurrentTimeDateTime();
		EventSave save = GetCurrentEventSave();
		if (fdebug.weekendEvents) LogManager.fLog("StarEventManager", ">>> GetCurrentEvent() [eventIds.numItems="+eventIds.numItems+", now="+now+", autoPopupShown="+(save==null?"null":save[kMaxNumRewards-1].ToString())+"]");
		if (gtVariableTable.GetValue(gtHelpers.Hash("weekendevents_enabled")) == 0)
		{
			return null; // feature is turned off
		}
		if (fdebug.weekendEvents) LogManager.fLog("StarEventManager", ">> weekendevents_enabled");

		if (save == null)
		{
			return null; // not been one yet
		}

		if (!save.isEnabled)
		{
			return null; // event disabled by server message
		}


		Event resultEvent = null;
		// Scanning from the last row means a duplicated id resolves to its last row.
		for (int i = eventIds.numItems-1; i >= 0; i--) // new events will always be on top
		{
			if (eventIds[i] == save.name)
			{
				// The cached Event is reused when the key still matches, so the CSV is only
				// reparsed when the event changes.
				if (currentEvent != null && eventIds[i] == currentEvent.key)
				{
					resultEvent = currentEvent;
				}
				else
				{
					resultEvent = GetEvent(i);
					if (resultEvent != null)
					{
						resultEvent.key = eventIds[i];
					}
				}
					
				break;
			}
		}

		currentEvent = resultEvent;
		if (fdebug.weekendEvents) LogManager.fLog("StarEventManager", ">>>>> result event=" + (currentEvent == null ? "null" : currentEvent.key));

		if (currentEvent == null)
		{
			return null; // currentEvent not found in CSV?
		}

		// This check reads currentEvent, which is assigned just above, through
		// GetNumUnlockedPanelsForCurrentEvent.
		if (now > save.endTime && !HaveOneOrMoreUnclaimedRewardsForCurrentEvent()) // be sure to give rewards that haven't been picked up
		{
			if (fdebug.weekendEvents) LogManager.fLog("StarEventManager", ">>>>>>>>> past end date, it's been cleared!");
			currentEvent = null; // only clear if all rewards are collected.
			return null; // too old
		}

		if (now > save.startTime)
		{
			DoEventSetVar(currentEvent.key);
		}

		return currentEvent;
	}


	/// <summary>
	/// Reads row iEvent from the parallel events:* columns. desc, desc_hasntStarted, a known
	/// collect_type, a banner_key with an events_title record, and each tier's collect_amount_i,
	/// reward_prim_boy_i and reward_prim_girl_i are required, and any of them missing returns null.
	/// Tier indexes run from 0 to 3.
	/// </summary>
	private Event GetEvent(int iEvent)
	{
		Event currentEvent = new Event();
		
		string s = string.Empty;
		if(!TryGetString("events:desc", iEvent, out s))
		{
			return null;
		}
		currentEvent.desc = s;
		
		if(!TryGetString("events:desc_hasntStarted", iEvent, out s))
		{
			return null;
		}
		currentEvent.desc_hasntStarted = s;

		
		if(!TryGetString("events:collect_type", iEvent, out s))
		{
			return null;
		}

		// Unrecognised collect types reject the whole event.
		if(s == "prem_spend")
			currentEvent.collectType = Event.ECollectType.premSpend;
		else if(s == "give_gifts")
			currentEvent.collectType = Event.ECollectType.giveGifts;
		else if(s == "complete_story")
			currentEvent.collectType = Event.ECollectType.completeStory;
		else if (s == "dates_hangouts")
			currentEvent.collectType = Event.ECollectType.datesHangouts;
		else return null;

		float f = 0;
		if (TryGetFloat("events:autoDooberAmountScalar", iEvent, out f) && f > 0.0f)
		{
			currentEvent.autoDooberAmountScalar = f;
		}
		else
		{
			currentEvent.autoDooberAmountScalar = 1.0f;
		}

		string banner;
		if(!TryGetString("events:banner_key", iEvent, out banner))
		{
			return null;
		}

		currentEvent.topImageInfo = gtVariableTable.ListManager.GetRecord<StarEventTopImage.CsvInfo>("events_title", "key", banner);
		if (currentEvent.topImageInfo == null)
		{
			return null;
		}

		for (int i=0; i<kMaxNumRewards; ++i)
		{
			Event.RewardItem item = new Event.RewardItem();
			currentEvent.rewardItems[i] = item;

			float f2;
			if(!TryGetFloat("events:collect_amount_"+i, iEvent, out f2)){
				return null;
			}
			item.collectAmount = f2;


			
			if(!TryGetString("events:reward_prim_boy_"+i, iEvent, out s)){
				return null;
			}
			item.primaryRewardBoy = s;

	
			// Style values are parsed as floats and truncated, so "2.7" becomes 2. A missing style
			// column is still logged, because showErrors defaults to true.
			if( TryGetFloat("events:reward_prim_boy_style_"+i, iEvent, out f2)){
				item.primaryRewardBoyStyle = (int)f2;
			}
			
			if(!TryGetString("events:reward_prim_girl_"+i, iEvent, out s)){
				return null;
			}
			item.primaryRewardGirl = s;

			
			if(TryGetFloat("events:reward_prim_girl_style_"+i, iEvent, out f2)){
				item.primaryRewardGirlStyle = (int)f2;
			}

		
			// Currency columns are optional and silent, with showErrors false; a missing one
			// leaves the field at 0 or null.
			if(TryGetFloat("events:reward_prim_currency_"+i, iEvent, out f2, false)){
				item.primaryRewardCurrency = f2;
			}

	
			if(TryGetString("events:reward_prim_currency_type_"+i, iEvent, out s, false)){
				item.primaryRewardCurrencyType = s;
			}

		
			if(TryGetFloat("events:reward_sec_currency_"+i, iEvent, out f2, false)){
				item.secondaryRewardCurrency = f2;
			}

			
			if(TryGetString("events:reward_sec_currency_type_"+i, iEvent, out s, false)){
				item.secondaryRewardCurrencyType = s;
			}
		}

		return currentEvent;

	}


	/// <summary>
	/// Reads the cached currentEvent directly, so GetCurrentEvent must have run first. Returns 0
	/// when the save or the cache is missing or their names differ. numPointsCollectedAmount ends
	/// as the points left over past the last unlocked tier, not the total.
	/// </summary>
	public int GetNumUnlockedPanelsForCurrentEvent(bool useActualCollectedAmount, out float numPointsCollectedAmount, out float barProgress01)
	{
		numPointsCollectedAmount = 0;
		barProgress01 = 0;



		WeekendEvents events = StarPlayerInfo.Instance.m_WeekendEvents;
		EventSave eventSave = events.events.Count > 0 ? new EventSave(events.events[0]): null;
		if(eventSave == null){
			if (fdebug.weekendEvents) LogManager.fLog("StarEventManager", ">>> GetNumUnlockedPanelsForCurrentEvent() [eventSave == null]");
			return 0;
		}

		if(currentEvent == null){
			if (fdebug.weekendEvents) LogManager.fLog("StarEventManager", ">>> GetNumUnlockedPanelsForCurrentEvent() [currentEvent == null]");
			return 0;
		}

		if(currentEvent.key != eventSave.name){
			if (fdebug.weekendEvents) LogManager.fLog("StarEventManager", ">>> GetNumUnlockedPanelsForCurrentEvent() [currentEvent.key("+currentEvent.key+") != eventSave.name("+eventSave.name+")]");
			return 0;
		}



		int result = 0;
		numPointsCollectedAmount = useActualCollectedAmount ? eventSave.pointsCollected : eventSave.pointsCollectedLast;
		barProgress01 = 0;

		for(int i=0; i<kMaxNumRewards; ++i)	
		{
			float reqPointCount = currentEvent.rewardItems[i].collectAmount;
			// The 0.001 tolerance absorbs float rounding. Trace with tiers 10, 20, 30, 40 and 35
			// points: tier 0 unlocks with 25 left; tier 1 unlocks with 5 left; tier 2 adds 0.25 ×
			// 5/30 to the bar. The result is 2, with bar ≈ 0.542.
			if(numPointsCollectedAmount + 0.001f >= reqPointCount){
				result++;
				barProgress01 += 1.0f / kMaxNumRewards;
			}
			else {
				float  rew2Progress = numPointsCollectedAmount / reqPointCount;
				barProgress01 += 1.0f / kMaxNumRewards * rew2Progress;
				break;
			}
			// Tiers are incremental, so each unlocked tier's cost is removed before the next tier
			// is tested.
			numPointsCollectedAmount -= reqPointCount;
		}


		return result;
	}


	/// <summary>
	/// True when any tier unlocked by the actual points still has its claimed flag false.
	/// </summary>
	public bool HaveOneOrMoreUnclaimedRewardsForCurrentEvent()
	{
		EventSave save= GetCurrentEventSave();
		if (save == null)
			return false;

		float numPointsCollectedAmount, barProgress01;
		int num = GetNumUnlockedPanelsForCurrentEvent(true, out numPointsCollectedAmount, out barProgress01);

		bool result = false;
		for(int i = 0; i < num; ++i)
		{
			if(!save[i]){
				result = true;
				break;
			}

		}
		if (fdebug.weekendEvents) LogManager.fLog("StarEventManager", ">>> HaveOneOrMoreUnclaimedRewardsForCurrentEvent() [result="+result+"]");

		return result;
	}


	/// <summary>
	/// Only social projects with a performance rating of at least 1.0 count. They count only for a
	/// datesHangouts event that has started and is no more than endOfEventLeeway seconds past its
	/// end. Each one spawns one scaled doober.
	/// </summary>
	public void OnProjectComplete(pellaNo.GameSystems.ProjectInstance projectInstance)
	{

		if(!projectInstance.isSocial) return;


		EventSave save = GetCurrentEventSave();
		if(save == null) return;



		Event evt = GetCurrentEvent();
		if(evt == null) return;

		if((save.startTime - gtHelpers.GetCurrentTimeDateTime()).TotalSeconds > 0.0)
			return;
		if((gtHelpers.GetCurrentTimeDateTime() - save.endTime).TotalSeconds > endOfEventLeeway)
			return;


		if(evt.collectType != Event.ECollectType.datesHangouts)
			return;


		if (projectInstance.basicData.performanceRating < 1.0f)
			return;

		SpawnEventDoobers(evt, 1);


	}

	/// <summary>
	/// For a premSpend event, the spent amount is credited as points one for one.
	/// </summary>
	public void OnSpendPrem(int amount)
	{
		EventSave save = GetCurrentEventSave();
		if(save == null) return;

		Event evt = GetCurrentEvent();
		if(evt == null) return;

		if((save.startTime - gtHelpers.GetCurrentTimeDateTime()).TotalSeconds > 0.0)
			return;
		if((gtHelpers.GetCurrentTimeDateTime() - save.endTime).TotalSeconds > endOfEventLeeway)
			return;
		if(evt.collectType != Event.ECollectType.premSpend)
			return;

		OnCollectEventReward(amount);
	}

	/// <summary>
	/// This method has no collect-type check. Points are capped at the event total, so a total of
	/// 100, 95 points and an amount of 10 give 100.
	/// </summary>
	public void OnCollectEventReward(int amount)
	{
		EventSave save = GetCurrentEventSave();
		if(save == null) return;

		Event evt = GetCurrentEvent();
		if(evt == null) return;

		if((save.startTime - gtHelpers.GetCurrentTimeDateTime()).TotalSeconds > 0.0)
			return;
		if((gtHelpers.GetCurrentTimeDateTime() - save.endTime).TotalSeconds > endOfEventLeeway)
			return;
		float totalCollect = evt.GetTotalCollectAmount();
		save.pointsCollected = Mathf.Min(save.pointsCollected + amount, evt.GetTotalCollectAmount());
	}

	/// <summary>
	/// For a giveGifts event, the earned style points become the doober count.
	/// </summary>
	public void OnEarnGiftStyle(int stylePoints)
	{
		EventSave save = GetCurrentEventSave();
		if(save == null) return;

		Event evt = GetCurrentEvent();
		if(evt == null) return;

		if((save.startTime - gtHelpers.GetCurrentTimeDateTime()).TotalSeconds > 0.0)
			return;
		if((gtHelpers.GetCurrentTimeDateTime() - save.endTime).TotalSeconds > endOfEventLeeway)
			return;
		if(evt.collectType != Event.ECollectType.giveGifts)
			return;

		SpawnEventDoobers(evt, stylePoints);
	}


	private void SpawnEventDoobers(Event evt, int amount)
	{
		// The product is truncated: 3 × 1.5 gives 4, and 1 × 0.2 gives 0.
		amount = (int)( amount * evt.autoDooberAmountScalar );

		// Rewards are spawned at the scene camera's position under the reward type "eventreward".
		pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.GenerateReward(pellaNo.Objects.SceneCamera.Instance.transform.position, "eventreward", amount, -1);
	}

	/// <summary>
	/// The primary reward depends on the player's m_isBoy. A "currency_" prefix grants the tier's
	/// primary currency amount and type; any other name is given as clothing. Style and secondary
	/// currency follow, with amounts truncated to int.
	/// </summary>
	public void OnClaimRewardClick(int whichReward)
	{
		Event evt = GetCurrentEvent();
		if(evt == null) return;

		if(whichReward < 0 || whichReward >= evt.rewardItems.Length) return;

		EventSave save = GetCurrentEventSave();
		if(save == null) return;

		// The claimed flag is set before any grant, and also when the primary reward is empty.
		save[whichReward] = true;

		Event.RewardItem claim = evt.rewardItems[whichReward];

		string primaryReward = StarPlayerInfo.Instance.m_isBoy ? claim.primaryRewardBoy : claim.primaryRewardGirl;

		// An empty primary reward also skips the style and secondary rewards below.
		if(string.IsNullOrEmpty(primaryReward)) return;

		// The analytics source event is sent even when the currency grant is skipped.
		if(primaryReward.StartsWith("currency_"))
		{
			if(claim.primaryRewardCurrency > 0 && !string.IsNullOrEmpty(claim.primaryRewardCurrencyType))
			{
				StarPlayerInfo.Instance.Reward(claim.primaryRewardCurrencyType, (int)claim.primaryRewardCurrency);
			}
			StarAnalyticsEvents.SourceEvent( claim.primaryRewardCurrencyType, "EVENT", evt.key, (int)claim.primaryRewardCurrency );
		}
		else
		{
			StarPlayerInfo.giftClothing(primaryReward);
			StarAnalyticsEvents.ItemSourceEvent("clothing", "EVENT", evt.key, primaryReward, 1);
		}

		int styleReward = StarPlayerInfo.Instance.m_isBoy ? claim.primaryRewardBoyStyle : claim.primaryRewardGirlStyle;
		if(styleReward > 0)
		{
			StarPlayerInfo.Instance.Reward("style", styleReward);
		}

		if(claim.secondaryRewardCurrency > 0 && !string.IsNullOrEmpty(claim.secondaryRewardCurrencyType))
		{
			StarPlayerInfo.Instance.Reward(claim.secondaryRewardCurrencyType, (int)claim.secondaryRewardCurrency);
		}
	}


	// debug

	public string DebugResetEvent(string eventName)
	{
		// Sets a pending debug event, then forces a recheck so that GetCurrentEventSave builds its
		// one-hour save immediately. An empty name picks the last id in the list, and an unknown
		// name is rejected. The return value is a status message.
		SList eventIds = gtVariableTable.ListManager.GetList(gtHelpers.Hash("events:event_id"));
		if (eventIds == null || eventIds.numItems == 0)
			return "Couldn't get event_id list..";

		if(string.IsNullOrEmpty(eventName))
		{
			eventName = eventIds[eventIds.items.Length-1]; // last event in list seems sorted by date..
		}
		else if(System.Array.IndexOf(eventIds.items, eventName) == -1)
		{
			return "No event with name: " + eventName;
		}
		
		debugEventName = eventName;
		lastCheckTime = System.DateTime.MinValue;
		GetCurrentEvent();
		return "Debug test event set to: " + debugEventName;
		
	}

	/// <summary>
	/// The total is clamped to 0..event total, so a negative amount removes points.
	/// </summary>
	public void DebugAddEventPoints(float amount)
	{
		Event evt = GetCurrentEvent();
		if(evt == null) return;

		EventSave save = GetCurrentEventSave();
		if(save == null) return;

		float totalCollect = evt.GetTotalCollectAmount();

		amount = Mathf.Clamp(save.pointsCollected + amount, 0f, totalCollect);
		save.pointsCollected = amount;


	}



	public void DebugHalveRemainingTime()
	{
		EventSave save= GetCurrentEventSave();
		if (save == null)
			return;

		// The end moves to the midpoint between now and the end: 4 hours left becomes 2. If the
		// event is already 2 hours past its end, the end moves 1 hour later.
		save.endTime = save.endTime - TimeSpan.FromTicks((save.endTime - gtHelpers.GetCurrentTimeDateTime()).Ticks / 2);
	}



	/// <summary>
	/// The next uncached GetCurrentEvent call reparses the CSV row.
	/// </summary>
	public void ClearCachedEvent()
	{
		currentEvent = null; // used for debugging
	}


	// utility functions

	public static bool TryGetString(string fileAndKey, int idx, out string val, bool showErrors=true)
	{
		// Looks up the column list by its hashed "file:key" name and returns row idx. An empty
		// key, a missing list or an index out of range returns false with val null, and is logged
		// when showErrors is true.
		val = null;

		if(string.IsNullOrEmpty(fileAndKey))
		{
			return false;
		}

		SList list = gtVariableTable.ListManager.GetList(gtHelpers.Hash(fileAndKey));
		if(list == null)
		{
			if(showErrors)
				LogManager.fLog("StarEventManager", "Error! {0} is null!", fileAndKey );
			return false;
		}
		if(idx < 0 || idx >= list.numItems)
		{
			if(showErrors)
				LogManager.fLog("StarEventManager", "Error! Tried to access field {0} at idx {1} but only has {2}", fileAndKey, idx, list.numItems);
			return false;
		}

		val = list[idx];
		return true;
	}

	/// <summary>
	/// Same lookup as TryGetString, then parses the cell; val is 0 whenever false is returned.
	/// </summary>
	public static bool TryGetFloat(string fileAndKey, int idx, out float val, bool showErrors=true)
	{
		val = 0f;

		if(string.IsNullOrEmpty(fileAndKey))
		{
			return false;
		}

		SList list = gtVariableTable.ListManager.GetList(gtHelpers.Hash(fileAndKey));
		if(list == null)
		{
			if(showErrors)
				LogManager.fLog("StarEventManager", "Error! {0} is null!", fileAndKey );
			return false;
		}
		if(idx < 0 || idx >= list.numItems)
		{
			if(showErrors)
				LogManager.fLog("StarEventManager", "Error! Tried to access field {0} at idx {1} but only has {2}", fileAndKey, idx, list.numItems);
			return false;
		}

		// InvariantCulture makes "1.5" parse the same on every device locale, and AllowThousands
		// lets "1,500" read as 1500.
		if(!float.TryParse(list[idx], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out val))
		{
			if(showErrors)
				LogManager.fLog("StarEventManager", "Error! Failed to parse float from '{0}'!", list[idx]);
			return false;
		}

		return true;

	}



	
}
