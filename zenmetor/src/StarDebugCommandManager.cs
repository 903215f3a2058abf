using pellaNo.gtDebug;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System;
using UnityEngine;
using DebugCommandCallback = pellaNo.gtDebug.gtCommandInterpreter.DebugCommandCallback;

public class StarDebugCommandManager
{
	private int commandBufferLimit = 4;

    public static int characterSpawnIndex = -1;
    
    public void Init()
    {
		gtDebugConsole.AddCommand("startquest", "Starts a quest.", new DebugCommandCallback(StartQuest));
		gtDebugConsole.AddCommand("reloadscene", "Reloads a scene.", new DebugCommandCallback(ReloadScene));
		gtDebugConsole.AddCommand("reloadscene_wo_project", "Reloads a scene without a project.", new DebugCommandCallback(ReloadSceneWoProject));
		gtDebugConsole.AddCommand("completegoal", "Completes a goal that matches the data.", new DebugCommandCallback(CompleteGoal));
		gtDebugConsole.AddCommand("collectquest", "Collects a quest", new DebugCommandCallback(CollectQuest));
		
		gtDebugConsole.AddCommand("testlist", "Tests the list manager functionality.", new DebugCommandCallback(TestListManager));
		gtDebugConsole.AddCommand("teststrings", "Tests the string manager functionality.", new DebugCommandCallback(TestStringManager));
		gtDebugConsole.AddCommand("testcmb", "Tests the CommandBufferManager by calling RunCommandBufferImmediate on the given file.", new DebugCommandCallback(TestCommandBuffer));
		gtDebugConsole.AddCommand("toggleatlas", "toggle atlas", new DebugCommandCallback(ToggleAtlas));
		
		gtDebugConsole.AddCommand("LoadScene", "Load Scene", new DebugCommandCallback(LoadScene));
		
		gtDebugConsole.AddCommand("getvar", "show var", new DebugCommandCallback(GetVar));
		gtDebugConsole.AddCommand("setvar", "set var", new DebugCommandCallback(SetVar));
		
		gtDebugConsole.AddCommand("getstring", "show string", new DebugCommandCallback(GetString));
		gtDebugConsole.AddCommand("givereward", "give reward", new DebugCommandCallback(GiveRewards));
		gtDebugConsole.AddCommand("giverelationship", "give relationship", new DebugCommandCallback(GiveRelationship));
		gtDebugConsole.AddCommand("givefans", "give fame", new DebugCommandCallback(GiveFame));
		gtDebugConsole.AddCommand("giveservernotification", "sends a server notification to player's inbox", new DebugCommandCallback(GiveServerNotification));
        gtDebugConsole.AddCommand("givelevel", "give level", new DebugCommandCallback(GiveLevel));
		
		gtDebugConsole.AddCommand("giveconsumables", "give player one of every consumable type", new DebugCommandCallback(GiveConsumables));
		gtDebugConsole.AddCommand("clearconsumables", "take away one of every consumable type", new DebugCommandCallback(ClearConsumables));

		gtDebugConsole.AddCommand("gettweet", "gets first tweet in tweet list", new DebugCommandCallback(GetTweet));
		gtDebugConsole.AddCommand("mute", "toggle music (for now, until options menu is available)", new DebugCommandCallback(MuteMusic));

		gtDebugConsole.AddCommand("fillcontacts", "fill contacts list", new DebugCommandCallback(FillContacts));
		gtDebugConsole.AddCommand("failtime", "immediately fails evergreen date or hangout", new DebugCommandCallback(FailTimedEvergreenQuest));
		gtDebugConsole.AddCommand("togglehud", "turns HUD on/off", new DebugCommandCallback(ToggleHud));
		gtDebugConsole.AddCommand("test_ad", "specify index param to test a single interstitial ad network. sets all conditions necessary to enable interAds", new DebugCommandCallback(StarInterstitialAds.test_SetAdUnit));
		
		gtDebugConsole.AddCommand("notify", "creates push notification in 10 seconds to test the custom sfx", new DebugCommandCallback(StarNotificationManager.testNotiSound));

		
		gtDebugConsole.AddCommand("togglehud", "turns HUD on/off", new DebugCommandCallback(ToggleHud));
		gtDebugConsole.AddCommand("eprolvl", "set level above which players will start receiving evergreen professional projects", new DebugCommandCallback(StarEvergreenManager.debug_SetProLvlThreshold));
		gtDebugConsole.AddCommand("eproquests", "set the number of active quests at and above which the player will NOT receive evergreen professional projects.", new DebugCommandCallback(StarEvergreenManager.debug_SetProQuestThreshold));
		
		gtDebugConsole.AddCommand("dumpvariables", "Dumps all of the variables in the game into the log.", new DebugCommandCallback(DumpVariables));
		gtDebugConsole.AddCommand("dumpguests", "Dumps all of the guests in the game into the log.", new DebugCommandCallback(DumpGuests));
		gtDebugConsole.AddCommand("onlyspawn", "Will cause only the specified character index to appear on random markers. Set it to -1 to turn off.", new DebugCommandCallback(SetCharacterSpawnIndex));
		
		gtDebugConsole.AddCommand("setname", "sets your player name", new DebugCommandCallback(SetPlayerName));
		gtDebugConsole.AddCommand("setcontactcooldown", "sets the time until a contact is available", new DebugCommandCallback(SetContactCooldown));
		
		gtDebugConsole.AddCommand("getcurrentxp", "gets the players xp", new DebugCommandCallback(GetPlayerXP));
		
		gtDebugConsole.AddCommand("spamchat", "sends 57 messages", new DebugCommandCallback(SpamChat));
		
		gtDebugConsole.AddCommand("getfans", "gets the number of fans from a fame value", new DebugCommandCallback(GetFans));
		gtDebugConsole.AddCommand("getfame", "gets the fame value (approx.) from a number of fans", new DebugCommandCallback(GetFame));
		
		gtDebugConsole.AddCommand("getcl", "returns changelist version", new DebugCommandCallback(GetChangeListVersion));
		gtDebugConsole.AddCommand("getfbid", "returns fb version", new DebugCommandCallback(GetFacebookID));
		gtDebugConsole.AddCommand("getgluid", "returns zenmetor id", new DebugCommandCallback(GetZenmetorID));
		gtDebugConsole.AddCommand("Loadwww", "use load function", new DebugCommandCallback(LoadWWW));
		gtDebugConsole.AddCommand("Loadwwwcache", "use load function", new DebugCommandCallback(LoadWWWCache));
		gtDebugConsole.AddCommand("Loadfs", "use load function", new DebugCommandCallback(LoadFileStream));
		gtDebugConsole.AddCommand("Loadresources", "use load function", new DebugCommandCallback(LoadResouce));
		gtDebugConsole.AddCommand("leakview", "toggle leak view", new DebugCommandCallback(ToggleLeakView));
		gtDebugConsole.AddCommand("togglefps", "toggle fps", new DebugCommandCallback(ToggleFPS));
		gtDebugConsole.AddCommand("report_heap", "report heap", new DebugCommandCallback(ReportHeap));
		gtDebugConsole.AddCommand("report_mem", "report mem", new DebugCommandCallback(ReportMem));
		
		
		gtDebugConsole.AddCommand("new_net", "new net user", new DebugCommandCallback(NewNetUser));
       
		gtDebugConsole.AddCommand("weekendevent", "Run the last event in events.csv, starts in one minute, runs for one hour (optional param: supply the actual event to run)", new DebugCommandCallback(RunTestEvent));
		gtDebugConsole.AddCommand("weekendevent_halvetime", "Halve the remaining time to the end of the event", new DebugCommandCallback(WeekendEvent_HalveTime));
		gtDebugConsole.AddCommand("weekendevent_givepoints", "Have the bar fill up 'one point'", new DebugCommandCallback(WeekendEvent_FillBar));
		gtDebugConsole.AddCommand("weekendevent_removepoints", "Have the bar fill down 'one point'", new DebugCommandCallback(WeekendEvent_ReduceBar));

		gtDebugConsole.AddCommand("reloadcsv", "Reload certain CSV files", new DebugCommandCallback(ReloadCSVFiles));

		gtDebugConsole.AddCommand("setquality", "Override Android quality settings", new DebugCommandCallback(SetQuality));
		gtDebugConsole.AddCommand("onetimesale", "reset/restart all onetime sales, so they start in 10 seconds and run for an hour.  (optional param: supply individual ots to reset/restart)", new DebugCommandCallback(OneTimeSale));

		gtDebugConsole.AddCommand("guild", "bring up the guilds menu", 
			new DebugCommandCallback((commandName, args) => { StarGuildsMenu.OpenGuildsMenu(); return "guild?"; }));
		gtDebugConsole.AddCommand("guild_acceptapp", "accept an incoming app request.  must also provide gluid.", 
			new DebugCommandCallback((commandName, args) => { return StarGuildsMenu.DebugAcceptRejectApplication(args, true); }));
		gtDebugConsole.AddCommand("guild_rejectapp", "reject an incoming app request.  must also provide gluid.", 
			new DebugCommandCallback((commandName, args) => { return StarGuildsMenu.DebugAcceptRejectApplication(args, false); }));

		gtDebugConsole.AddCommand("fdebug", "Temporary debug for certain things", new DebugCommandCallback(OnFDebug));
		
		gtDebugConsole.AddCommand("useservertime", "use server clock", new DebugCommandCallback(UseServerTime));
		gtDebugConsole.AddCommand("uselocaltime", "use local clock", new DebugCommandCallback(UseLocalTime));
		gtDebugConsole.AddCommand("regPush", "Register push for test", new DebugCommandCallback(RegisterPush));
		gtDebugConsole.AddCommand("locale", "Grab current locale", new DebugCommandCallback(ReportLocale));
		gtDebugConsole.AddCommand("SetCountryCode", "Set the current 2 letter country code", new DebugCommandCallback(SetCountryCode));
        
		gtDebugConsole.AddCommand("debug_albumid", "Debug Album ID", new DebugCommandCallback(DebugAlbumID));
		
		gtDebugConsole.AddCommand("fake_leaderboard_songs", "Fake Leaderboard Songs", new DebugCommandCallback(CreateFakeLeaderboardSongs));
		gtDebugConsole.AddCommand("set_bracket", "Set leaderboard bracket", new DebugCommandCallback(SetBracket));

		gtDebugConsole.AddCommand("enable_albumbroadcast", "Disables and Deletes or Re-Enables the current Album Broadcast Messages", new DebugCommandCallback(EnableAlbumBroadcast));
		gtDebugConsole.AddCommand("set_client_project_sales", "Set the Current Client Side Project Sales", new DebugCommandCallback(SetClientProjectSales));
		gtDebugConsole.AddCommand("CoverFeedDeepLink", "OpenDeepLinkIntoCover...", new DebugCommandCallback(CoverFeedDeepLink));
		gtDebugConsole.AddCommand("getalbumfeed", "prints out album feed info", new DebugCommandCallback(GetAlbumFeed));

		gtDebugConsole.AddCommand("get_abtests", "prints active ab tests", new DebugCommandCallback(getABGroups));
		gtDebugConsole.AddCommand("set_abgroup", "Set the current ab test group, -1 for natural groups", new DebugCommandCallback(setABGroup));

        gtDebugConsole.AddCommand("runcommands", "specify a list csv, runs all rows in the [commands] column through the debug console", new DebugCommandCallback(RunCommandChain));
		gtDebugConsole.AddCommand("addcontact", "add contact by its NPC index (int param1) and type (int param2: 1=friend, 2=romantic)", new DebugCommandCallback(AddContactByIndex));
		gtDebugConsole.AddCommand("runevent", "run a event", new DebugCommandCallback(RunEvent));
		
		gtDebugConsole.AddCommand("getredresstime", "gets the next time to trigger redresss", new DebugCommandCallback(GetRedressTime));
    }


