/*
 * Builds and sends the game's analytics events. Each public event method fills a fresh
 * string-to-string dictionary with shared context groups and event-specific fields, then passes it
 * with fixed category and type strings to StarAnalytics.AnalyticEvent, or to StarAnalytics.LogIAP
 * for a successful purchase. The private Add...Group helpers each write a fixed set of keys into
 * that dictionary. Most events combine player state from StarPlayerInfo.Instance, the app version
 * and the A/B test names. Many events send nothing when StarPlayerInfo reports no player data,
 * while others send regardless. The questStart, questFinish and tutorialStep adapters unpack
 * positional quest event parameters into the matching event methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarAnalyticsEvents
{
    /// <summary>
    /// Holds no state. Every other member is static, so callers use the events without creating an
    /// instance.
    /// </summary>
    public StarAnalyticsEvents()
    {

    }

    // Helpers for cleanup
	public static KeyValuePair<string,object> Param(string key, object obj)
	{
		return new KeyValuePair<string, object>(key,obj);
	}
    /// <summary>
    /// String-valued counterpart of Param, returning a KeyValuePair&lt;string, string&gt; built
    /// from key and val unchanged.
    /// </summary>
    public static KeyValuePair<string, string> KParam(string key, string val)
    {
        return new KeyValuePair<string, string>(key, val);
    }

    // App Status
    public static void AppStartEvent()
    {
        // The dictionary is filled before the player-data check below. When no player data exists,
        // AddPlayerStateGroup adds nothing, and the early return then drops the dictionary without
        // sending.
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        
        // APP_START is sent only once StarPlayerInfo reports player data. m_ProjectsComplete fills
        // the first numeric argument and 0 the second, the same pattern most events in this class
        // follow.
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent("APP_START", "APP", "APP_START", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        }
    }

    /// <summary>
    /// errorType takes the first string argument, which the other APP events fill with a fixed
    /// name. Each distinct error string is therefore reported separately under the APP_CRASH type.
    /// Nothing is sent without player data.
    /// </summary>
    public static void AppCrashEvent(string errorType)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(errorType, "APP", "APP_CRASH", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        }
    }
    
    /// <summary>
    /// Same shape as AppStartEvent: context groups first, then SESSION_START is sent only if player
    /// data exists.
    /// </summary>
    public static void SessionStartEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent("SESSION_START", "APP", "SESSION_START", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        }
    }

    /// <summary>
    /// Mirrors SessionStartEvent with the SESSION_STOP name and type, under the same player-data
    /// condition.
    /// </summary>
    public static void SessionStopEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent("SESSION_STOP", "APP", "SESSION_STOP", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        }
    }

    /// <summary>
    /// Sends a GAME_PLAYER_INFO snapshot whose content is entirely the player-state, version and
    /// A/B groups. It is skipped without player data.
    /// </summary>
    public static void GamePlayerInfoEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent("GAME_PLAYER_INFO", "APP", "GAME_PLAYER_INFO", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        }
    }

    /// <summary>
    /// Adds only the A/B group, with no player-state or version fields and no player-data check.
    /// testGroup fills the numeric argument that other events give to m_ProjectsComplete.
    /// </summary>
    public static void ABTestEvent(string testName, int testGroup)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent(testName, "APP", "AB_TEST", testGroup, 0, accessedData);
    }

    // Nav Events

    // Product Links
    public static void MusicLinkEvent()
    {
        // This event has no player-data check. Without player data it still goes out, carrying
        // only the ver, test_group and test_name keys.
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("CLICK_TO_ARTIST_STORE", "NAV", "CLICK_TO_ARTIST_STORE", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// Same shape as MusicLinkEvent under the CLICK_TO_FASHION_PARTNER name and type. It is also
    /// sent whether or not player data exists.
    /// </summary>
    public static void JuicyLinkEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("CLICK_TO_FASHION_PARTNER", "NAV", "CLICK_TO_FASHION_PARTNER", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    // IAP Events
    public static void IAPAddCurrencyEvent(string linkLocation)
    {
        // The IAP group is added with every text field empty and amount 0. Because AddIAPGroup
        // joins iapType and iapAmount for iap_pack, this event's iap_pack is "_0".
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        // linkLocation does not go into the dictionary. It only becomes the first string argument
        // of the send below.
        AddIAPGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(linkLocation, "IAP", "IAP_ADD_CURRENCY_CLICKED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        }
    }

    /// <summary>
    /// cost fills the second numeric argument. iapAmount defaults to 0, which ends up in iap_pack,
    /// so type "gems" with no amount records "gems_0".
    /// </summary>
    public static void IAPPurchaseClickedEvent(string iapOrigin, string iapPackName, string iapType, int cost, int iapAmount = 0)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData,string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        // fail_code and iap_clickthru stay empty for a click. Only IAPFailEvent supplies a fail
        // code.
        AddIAPGroup(iapOrigin, string.Empty, iapPackName, iapType, string.Empty, iapAmount, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(iapPackName, "IAP", "IAP_PURCHASE_CLICKED", StarPlayerInfo.Instance.m_ProjectsComplete, cost, accessedData);
        }
    }

    /// <summary>
    /// Same payload as IAPPurchaseClickedEvent, sent under IAP_CANCEL_CLICKED so clicks and cancels
    /// can be compared per pack.
    /// </summary>
    public static void IAPCancelClickedEvent(string iapOrigin, string iapPackName, string iapType, int cost, int iapAmount = 0)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddIAPGroup(iapOrigin, string.Empty, iapPackName, iapType, string.Empty, iapAmount, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(iapPackName, "IAP", "IAP_CANCEL_CLICKED", StarPlayerInfo.Instance.m_ProjectsComplete, cost, accessedData);
        }
    }

    public static void IAPFailEvent(string iapOrigin, string iapPackName, string iapType, string iapError, int cost, int iapAmount = 0)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        // iapError is the only caller-supplied fail_code in this class, so a failure can be told
        // apart from other IAP events in the payload.
        AddIAPGroup(iapOrigin, iapError, iapPackName, iapType, string.Empty, iapAmount, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(iapPackName, "IAP", "IAP_FAIL", StarPlayerInfo.Instance.m_ProjectsComplete, cost, accessedData);
        }
    }

    /// <summary>
    /// A successful purchase goes through StarAnalytics.LogIAP rather than AnalyticEvent. It passes
    /// the decimal cost_dollars and the pack name instead of the numeric arguments the other IAP
    /// events use.
    /// </summary>
    public static void IAPSuccessEvent(string iapOrigin, string iapPackName, string iapType, decimal cost_dollars, int iapAmount = 0)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddIAPGroup(iapOrigin, string.Empty, iapPackName, iapType, string.Empty, iapAmount, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            // Application.loadedLevelName supplies the current scene name. The player's premium
            // and cash balances and the game time (cast to int) are passed alongside the context
            // dictionary.
            StarAnalytics.LogIAP(cost_dollars, iapPackName, Application.loadedLevelName, string.Empty, string.Empty, StarPlayerInfo.Instance.m_Prem, StarPlayerInfo.Instance.m_Cash, (int)StarPlayerInfo.Instance.m_GameTime, accessedData);
        }
    }

    /// <summary>
    /// Same context and IAP fields as a purchase click, sent under IAP_OOC with cost in the second
    /// numeric argument.
    /// </summary>
    public static void IAPOOCEvent(string iapOrigin, string iapPackName, int amountNeeded, string iapType, int cost, int iapAmount = 0)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddIAPGroup(iapOrigin, string.Empty, iapPackName, iapType, string.Empty, iapAmount, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(iapPackName, "IAP", "IAP_OOC", StarPlayerInfo.Instance.m_ProjectsComplete, cost, accessedData);
        }
    }

    // Eco Events
    public static void SinkEvent(string cur, string sinkGrandCategory, string sinkCategory, string sinkName, int amount, string destination = "self")
    {
		// A zero amount returns before any work, so no sink event is ever recorded for a free
		// spend.
		if (amount == 0)
		{
			return;
		}
        // Maps currency ids to codes: "cash" to SC, "prem" to HC and "third" to TC. Any other
        // string, including a differently cased one such as "Cash", passes through unchanged,
        // giving an event type like "Cash_SINK".
        string currency = string.Empty;
        if (cur == "cash")
        {
            currency = "SC";
        }
        else if (cur == "prem")
        {
            currency = "HC";
        }
        else if (cur == "third")
        {
            currency = "TC";
        }
        else
        {
            currency = cur;
        }
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData,string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        // Fills the sink side of the eco group: source fields stay empty, item and item_category
        // carry the sink, and dest defaults to "self".
        AddEcoGroup(string.Empty, string.Empty, sinkName, sinkCategory, currency, amount, destination, ref accessedData);
        // There is no player-data check here, unlike SourceEvent, so a sink is sent even when the
        // player-state keys are absent. The extra string argument is PAYERS when m_TimesMonetized
        // is above 0 (one purchase gives PAYERS, none gives NONPAYERS), and amount fills the
        // second numeric argument.
        StarAnalytics.AnalyticEvent(sinkGrandCategory, "ECO",currency + "_SINK", StarPlayerInfo.Instance.m_TimesMonetized > 0 ? "PAYERS" : "NONPAYERS", StarPlayerInfo.Instance.m_ProjectsComplete, amount, accessedData);
    }

    public static void SourceEvent(string cur, string sourceType, string source, int amount)
    {
		// Same zero-amount guard as SinkEvent.
		if (amount == 0)
		{
			return;
		}
        // Uses the same currency mapping as SinkEvent, so "prem" gives the event type "HC_SOURCE".
        string currency = string.Empty;
        if (cur == "cash")
        {
            currency = "SC";
        }
        else if (cur == "prem")
        {
            currency = "HC";
        }
        else if (cur == "third")
        {
            currency = "TC";
        }
        else
        {
            currency = cur;
        }
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        // Fills the source side of the eco group: item, item_category and dest stay empty.
        AddEcoGroup(sourceType, source, string.Empty, string.Empty, currency, amount, string.Empty, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(source, "ECO",currency + "_SOURCE", StarPlayerInfo.Instance.m_ProjectsComplete, amount, accessedData);
        }
    }

    /// <summary>
    /// amount reaches the payload only through the eco group's amt key. The event's own second
    /// numeric argument is 0.
    /// </summary>
    public static void ItemRecommendEvent(string sinkCategory, string sinkName, int amount)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddEcoGroup(string.Empty, string.Empty, sinkName, sinkCategory, string.Empty, amount, string.Empty, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent("ITEM_RECOMMEND", "ECO", "ITEM_RECOMMEND", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        }
    }

    /// <summary>
    /// Same payload as ItemRecommendEvent, so a recommendation and a click on it carry identical
    /// item fields and differ only in name and type.
    /// </summary>
    public static void ItemRecommendClickedEvent(string sinkCategory, string sinkName, int amount)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddEcoGroup(string.Empty, string.Empty, sinkName, sinkCategory, string.Empty, amount, string.Empty, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent("ITEM_RECOMMEND_CLICKED", "ECO", "ITEM_RECOMMEND_CLICKED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        }
    }

    /// <summary>
    /// The eco group's cur is the literal lowercase "hc", which differs from the upper-case codes
    /// SinkEvent and SourceEvent derive. Queries matching on cur must allow for both.
    /// </summary>
    public static void CharmDecisionEvent(string ChatFile, int choiceIndex, bool charmChosen, int amount)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddEcoGroup(string.Empty, string.Empty, string.Empty, string.Empty, "hc", amount, string.Empty, ref accessedData);
        // charmChosen becomes 1 or 0, both for the charmed key and for the event's second numeric
        // argument. amount is recorded twice, as amt and as charm_cost; the keys differ, so Add
        // does not collide.
        AddCharmGroup(ChatFile,choiceIndex,charmChosen?1:0,amount,ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(ChatFile, "ECO", "CHARM_DECISION", StarPlayerInfo.Instance.m_ProjectsComplete, charmChosen ? 1 : 0, accessedData);
        }
    }

    /// <summary>
    /// itemId is written into the eco group's cur key and is also passed as the extra string
    /// argument after the ECO type. itemCat fills the first string argument.
    /// </summary>
    public static void ItemSourceEvent(string itemCat, string sourceType, string source, string itemId, int amount)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddEcoGroup(sourceType, source, string.Empty, string.Empty, itemId, amount, string.Empty, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(itemCat, "ECO", "ITEM_SOURCE", itemId, StarPlayerInfo.Instance.m_ProjectsComplete, amount, accessedData);
        }
    }

    /// <summary>
    /// Unlike SinkEvent, this has no zero-amount guard, but it still sends nothing without player
    /// data.
    /// </summary>
    public static void ItemSinkEvent(string itemCat, string itemId, int amount)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddEcoGroup(string.Empty, string.Empty, string.Empty, string.Empty, itemId, amount, string.Empty, ref accessedData);
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        else
        {
            StarAnalytics.AnalyticEvent(itemCat, "ECO", "ITEM_SINK", itemId, StarPlayerInfo.Instance.m_ProjectsComplete, amount, accessedData);
        }
    }
	
    // Progression Events
    public static void MissionStartedEvent(string projectName, bool bonusGained, string projectType)
    {
        // projectType fills both the mt key of the player-state group and the first string
        // argument. projectName goes in as pid and as the extra string argument.
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup(projectType, ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddMIDGroup(projectName, ref accessedData);
        // Dictionary.Add throws ArgumentException on a repeated key. None of the groups used here
        // writes "bonus", so any group added to this event later must avoid that key.
        accessedData.Add("bonus", bonusGained ? "bonus_earned" : "no_style_bonus");
        StarAnalytics.AnalyticEvent(projectType, "PROG", "MISSION_STARTED", projectName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// No player-data check, so without player data only the version, A/B, pid and project keys are
    /// sent.
    /// </summary>
    public static void MissionCompletedEvent(string projectName, int stars, int style, int npcCount, string guestInfo, int npcCash, int npcSales, string consumable, string projectType, int energyUsed)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup(projectType, ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddMIDGroup(projectName, ref accessedData);
        // style is stored under the key "bonus", the same key MissionStartedEvent uses for its
        // text flag. The two events therefore put different kinds of value under "bonus".
        AddProjectInfoGroup(stars, style, npcCount, guestInfo, npcCash, npcSales, consumable, energyUsed, ref accessedData);
        StarAnalytics.AnalyticEvent(projectType, "PROG", "MISSION_COMPLETED", projectName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// stepName is used both as the tid key and as the first string argument. stepID takes the
    /// first numeric argument, which most events use for m_ProjectsComplete.
    /// </summary>
    public static void TutorialStepCompleteEvent(string stepName, int stepID)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddTutorialInfoGroup(stepName, ref accessedData);
        StarAnalytics.AnalyticEvent(stepName, "PROG", "TUTORIAL_STEP_COMPLETED", stepID, 0, accessedData);
    }

    /// <summary>
    /// newLevel fills the second numeric argument, so the level reached can be read without the
    /// player-state group.
    /// </summary>
    public static void LevelUpEvent(int newLevel)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("LEVEL_UP", "PROG", "LEVEL_UP", StarPlayerInfo.Instance.m_ProjectsComplete, newLevel, accessedData);
    }

    /// <summary>
    /// All the tier details travel in the dictionary. The event itself carries only the fixed "TS"
    /// strings, an empty extra string and 0.
    /// </summary>
    public static void TieredSpenderEvent(int tierLevel, string eventName, string eventType, int cost, string costRange)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddTieredSpenderGroup(tierLevel,eventName,eventType,cost,costRange,ref accessedData);
        StarAnalytics.AnalyticEvent("TS", "PROG", "TS", string.Empty, StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// fameTier fills the second numeric argument, like newLevel in LevelUpEvent.
    /// </summary>
    public static void FameUpEvent(int fameTier)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("OTHER", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("FAME_UP", "PROG", "FAME_UP", StarPlayerInfo.Instance.m_ProjectsComplete, fameTier, accessedData);
    }

    /// <summary>
    /// questName is written three times: as pid by AddMIDGroup, as qid by AddProgressionInfoGroup,
    /// and as the extra string argument. The keys differ, so no Add collides. mt is "quest".
    /// </summary>
    public static void QuestStartedEvent(string questCat, string questName)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("quest", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddMIDGroup(questName, ref accessedData);
        AddProgressionInfoGroup(questName, ref accessedData);
        StarAnalytics.AnalyticEvent(questCat, "PROG", "QUEST_STARTED", questName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// Same payload as QuestStartedEvent under QUEST_COMPLETED, so start and completion rows share
    /// pid and qid.
    /// </summary>
    public static void QuestCompletedEvent(string questCat, string questName)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("quest", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddMIDGroup(questName, ref accessedData);
        AddProgressionInfoGroup(questName, ref accessedData);
        StarAnalytics.AnalyticEvent(questCat, "PROG", "QUEST_COMPLETED", questName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    // Music Video
    public static void MusicVideoWatchEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        // Passes lowercase "other" as mt where the APP, IAP and ECO events pass "OTHER". The value
        // is stored exactly as given.
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("EXCLUSIVE_VIDEO_POP", "PROG", "EXCLUSIVE_VIDEO_POP", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void MusicVideoReplayEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("EXCLUSIVE_VIDEO_MENU", "PROG", "EXCLUSIVE_VIDEO_MENU", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// friendOrigin becomes the first string argument, separating invites by where they were made.
    /// </summary>
    public static void FriendInviteEvent(string friendOrigin)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent(friendOrigin, "SOCIAL", "FRIEND_INVITE", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void FriendAcceptEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("FRIEND_ACCEPT", "SOCIAL", "FRIEND_ACCEPT", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void FriendDeclineEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("FRIEND_DECLINE", "SOCIAL", "FRIEND_DECLINE", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// The album group is added before the A/B group. Order has no effect beyond the requirement
    /// that keys stay distinct.
    /// </summary>
    public static void AlbumCreatedEvent(bool customArt, bool customTitle, bool customGenre,int baseSale)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddAlbumLaunchGroup(customArt,customTitle,customGenre, baseSale, ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("ALBUM_CREATED", "SOCIAL", "ALBUM_CREATED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// isFriend becomes the locality key through AddAlbumActionedGroup. AlbumLikedEvent uses the
    /// same mapping.
    /// </summary>
    public static void AlbumResharedEvent(bool isFriend)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddAlbumActionedGroup(isFriend, ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("ALBUM_RESHARED", "SOCIAL", "ALBUM_RESHARED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void AlbumLikedEvent(bool isFriend)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddAlbumActionedGroup(isFriend, ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("ALBUM_LIKED", "SOCIAL", "ALBUM_LIKED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// votes is a long and is written as its decimal string under the votes key.
    /// </summary>
    public static void AlbumEndedEvent(long votes)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddAlbumEndedGroup(votes,ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("ALBUM_ENDED", "SOCIAL", "ALBUM_ENDED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// consumableType fills the first string argument. The accepted and fetched events below follow
    /// the same pattern, so all three can be grouped by it.
    /// </summary>
    public static void ConsumableInviteEvent(string consumableType)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent(consumableType, "SOCIAL", "CONSUMABLE_INVITE", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void ConsumableAcceptedEvent(string consumableType)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent(consumableType, "SOCIAL", "CONSUMABLE_ACCEPTED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void ConsumableFetchedEvent(string consumableType)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent(consumableType, "SOCIAL", "CONSUMABLE_FETCHED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// clothesCat fills the first string argument and clothesName the extra string argument.
    /// Neither goes into the dictionary.
    /// </summary>
    public static void GiftReceivedEvent(string clothesCat, string clothesName)
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent(clothesCat, "SOCIAL", "GIFT_RECEIVED", clothesName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void GuildCreateEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
		StarAnalytics.AnalyticEvent("GUILD_CREATED", "SOCIAL", "GUILD_CREATED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }
	
	/// <summary>
	/// Adds member_count from PlayerPrefs. GuildCreateEvent above does not.
	/// </summary>
	public static void GuildJoinEvent()
	{
		Dictionary<string, string> accessedData = new Dictionary<string, string>();
		AddPlayerStateGroup("other", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
		AddABGroup(ref accessedData);
		AddGuildGroup(ref accessedData);
		StarAnalytics.AnalyticEvent("GUILD_JOINED", "SOCIAL", "GUILD_JOINED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
	}

	/// <summary>
	/// Records the same member_count as GuildJoinEvent, read from whatever value PlayerPrefs holds
	/// at the time of the call.
	/// </summary>
	public static void GuildLeaveEvent()
	{
		Dictionary<string, string> accessedData = new Dictionary<string, string>();
		AddPlayerStateGroup("other", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
		AddABGroup(ref accessedData);
		AddGuildGroup(ref accessedData);
		StarAnalytics.AnalyticEvent("GUILD_LEAVE", "SOCIAL", "GUILD_LEAVE", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
	}

    public static void AlbumShareEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
		StarAnalytics.AnalyticEvent("ALBUM_SHARED", "SOCIAL", "ALBUM_SHARED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void AlbumPromoteEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("SONG_PROMOTE", "SOCIAL", "SONG_PROMOTE", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    /// <summary>
    /// Limits GLOBAL_CHAT to one send per gtHelpers.daySeconds. The next allowed time is kept in
    /// PlayerPrefs under "global_chat_event". A stored 0, which GetFloat returns when the key is
    /// missing, lets the first call through.
    /// </summary>
    public static void GlobalChatEvent()
    {
        // The deadline goes through PlayerPrefs.GetFloat and SetFloat, so it is kept as a float
        // and cast back to uint here.
        uint chatEvent = (uint)PlayerPrefs.GetFloat("global_chat_event",0);
        // Example: a send at time 1000 with daySeconds 86400 stores 87400. Calls before 87400
        // return early, and the first call at or after it sends and stores a new deadline.
        if (chatEvent != 0 &&  gtHelpers.GetCurrentTimeSeconds() < chatEvent)
        {
            return;
        }

        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("GLOBAL_CHAT", "SOCIAL", "GLOBAL_CHAT", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        // The deadline is only written after a send, so skipped calls never push it further out.
        chatEvent = gtHelpers.GetCurrentTimeSeconds() + gtHelpers.daySeconds;
        PlayerPrefs.SetFloat("global_chat_event", chatEvent);
    }
    /// <summary>
    /// Same daily limit as GlobalChatEvent but under its own key "guild_chat_event", so the two
    /// limits run independently. It also adds the guild member count.
    /// </summary>
    public static void GuildChatEvent()
    {
        uint chatEvent = (uint)PlayerPrefs.GetFloat("guild_chat_event", 0);
        if (chatEvent != 0 && gtHelpers.GetCurrentTimeSeconds() < chatEvent)
        {
            return;
        }

        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
        AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        AddGuildGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("GUILD_CHAT", "SOCIAL", "GUILD_CHAT", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
        chatEvent = gtHelpers.GetCurrentTimeSeconds() + gtHelpers.daySeconds;
        PlayerPrefs.SetFloat("guild_chat_event", chatEvent);
    }

    // Ad Events
    public static void AdDisplayEvent()
    {
        // The three ad events differ only in their first string argument. They all share the "AD"
        // category and the same type string.
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
		StarAnalytics.AnalyticEvent("AD_DISPLAY", "AD", "[ad_partner]", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void AdClickedEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("AD_CLICKED", "AD", "[ad_partner]", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    public static void AdConversionEvent()
    {
        Dictionary<string, string> accessedData = new Dictionary<string, string>();
        AddPlayerStateGroup("other", ref accessedData, string.Empty);
		AddVersionGroup(ref accessedData);
        AddABGroup(ref accessedData);
        StarAnalytics.AnalyticEvent("AD_CONVERSION", "AD", "[ad_partner]", StarPlayerInfo.Instance.m_ProjectsComplete, 0, accessedData);
    }

    // Helpers
    private static void AddGuildGroup(ref Dictionary<string, string> dataIn)
	{
		// member_count comes from the PlayerPrefs int "guild_count", defaults to 0 when unset, and
		// is sent as a decimal string.
		dataIn.Add("member_count", PlayerPrefs.GetInt("guild_count", 0).ToString());
	}
		
    /// <summary>
    /// Every event method in this class calls this, so test_group and test_name are present in all
    /// payloads and no other group may use those keys. Both values come from StarGameDataDownload
    /// as strings.
    /// </summary>
    private static void AddABGroup(ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("test_group", StarGameDataDownload.TestGroupNames());
        dataIn.Add("test_name", StarGameDataDownload.TestCasesNames());
    }
	
    /// <summary>
    /// pid holds the mission or quest name passed in. Callers must not also add a separate pid key.
    /// </summary>
    private static void AddMIDGroup(string misName, ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("pid", misName);
    }

    /// <summary>
    /// Both the choice index and the 0/1 charmed flag are sent as decimal strings alongside the
    /// charm file and cost.
    /// </summary>
    private static void AddCharmGroup(string charmFile, int choiceIndex, int charmed, int charmCost, ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("charm_file", charmFile);
        dataIn.Add("choice_index", choiceIndex.ToString());
        dataIn.Add("charmed", charmed.ToString());
        dataIn.Add("charm_cost", charmCost.ToString());
    }
	
    /// <summary>
    /// Writes all seven keys on every call, using empty strings for the side that does not apply.
    /// Sink and source payloads therefore share one shape.
    /// </summary>
    private static void AddEcoGroup(string sourceType, string source, string item, string itemCat, string cur, int amt, string dest, ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("source_type", sourceType);
        dataIn.Add("source", source);
        dataIn.Add("item", item);
        dataIn.Add("item_category", itemCat);
        dataIn.Add("cur", cur);
        dataIn.Add("amt", amt.ToString());
        dataIn.Add("dest", dest);
    }

    /// <summary>
    /// iap_pack is built from iapType and iapAmount joined by an underscore, so type "gems" with
    /// amount 500 gives "gems_500".
    /// </summary>
    private static void AddIAPGroup(string iapOrigin, string failCode, string iapPack, string iapType, string iapClickthru, int iapAmount,
		ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("iap_origin", iapOrigin);
        dataIn.Add("fail_code", failCode);
        dataIn.Add("iap_pack", iapType + "_" + iapAmount);
        dataIn.Add("iap_type", iapType);
        dataIn.Add("iap_clickthru", iapClickthru);
    }

    /// <summary>
    /// true gives "friend" and false gives "rebroadcast".
    /// </summary>
    private static void AddAlbumActionedGroup(bool FromFriend, ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("locality", FromFriend ? "friend" : "rebroadcast");
    }

    private static void AddAlbumEndedGroup(long votes,  ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("votes", votes.ToString());
    }

    private static void AddAlbumLaunchGroup(bool customArt, bool customTitle, bool customGenre, int baseSale, ref Dictionary<string, string> dataIn)
    {
        // custom_art falls back to "default", while custom_title and custom_genre fall back to
        // "random" when not customized.
        dataIn.Add("custom_art", customArt?"customized":"default");
        dataIn.Add("custom_title", customTitle ? "customized" : "random");
        dataIn.Add("custom_genre", customGenre ? "customized" : "random");
        dataIn.Add("base_sales", baseSale.ToString());
    }

    /// <summary>
    /// Writes nothing without player data, which is why events that skip the existence check still
    /// send valid, smaller payloads. With data, it records balances, progress, gender, counts and
    /// identifiers.
    /// </summary>
    private static void AddPlayerStateGroup(string eventType, ref Dictionary<string,string> dataIn, string promoID = "")
    {
        if (StarPlayerInfo.Instance.m_PlayerDataExists == false)
        {
            return;
        }
        // hm holds m_TimesMonetized, the same field SinkEvent uses to choose PAYERS or NONPAYERS.
        dataIn.Add("hm", StarPlayerInfo.Instance.m_TimesMonetized.ToString());
        dataIn.Add("totrev", StarPlayerInfo.Instance.m_TotalRevenue.ToString());
        dataIn.Add("hc", StarPlayerInfo.Instance.m_Prem.ToString());
        dataIn.Add("sc", StarPlayerInfo.Instance.m_Cash.ToString());
        dataIn.Add("tc", StarPlayerInfo.Instance.m_ThirdCurrency.ToString());
        dataIn.Add("ener", StarPlayerInfo.Instance.m_CurEnergy.ToString());
        dataIn.Add("pl", StarPlayerInfo.Instance.m_CurLevel.ToString());
        dataIn.Add("exp", StarPlayerInfo.Instance.m_CurXP.ToString());
        dataIn.Add("fame", StarPlayerInfo.Instance.m_CurFame.ToString());
        dataIn.Add("style", StarPlayerInfo.Instance.m_CurStyle.ToString());
        dataIn.Add("gender", StarPlayerInfo.Instance.m_isBoy ? "m" : "f");
        dataIn.Add("mid", StarPlayerInfo.Instance.m_ProjectsComplete.ToString());
        // mt records the eventType passed by the caller, for example "OTHER", "other", "quest" or
        // a project type.
        dataIn.Add("mt", eventType);
        // tier is the number of completed projects in blocks of 25, rounded up: 0 gives 0, 1 and
        // 25 give 1, 26 gives 2. The float cast keeps the division from truncating first.
        dataIn.Add("tier", Mathf.CeilToInt(StarPlayerInfo.Instance.m_ProjectsComplete / (float)25).ToString());
        dataIn.Add("tig", StarPlayerInfo.Instance.m_GameTime.ToString());
        // gf is the count of the local friend id list, not the ids themselves.
        dataIn.Add("gf", StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs.Count.ToString());
        // The user id is read through NetworkManager.Instance.userInfo.m_User. That chain must be
        // populated whenever player data exists, or this dereference throws.
        dataIn.Add("plyrid", NetworkManager.Instance.userInfo.m_User.zenmetorId);
        // Every caller in this class passes string.Empty, so promoid is empty in all events sent
        // from here.
        dataIn.Add("promoid", promoID);
        dataIn.Add("songs", StarPlayerInfo.Instance.GetSongCount().ToString());
    }

    private static void AddProgressionInfoGroup(string QuestId, ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("qid", QuestId);
    }

    /// <summary>
    /// style is stored under "bonus", guestInfo under npc_invited, consUsed under cons_used and
    /// energyUsed under nrg_used.
    /// </summary>
    private static void AddProjectInfoGroup(int stars, int style, int npcCount, string guestInfo, int npcCash, int npcSales, string consUsed, int energyUsed, ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("stars", stars.ToString());
        dataIn.Add("bonus", style.ToString());
        dataIn.Add("npc_count", npcCount.ToString());
        dataIn.Add("npc_invited", guestInfo);
        dataIn.Add("npc_cash", npcCash.ToString());
        dataIn.Add("npc_sales", npcSales.ToString());
        dataIn.Add("nrg_used", energyUsed.ToString());
        dataIn.Add("cons_used", consUsed);
    }

    private static void AddTutorialInfoGroup(string TutId, ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("tid", TutId);
    }

    /// <summary>
    /// teirLevel goes under pl_ts and tierRange under ts_lvlr. amtSpent is sent as ts_spent.
    /// </summary>
    private static void AddTieredSpenderGroup(int teirLevel, string eventName, string eventType, int amtSpent, string tierRange, ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("pl_ts", teirLevel.ToString());
        dataIn.Add("ts_event", eventName);
        dataIn.Add("ts_type", eventType);
        dataIn.Add("ts_spent", amtSpent.ToString());
        dataIn.Add("ts_lvlr", tierRange);
    }

    /// <summary>
    /// ver holds the string returned by gtApplication.GetAppVersion, so events can be split by app
    /// version.
    /// </summary>
    private static void AddVersionGroup( ref Dictionary<string, string> dataIn)
    {
        dataIn.Add("ver", pellaNo.gtApplication.GetAppVersion());
    }

    #region GteventEvents
    /// <summary>
    /// eventParams[0] is used as the quest category and [1] as the quest name. Indexing past the
    /// end throws when fewer than two entries are supplied.
    /// </summary>
    public static void questStart(pellaNo.Manager.QuestEventData eventData)
    {
        QuestStartedEvent(eventData.eventParams[0], eventData.eventParams[1]);
    }

    /// <summary>
    /// Same parameter layout as questStart, routed to QuestCompletedEvent.
    /// </summary>
    public static void questFinish(pellaNo.Manager.QuestEventData eventData)
    {
        QuestCompletedEvent(eventData.eventParams[0], eventData.eventParams[1]);
    }

    public static void tutorialStep(pellaNo.Manager.QuestEventData eventData)
    {
        // A non-numeric step id leaves tutStepID at 0, because int.TryParse sets its out value to
        // 0 on failure, and the event is still sent with step 0.
        int tutStepID = 0;
        int.TryParse(eventData.eventParams[1], out tutStepID);
        TutorialStepCompleteEvent(eventData.eventParams[0], tutStepID);
    }
    #endregion
}