	private string GetRedressTime(int commandName, string[] args)
	{
		return "redress is set for: (" + StarPlayerInfo.Instance.m_LastDressed.ToString ("dd MMM HH:mm:ss") + ")";
	}

	private string RunCommandChain(int commandName, string[] args)
	{
		if (args == null || args.Length < 1) {
			return "please provide filename with command list as first argument";
		}
		
		pellaNo.Manager.SList list = pellaNo.gtVariableTable.ListManager.GetList (gtHelpers.Hash (args [0] + ":commands"));
		string result = string.Empty;
		for (int i = 0; i < list.numItems; i++) {
			string tmp = gtCommandInterpreter.ProcessCommand (list [i]);
			if(tmp != null) result += tmp + "\n";
		}
		return result;
	}

	private string AddContactByIndex(int commandName, string[] args)
	{
		if (args == null || args.Length < 2) {
			return "please specify (int) index of NPC to add to contacts as first param and (int) relationship type as second param (1=friend, 2=romantic)";
		}
		
		QuestEventData data = new QuestEventData("add_contact_byindex_forced", args[0], args[1]);
		StarQuestEventHandler.QuestEvent(data);
		return "Adding Contact " + StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[(int.Parse(args[0]))].GetFullName();
	}

	private string getABGroups(int commandName, string[] args)
	{
		StarGameDataDownload.PrintTestGroups();
		return "active AB groups";
	}

	private string setABGroup(int commandName, string[] args)
	{
		int group = int.Parse(args[0]);
		PlayerPrefs.SetInt("ABGROUP", group);
		if(group == -1) 
			PlayerPrefs.DeleteKey("ABGROUP");
		
		StarGameManager.Instance.Restart();
		return "AB group set, restart app to take effect";
	}

	private string ToggleFPS(int commandName, string[] args)
	{
		return "toggled fps";
	}
	
	private string ReportMem(int commandName, string[] args)
	{
		return "report mem";
	}
	
	private string NewNetUser(int commandName, string[] args)
	{
		PlayerPrefs.DeleteKey ("openID");
        PlayerPrefs.DeleteKey ("authToken");
        PlayerPrefs.DeleteKey ("authExpiration");
		
		NetworkUserProxy.Instance.FacebookLoginId = string.Empty;
		NetworkUserProxy.Instance.FacebookToken = string.Empty;
		NetworkUserProxy.Instance.ClientLoginId = string.Empty;
		NetworkUserProxy.Instance.PayloadSecurity.userId = string.Empty;
		NetworkUserProxy.Instance.PayloadSecurity.zenmetorId = string.Empty;
		NetworkUserProxy.Instance.ZenmetorId = string.Empty;
		
		StarGameManager.Instance.WipeGameManagerSave ();
		
		gtGameManager.instance.Restart ();
		
		return "NewNetUser";
	}
	
	private string ReportHeap(int commandName, string[] args)
	{
		return "report Heap";
	}

	private string RunEvent(int commandName,String[] args)
	{
		List<string> stringList = args[1].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
		QuestEventData data = new QuestEventData(args[0], stringList);
		StarQuestEventHandler.QuestEvent(data);
		return "run event " + args[0];
	}

    private string SetBracket(int commandName, string[] args)
    {
        if (args == null || args.Length < 1)
        {
            return string.Format("SetBracket failed.  Please pass a bracket from 0-8. Ex: set_bracket 8");
        }

        int bracket;
        if (int.TryParse(args[0], out bracket))
        {
            bracket = Mathf.Clamp(bracket, 0, 8);

            LeaderboardDataSchema schema = gtVariableTable.ListManager.GetRecord<LeaderboardDataSchema>("leaderboard", "key", bracket.ToString());
            if (schema == null)
            {
                return "SetBracket failed.  No LeaderboardDataSchema with key: " + bracket;
            }

            StarPlayerInfo.Instance.m_BracketWeight = bracket;
            return string.Format("Setting next song leaderboard bracket to {0}.", schema.LocalizedName);
        }

        return string.Format("SetBracket failed.  Please pass a bracket from 0-8. Ex: set_bracket 8");
    }

    private string DebugAlbumID(int commandName, string[] args)
    {
        StarLeaderboardListEntry.DebugAlbumID = !StarLeaderboardListEntry.DebugAlbumID;
        return string.Format("Debug AlbumID: '{0}'", StarLeaderboardListEntry.DebugAlbumID);
    }

    private string CreateFakeLeaderboardSongs(int commandName, string[] args)
    {
        if (args == null || args.Length == 0 || args[0] == null)
        {
            return "CreateFakeLeaderboardSongs failed!  Please pass the amount of fake entries. 'Ex: fake_leaderboard_songs 100'";
        }

        int count = 0;
        if (!int.TryParse(args[0], out count))
        {
            return "CreateFakeLeaderboardSongs failed!  Please pass the amount of fake entries. 'Ex: fake_leaderboard_songs 100'";
        }

        StarLeaderboardHud.DebugFakeLeaderboardEntries = count;
        return string.Format("Created {0} Fake Leaderboard Songs!", count);
    }

	private string ReportLocale(int commandName, string[] args)
	{
		string lang = gtDevice.GetLanguageCode();
		string country = gtDevice.GetDeviceCountryCode();
		return string.Format("Language Code: '{0}', Country Code: '{1}'", lang, country);
	}

	private string SetCountryCode(int commandName, string[] args)
	{
		if (args == null || args.Length == 0 || args[0] == null || args[0].Length != 2)
		{
			return "Need to supply 2 character country code..";
		}

		gtDevice.DebugSetDeviceCountryCode(args[0]);
		return "Set country code to: " + args[0].ToUpperInvariant();
	}
	
    private string EnableAlbumBroadcast(int commandName, string[] args)
    {
        if (args == null || args.Length < 1)
        {
            return string.Format("EnableAlbumBroadcast failed.  Please pass true or false. Ex: enable_albumbroadcast false");
        }

        bool enable;
        bool.TryParse(args[0], out enable);

        if (enable)
        {
            NetworkManager.Instance.userInfo.DebugEnableAlbumBroadcastMessages(true);
            return string.Format("Enabling album broadcasting and deleting current feed albums.");
        }

        NetworkManager.Instance.userInfo.DebugEnableAlbumBroadcastMessages(false);
        return string.Format("Disabling album broadcasting and deleting current feed albums.");
    }

    private string CoverFeedDeepLink(int commandName, string[] args)
    {
        if (args == null || args.Length < 1)
        {
            return "CoverFeedDeepLink failed!  Please pass albumID";
        }

        string albumID = args[0];
        StarDeepLinkController.HandleCoverFeedDeepLink(albumID);

        return "Opening Cover Feed for AlbumID: " + albumID;
    }

    private string SetClientProjectSales(int commandName, string[] args)
    {
        StarPlayerInfo.SongInfo song = StarGameManager.Instance.m_Player.GetCurrentSong();
        if (song == null)
        {
            return "SetClientProjectSales failed!  First create an active song!";
        }

        if (args == null || args.Length < 1)
        {
            return "SetClientProjectSales failed!  Please specify sales count.  Ex: 'set_client_project_sales 821'";
        }

        int sales = 0;
        if (int.TryParse(args[0], out sales))
        {
            song.ForceClientSideProjectSales(sales);
            return string.Format("SetClientProjectSales success!  SongName: {0}, AlbumID: {1} now set to have {2} client-side-promo-project sales!",
                song.m_SongName, song.m_AlbumID, sales);
        }

        return "SetClientProjectSales failed!  Passed invalid sales count: " + args[0];
    }
                            
	private string RegisterPush(int commandName, string[] args)
	{
		return "RegisterPush";
	}

	public System.Collections.IEnumerator waitForPush()
	{
		yield break;
	}

	private string ToggleLeakView(int commandName, string[] args)
	{
		GameObject go = UnityEngine.GameObject.Find("DetectLeaks");

		if(go == null)
		{
			go = new GameObject("DetectLeaks");
			go.AddComponent<DetectLeaks>();
		}
		else
		{
			GameObject.Destroy(go);
		}

		return "ToggleLeakView";
	}


	private string LoadWWW(int commandName, string[] args)
	{
		StarGameManager.Instance.StartCoroutine( LoadWWWCo() );
		return "LoadWWW";
	}
	private System.Collections.IEnumerator LoadWWWCo()
	{
		
		StarProfileManager.StartProfile("LoadWWW", "Load Starbeans using WWW");

#if UNITY_IPHONE
		string fileURL = "starbeans.2x/3991070144/starbeansWWW.2x";
#else
		#if UNITY_ANDROID
		string fileURL = "starbeans.2x/3991070144/starbeansWWW.2x";
		#else
		string fileURL = "starbeans.2x/3991070144/starbeansWWW.2x";
		#endif
#endif

		string fileFullURL = "file://" + Application.streamingAssetsPath + "/" + fileURL;
		WWW www = new WWW( fileFullURL );
		yield return www;
		yield return null;

		if(www.assetBundle == null || www.error != null)
		{
			www.Dispose();
			www = null;

			yield return null;
		}
		else
		{
			
			yield return new WaitForSeconds(3.0f);
			
			www.assetBundle.Unload(true);
			www.Dispose();
			www = null;

			yield return null;
		}
		StarProfileManager.StopProfile("LoadWWW");

		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}


	private string LoadWWWCache(int commandName, string[] args)
	{
		StarGameManager.Instance.StartCoroutine( LoadWWWCacheCo() );
		return "LoadWWWCacheCo";
	}
	private System.Collections.IEnumerator LoadWWWCacheCo()
	{
		StarProfileManager.StartProfile("LoadWWWCache", "Load Starbeans using WWW cache");

#if UNITY_IPHONE
		string fileURL = "starbeans.2x/3991070144/starbeansWWWCache.2x";
#else
	#if UNITY_ANDROID
		string fileURL = "starbeans.2x/3991070144/starbeansWWWCache.2x";
	#else
		string fileURL = "starbeans.2x/3991070144/starbeansWWWCache.2x";
	#endif
#endif

		string fileFullURL = "file://" + Application.streamingAssetsPath + "/" + fileURL;
		WWW www = WWW.LoadFromCacheOrDownload( fileFullURL, 0 );
		yield return www;
		yield return null;

		if(www.assetBundle == null || www.error != null)
		{
			www.Dispose();
			www = null;

			yield return null;
		}
		else
		{
			yield return new WaitForSeconds(3.0f);
			
			www.assetBundle.Unload(true);
			www.Dispose();
			www = null;

			yield return null;
		}
		
		StarProfileManager.StopProfile("LoadWWWCache");

		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}



	private string LoadFileStream(int commandName, string[] args)
	{
		StarGameManager.Instance.StartCoroutine( LoadFileStreamCo() );
		return "LoadFileStream";
	}
	private System.Collections.IEnumerator LoadFileStreamCo()
	{
		StarProfileManager.StartProfile("LoadFileStream", "Load Starbeans using filestream and create in memory");

#if UNITY_IPHONE
		string fileURL = "starbeans.2x/3991070144/starbeansFS.2x";
#else
	#if UNITY_ANDROID
		string fileURL = "starbeans.2x/3991070144/starbeansFS.2x";
	#else
		string fileURL = "starbeans.2x/3991070144/starbeansFS.2x";
	#endif
#endif

		string fileFullURL = "file://" + Application.streamingAssetsPath + "/" + fileURL;
		
		string fileLoc = fileFullURL;
		// For File IO we gotta make sure that we strip off this identifier
		if (fileLoc.StartsWith("file://"))
			fileLoc = fileLoc.Substring(7, fileLoc.Length - 7);

		using (Stream fs = File.OpenRead(fileLoc))
		{
			byte[] buffer = new byte[fs.Length];
			fs.Read(buffer, 0, (int)fs.Length);
			
			var bundle = AssetBundle.LoadFromMemory(buffer);
			if (bundle != null)
			{
			}

			yield return new WaitForSeconds(3.0f);
			
			bundle.Unload(true);
			buffer = null;

		}
		
		StarProfileManager.StopProfile("LoadFileStream");

		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}


	private string LoadResouce(int commandName, string[] args)
	{
		StarGameManager.Instance.StartCoroutine( LoadFileStreamCo() );
		return "LoadResouce";
	}
	private System.Collections.IEnumerator LoadResouceCo()
	{
		StarProfileManager.StartProfile("LoadResouce", "Load Starbeans using resouces and create in memory");

#if UNITY_IPHONE
		string fileURL = "starbeansResources";
#else
	#if UNITY_ANDROID
		string fileURL = "starbeansResources";
	#else
		string fileURL = "starbeansResources";
	#endif
#endif
		
		ResourceRequest asyncCall = Resources.LoadAsync(fileURL);
		yield return asyncCall;

		TextAsset data = asyncCall.asset as TextAsset;
		var bundle = AssetBundle.LoadFromMemory(data.bytes);
		if (bundle != null)
		{
		}

		yield return new WaitForSeconds(3.0f);
		
		bundle.Unload(true);
		Resources.UnloadAsset(asyncCall.asset);
		
		StarProfileManager.StopProfile("LoadResouce");

		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	private string GetZenmetorID(int commandName, string[] args)
	{
		return NetworkUserProxy.Instance.ZenmetorId;
	}

    private string GetAlbumFeed(int commandName, string[] args)
    {
        if (NetworkManager.Instance.userInfo.albumMsgs.Count == 0)
            return "NO ALBUM FEEDS!";

        string feed = "Album Feeds: \n";
        int count = 0;
        foreach (AlbumFeedMsg msg in NetworkManager.Instance.userInfo.albumMsgs)
        {
            count++;
            feed += string.Format("#{0} {1} from {2} via {3}\n", count, msg.albumID, msg.senderID, msg.deliveryType);
        }

        return feed;
    }

	private string GetChangeListVersion(int commandName, string[] args)
	{
		TextAsset classet = Resources.Load<TextAsset>("Version");
		
		string changelist = string.Empty;
		if(classet)
		{
			changelist = classet.text;
		}
		
		return "build: " + changelist;
	}

	private string GetFacebookID(int commandName, string[] args)
	{
		return "build: " + NetworkUserProxy.Instance.FacebookLoginId.ToString();
	}

	private string UseServerTime(int commandName, string[] args)
	{
		if( !PlayerPrefs.HasKey("serverTime") )
		{
			PlayerPrefs.SetInt("serverTime", 1);
		}

		PlayerPrefs.SetInt("serverTime",1);
		return "using server time"; 
	}
	private string UseLocalTime(int commandName, string[] args)
	{
		if( !PlayerPrefs.HasKey("serverTime") )
		{
			PlayerPrefs.SetInt("serverTime", 0);
		}
		
		PlayerPrefs.SetInt("serverTime",0);
		return "using Local time"; 
	}

	private string ToggleHud(int commandName, string[] args)
	{
		GameObject hud = GameObject.Find("SceneHudCanvas");
		Canvas canvas = hud.GetComponent<Canvas>();
		canvas.enabled = !canvas.enabled;

		return canvas.enabled ? "HUD enabled" : "HUD disabled";
	}
	private string FailTimedEvergreenQuest(int commandName, string[] args)
	{
		StarEvergreenManager quests = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
		if(quests != null)
		{
			quests.debugSetFailTimeToNow();
			return "failing evgn quest";
		}
		else
		{
			return "couldn't find evergreen manager";
		}
	}

	private string FillContacts(int commandName, string[] args)
	{
		StarContactManager manager = StarGameManager.Instance.GetComponent<StarContactManager>();
		manager.debug_FillContactsList();
		return "contacts list full!";
	}
	private string MuteMusic(int commandName, string[] args)
	{
		StarMusicManager manager = StarGameManager.Instance.gameObject.GetComponent<StarMusicManager>();
		if( manager == null)
		{
			return "couldn't find musicManager component on GameManager object";
		}

		manager.muted = !manager.muted;
		return manager.muted ? "muted" : "unmuted";
	}

	private string GetTweet(int commandName, string[] args)
	{
		StarHudTweeter.Instance.DebugGetLatestTweet();
		return "got latest tweet";
	}
	
	private string GiveConsumables(int commandName, string[] args)
	{
		StarPlayerInfo.Instance.GiveConsumable(StarConsumableManager.ConsumableType.Date, 1);
		StarPlayerInfo.Instance.GiveConsumable(StarConsumableManager.ConsumableType.Hangout, 1);
		StarPlayerInfo.Instance.GiveConsumable(StarConsumableManager.ConsumableType.Professional, 1);
		StarPlayerInfo.Instance.GiveConsumable(StarConsumableManager.ConsumableType.Promotional, 1);
		return "Consumables added!";
	}
	
	private string ClearConsumables(int commandName, string[] args)
	{
		StarPlayerInfo.Instance.UseConsumable(StarConsumableManager.ConsumableType.Date);
		StarPlayerInfo.Instance.UseConsumable(StarConsumableManager.ConsumableType.Hangout);
		StarPlayerInfo.Instance.UseConsumable(StarConsumableManager.ConsumableType.Professional);
		StarPlayerInfo.Instance.UseConsumable(StarConsumableManager.ConsumableType.Promotional);
		return "Consumables added!";
	}

	private string StartQuest(int commandName, string[] args)
	{
		if (args.Length == 0)
			return "Not enough args.";

		string questName = args[0];
		for (int i = 1; i < args.Length; i++)
			questName += " " + args[i];

	    if (gtSingleton<QuestDataManager>.Exists())
            gtSingleton<QuestDataManager>.Instance.StartQuest(gtHelpers.Hash(questName));
		
		return "Started quest " + questName;
	}

	private string CompleteGoal(int commandName, string[] args)
	{
		if (args.Length < 2)
			return "Not enough args.";
		
		int data1 = gtHelpers.Hash(args[0]);
		int data2 = gtHelpers.Hash(args[1]);
		int data3 = 0;
		if (args.Length > 2)
			data3 = gtHelpers.Hash(args[2]);
		int count = 0;
		if (args.Length > 3)
			count = Convert.ToInt32(args[3]);
		
	    if (gtSingleton<QuestDataManager>.Exists())
            gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(data1, data2, data3, count);


		return "Attempted goal progress.";
	}

	private string CollectQuest(int commandName, string[] args)
	{
		if (args.Length == 0)
			return "Not enough args.";
		
		string questName = args[0];
		for (int i = 1;i < args.Length; i++)
		{
			questName += " " + args[i];
		}
		
	    if (gtSingleton<QuestDataManager>.Exists())
            gtSingleton<QuestDataManager>.Instance.CollectQuest(gtHelpers.Hash(questName));

		return "Attempted collecting a quest.";
	}
	
	private string TestListManager(int commandName, string[] args)
	{
		string ret = string.Empty;
		
		ret += "GetItemAtIndex => " + gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("absorbed_breakup_neglect:absorbed"), 1) + "\n";
	
		string str = gtVariableTable.ListManager.GetRandomItem(gtHelpers.Hash("acting_names:movie"));
		ret += "GetRandomItem => " + str + "\n";
		ret += "FillInString(" + str + ") => " + gtVariableTable.FillInString(str) + "\n";
		return ret;
	}
	
	private string TestStringManager(int commandName, string[] args)
	{
		string ret = string.Empty;
		
		ret += "foo: " + gtStringManager.Instance.GetString(gtHelpers.Hash("foo")) + "\n";
		ret += "bar: " + gtStringManager.Instance.GetString(gtHelpers.Hash("bar")) + "\n";
	
		return ret;
	}
	
	private string TestCommandBuffer(int cmdName, string[] args)
	{
		if (args.Length == 0)
			return "Usage: testcmb <file path>";
		
		if (!gtStaticComponent<gtCommandBufferManager>.Exists())
			return "CommandBufferManager doesn't exist, have you added it as a static component to the GameManager?";
		
		gtStaticComponent<gtCommandBufferManager>.Instance.RunCommandBuffer(args[0], TestCommandBufferCallback);
		
		return "Running command buffer...";
	}

	private bool TestCommandBufferCallback(gtCommand cmd)
	{
		if (commandBufferLimit <= 0)
			return false;
		
		gtLogger.Log("CmdBuffer", "--- cmd: {0} ---", cmd.Name);
		foreach (KeyValuePair<string, object> var in cmd.Parameters)
		{
			gtLogger.Log("CmdBuffer", "PARAM | name: {0}, value: {1}, type: {2}",
				var.Key, var.Value, var.Value.GetType());
		}
		
		return true;
	}

	private string PrintABGroup(int commandName, string[] args)
	{
		gtLogger.Log("DEBUG", "Your ABGroup is {0}", gtHelpers.GetABGroup());
		return System.Convert.ToString(gtHelpers.GetABGroup());
	}

	private string ReloadScene(int commandName, string[] args)
	{
		gtGameManager.StartSceneTransition(Application.loadedLevelName);
		return "reloaded Scene";
	}

	private string ReloadSceneWoProject(int commandName, string[] args)
	{
		gtVariableTable.SetValue("hide_project", 1);
		gtGameManager.StartSceneTransition(Application.loadedLevelName);
		return "reloaded Scene";
	}
	
	private string ToggleAtlas(int commandName, string[] args)
	{
		return "Toggle Atlas";
	}
	
	private string LoadScene(int commandName, string[] args)
	{
		gtGameManager.StartSceneTransition(args[0]);

		return "load scene";
	}
	
	private string GetVar(int commandName, string[] args)
	{
		int value = gtVariableTable.GetValue(args[0]);
		
		return "var " + args[0] + ": " + value;
	}
	
	private string GetString(int commandName, string[] args)
	{
		string value = gtVariableTable.GetString(args[0]);
		
		return "String " + args[0] + ": " + value;
	}
	
	private string GiveRewards(int commandName, string[] args)
	{
		Vector2 pos = Vector2.zero;
		// camera can be null sometimes so protect
		if (SceneCamera.Instance != null)
			pos = SceneCamera.Instance.transform.position;

		gtStaticComponent<gtRewardManager>.Instance.GenerateReward(pos, args[0], int.Parse(args[1]), -1);
		
		return "Give reward " + args[0];
	}
	
	private string GiveRelationship(int commandName, string[] args)
	{
		StarNPCManager npcMgr = StarGameManager.Instance.GetComponent<StarNPCManager>();
		int npcIndex = -1;
		if (!int.TryParse(args[1], out npcIndex))
		{
			for (int i = 0; i < npcMgr.npcList.Count; i++)
			{
				if (args[1] == npcMgr.npcList[i].firstName + npcMgr.npcList[i].lastName)
				{
					npcIndex = i;
					break;
				}
			}
		}
		if (npcIndex == -1)
		{
			return "Could not find npc";
		}
		gtStaticComponent<gtRewardManager>.Instance.GenerateReward(SceneCamera.Instance.transform.position, "relationship", int.Parse(args[0]), npcIndex);
		
		return "Give relationship " + args[0];
	}
	
	private string GiveFame(int commandName, string[] args)
	{
		StarPlayerInfo.Instance.AddFame(float.Parse(args[0]));
		
		return "Give fame " + args[0];
	}
	
	private string GiveServerNotification(int commandName, string[] args)
	{
		string rand = UnityEngine.Random.Range(0, 99999999).ToString();
		WebInboxMessage msg = new WebInboxMessage(AppProtos.AckEntry.NotificationType.NotificationServerGeneral, rand, args[0], null,
			"DebugCommand GiveServerNotification", (long)1000 * gtHelpers.GetCurrentTimeSeconds());

		NetworkManager.Instance.userInfo.userInbox.Add(msg);
		
		return "Give Server Notification " + args[0];
	}


    private string GiveLevel(int commandName, string[] args)
    {
        StarPlayerInfo.Instance.LevelUp(StarPlayerInfo.Instance.m_CurLevel + int.Parse(args[0]));
        
        return "Give level " + args[0];
    }
	
	private string SetVar(int commandName, string[] args)
	{
		gtVariableTable.SetValue(args[0], int.Parse(args[1]));

		return "var " + args[0] + ": " + args[1];
	}
	
	private string SendMsg(int commandName, string[] args)
	{
		if(args[0] == "friend")
		{
			StarNoticeProcess.NotificationFriendInvite(args[1], AppProtos.SourceType.SOURCE_USER, null, null, false);
		}
		else if(args[0] == "gift")
		{
			StarNoticeProcess.NotificationGiveGift(args[1], "Gift ID");
		}
		
		return string.Empty;
	}
	
	private string CheckMsg(int commandName, string[] args)
	{
		return string.Empty;
	}
	
	private string DumpVariables(int commandName, string[] args)
	{
		string result = string.Empty;
		
		gtHashTable<int> table = gtVariableTable.GetList();
		foreach (int key in table.Keys)
		{
			result += gtHelpers.UnHash(key) + ": ";
			
			result += table[key];
			
			result += "\n";
		}
		
		return result;
	}

	private string DumpGuests(int commandName, string[] args)
	{
		string result = string.Empty;

		for(int i = 0; i < StarPlayerInfo.Instance.m_Guests.Count; i++)
		{
			result += "Character: " + StarPlayerInfo.Instance.m_Guests[i].entityName + " Location: " + StarPlayerInfo.Instance.m_Guests[i].location + " Project ID: " + StarPlayerInfo.Instance.m_Guests[i].projectId;
			result += "\n";
		}


		return result;
	}

	private string SetCharacterSpawnIndex(int commandName, string[] args)
	{
		characterSpawnIndex = int.Parse(args[0]);
		ReloadScene(commandName, args);
		return "Character: " + args[0] + " will now spawn!";
	}

	private string SetPlayerName(int commandName, string[] args)
	{
		string firstName = args[0];
		string lastName = string.Empty;

		if(args.Length > 1)
		{
			lastName = args[1];
		}

		gtVariableTable.SetString(gtHelpers.Hash("avatar_first_name"), firstName);
		gtVariableTable.SetString(gtHelpers.Hash("avatar_last_name"), lastName);
		gtVariableTable.SetString(gtHelpers.Hash("avatar_name"), firstName + " " + lastName);
		gtVariableTable.SetValue(gtHelpers.Hash("changed_name"), 1);
		StarPlayerInfo.Instance.SetName(firstName, lastName);

		return "New name is: " + firstName + " " + lastName;

	}

	private string SetContactCooldown(int commandName, string[] args)
	{
		StarGameManager.Instance.GetComponent<StarContactManager>().MakeContactUnavailable(int.Parse(args[0]));
		return "Contact Index: " + args[0] + " is now on cooldown timer";
	}

	private string GetPlayerXP(int commandName, string[] args)
	{
		return "Player's Current XP is: " + StarPlayerInfo.Instance.m_CurXP; 
	}

	private string SpamChat(int commandName, string[] args)
	{
		return StarMPChatWindow.SpamChat ();
	}

	private string GetFans(int commandName, string[] args)
	{
		return StarUtilities.GetNumFans(float.Parse (args [0])).ToString ();
	}

	private string GetFame(int commandName, string[] args)
	{
		return StarUtilities.GetNumFame(float.Parse (args [0])).ToString ();
	}

	private string RunTestEvent(int commandName, string[] args)
	{
		string eventId = null;
		if(args != null && args.Length >= 1 && !string.IsNullOrEmpty(args[0]))
		{
			eventId = args[0];
		}

		return StarEventManager.Instance.DebugResetEvent(eventId);
	}

    private string WeekendEvent_HalveTime(int commandName, string[] args)
    {
        StarEventManager.Instance.DebugHalveRemainingTime();
        return "Remaining time halved..";
    }

    private string WeekendEvent_FillBar(int commandName, string[] args)
    {
        StarEventManager.Instance.DebugAddEventPoints(1);
        return "1 point added on..";
    }

    private string WeekendEvent_ReduceBar(int commandName, string[] args)
    {
        StarEventManager.Instance.DebugAddEventPoints(-1);
        return "1 point taken off..";
    }

	private string ReloadCSVFiles(int commandName, string[] args)
	{
		gtVariableTable.ListManager.LoadDataOverwrite_CSVs();
		gtStringManager.Instance.LoadDataOverwrite_CSVs();
        if (StarEventManager.Instance != null)
            StarEventManager.Instance.ClearCachedEvent();

		return "Reloaded certain csv files";
	}

	private string SetQuality(int commandName, string[] args)
	{
		int overrideQuality = 0;
		if(int.TryParse(args[0], out overrideQuality) && overrideQuality >= 0 && overrideQuality <= 5)
		{
			AndroidQualitySettings.OverrideQualitySetting (overrideQuality);

			if (gtHelpers.GetIsLowEndDevice ()) {
				QualitySettings.SetQualityLevel (1);
			} else {
				QualitySettings.SetQualityLevel (0);
			}
			return "Android quality set to " + overrideQuality;
		}
		else
		{
			return "AndroidQualitySettings valid values are 0 - 5 (Usage -> `setquality 3`)";
		}
	}

	private string OneTimeSale(int commandName, string[] args)
	{
        string code = (args != null && args.Length > 0) ? args[0] : null;
        return StarOneTimeSaleManager.OneTimeSaleDebug(code);
	}

	private string OnFDebug(int commandName, string[] args)
	{
		if (args != null && args.Length >= 1)
		{			
			switch (args[0])
			{
			case "weekendevent":
				fdebug.weekendEvents = !fdebug.weekendEvents;
				return "weekendEvent now: " + fdebug.weekendEvents;
			case "onetimesale":
				fdebug.oneTimeSales = (fdebug.oneTimeSales + 1) % 3;
				return "oneTimeSale now: " + fdebug.oneTimeSales;
            case "guild":
                fdebug.guilds = !fdebug.guilds;
                return "guild now: " + fdebug.guilds;
			case "chat":
				fdebug.chat = !fdebug.chat;
				return "chat now: " + fdebug.chat;
			case "inbox":
				fdebug.inbox = !fdebug.inbox;
				return "inbox now: " + fdebug.inbox;
			case "save":
				fdebug.save = !fdebug.save;
				return "save now: " + fdebug.save;
			case "network":
				fdebug.network = !fdebug.network;
				return "network now: " + fdebug.network;
			}
		}
		
		return "No arg supplied, or debug type doesn't exist.  Types:\nweekendevent\nonetimesale\nguild\nchat\ninbox\nsave\nnetwork\n";
	}
}
