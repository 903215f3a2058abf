/*
 * Runs the game's top-level lifecycle on top of the gtGameManager base. A long, ordered start-up
 * in OnFirstLoad brings up player, quest, project, audio, store and ad services while reporting
 * each step to the load screen, and per-frame updates then drive timed autosaving and
 * scene-transition bookkeeping. A nested SSaveData persists last and previous location, previous
 * scene and the last project ID through StarProtoBufSerialization. The transition hooks keep those
 * values current, so LoadLastSaveLocation and LoadPreviousLocation can route the player back after
 * a restart or a trip to a menu scene. A transition ends only once the location reports loaded and
 * every object registered with AddLoadObject has been removed. Pause and quit handlers flush saves
 * and reschedule notifications, and static methods taking QuestEventData let quest data trigger
 * scene changes.
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.Social;
using Zenmetor;
using Zenmetor.Plugins.AMiscUtils;
using Zenmetor.Plugins.AMiscUtils.Json;
using PlayerSave;
using QuestEventData = pellaNo.Manager.QuestEventData;
using ProtoBuf;
using UnityEngine;
using UnityEngine.SceneManagement;
using Ignore = ProtoBuf.ProtoIgnoreAttribute;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System;
using Object = UnityEngine.Object;

public class StarGameManager : gtGameManager
{
    /// <summary>
    /// The game manager's block of the player save. Each property setter raises markForSave so the
    /// save system knows this block changed, and Save and Load write and read the wrapped
    /// GameManagerSave with the player protobuf serializer.
    /// </summary>
    private class SSaveData : StarSaveManager.ProtoSave
    {
        public GameManagerSave saveData = new GameManagerSave();

        public string lastLocation
        {
            get { return saveData.lastLocation; }
            set
            {
                markForSave = true;
                saveData.lastLocation = value;
            }
        }

        public int lastProjectID
        {
            get { return saveData.lastProjectID; }
            set
            {
                markForSave = true;
                saveData.lastProjectID = value;
            }
        }

        public string previousLocation
        {
            get { return saveData.previousLocation; }
            set
            {
                markForSave = true;
                saveData.previousLocation = value;
            }
        }

        public string previousScene
        {
            get { return saveData.previousScene; }
            set
            {
                markForSave = true;
                saveData.previousScene = value;
            }
        }

        public override void Save(ref MemoryStream m)
        {
            StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
            // The base save runs only after this block's own data has been written into the same
            // stream.
            base.Save(ref m);
        }

        public override void Load(MemoryStream m)
        {
            // The current saveData is passed in as the target instance, and the result replaces
            // the field.
            saveData = (GameManagerSave)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(GameManagerSave));
        }
    }

    public StarPlayerInfo m_Player;

    // Added for StoreScene
    public EStoreType m_storeType = EStoreType.Player;
    public int m_storeCharacterIndex = -1;
    public string m_storeFriendZenmetorId;
    public int m_GameChar_Seed = 0;
    public bool permanentBan = false;
    public bool albumBan = false;
    public bool chatBan = false;
    public bool friendBan = false;
    public bool partyBan = false;
    public bool giftBan = false;
    public bool guildBan = false;
    public bool feedBan = false;
    public gtHelpers.IpVersion ipType = gtHelpers.IpVersion.IPV4;
    public int lastTimeViewedAlbumFeed = 0;
    public string appUrl = string.Empty;
    [HideInInspector] public string persistentDataPath;
    private StarDebugCommandManager m_commandManager = new StarDebugCommandManager();

    public System.Security.Cryptography.TripleDESCryptoServiceProvider tdes;
    public int iapStoreContext;
    private SSaveData m_saveData;

    public enum EStoreType
    {
        Player,
        NPC,
        Friend,
        CharacterCustomization,
        CharacterEditor,
        // The names the shop window and the HUD tabs use for the player's own store.
        Self = Player,
        /// <summary>
        /// Default is also value 0, the same as Player, so an EStoreType field that was never
        /// assigned reads as Player.
        /// </summary>
        Default = Player,
    }

    /// <summary>
    /// Casts the base-class singleton, so it throws InvalidCastException if that instance is some
    /// other gtGameManager subclass.
    /// </summary>
    public static StarGameManager Instance
    {
        get { return (StarGameManager)gtGameManager.instance; }
    }

    /// <summary>
    /// In-memory cache behind activeAlbumCover; null means the next read checks the file on disk.
    /// </summary>
    private Texture2D activeCoverArt;
    public void ClearActiveAlbumCoverTexture()
    {
        // Drops only the in-memory copy; the next activeAlbumCover read reloads
        // activeAlbumCover.png if it is still on disk.
        activeCoverArt = null;
    }

    /// <summary>
    /// Seconds between timed autosaves in OnUpdate. OnFirstLoad replaces it with
    /// designer_variables:save_time, and falls back to 30 when that parses to 0 or fails to parse.
    /// </summary>
    public int saveTimer = 30;

    public Texture2D activeAlbumCover
    {
        get
        {
            if (activeCoverArt != null)
            {
                return activeCoverArt;
            }

            // Falls back to the PNG in persistentDataPath; with neither a cached texture nor the
            // file, the getter returns null.
            if (File.Exists(Application.persistentDataPath + "/activeAlbumCover.png"))
            {
                // The 256x256 size is only a starting value, because LoadImage resizes the texture
                // to the PNG's own dimensions.
                var texutre = new Texture2D(256, 256, TextureFormat.RGB24, false);
                texutre.LoadImage(File.ReadAllBytes(Application.persistentDataPath + "/activeAlbumCover.png"));
                texutre.name = "activeAlbumCover_texture2d";
                // Stored through the setter so that later reads return the cached texture without
                // touching disk.
                activeAlbumCover = texutre;
                return activeAlbumCover;
            }

            return null;
        }

        set
        {
            activeCoverArt = value;
        }
    }

    /// <summary>
    /// Resets the web-save timestamp to "0" and clears the saved locations. Each setter marks the
    /// block for saving, so the cleared values are written on the next save. If the save data was
    /// never registered, only the PlayerPrefs write happens.
    /// </summary>
    public void WipeGameManagerSave()
    {
        PlayerPrefs.SetString("lastWebSave_string", "0");

        if (m_saveData != null)
        {
            m_saveData.lastLocation = null;
            m_saveData.lastProjectID = 0;
            // Keeps ProjectManager's next project ID in step with the saved value of 0.
            gtStaticComponent<ProjectManager>.Instance.SetNextProjectID(m_saveData.lastProjectID);
            m_saveData.previousLocation = null;
        }
    }

    private void OnApplicationQuit()
    {
        // Without a serialization instance, nothing is saved on quit.
        if (StarProtoBufSerialization.Instance == null)
        {
            return;
        }

        gtHelpers.pauseTime = gtHelpers.epoch;

        // delay web save by 5 seconds to ensure it is always more recent than the last one saved via gtApplication
        long webSaveTime = gtHelpers.GetCurrentTimeMilliSeconds();
        // For example, a current time of 1,000,000 ms is stored as "1005000".
        webSaveTime += 5000;
        PlayerPrefs.SetString("lastWebSave_string", webSaveTime.ToString());
        PlayerPrefs.Save();

        // The true argument is the same WebSave flag that SaveGame passes through.
        StarProtoBufSerialization.Instance.SaveAll(true);
    }

    public void SetupMessageTesting()
    {
    }

    private void UpdateMessageTesting()
    {
    }

    protected override void OnFirstTimeStartup()
    {
        StarQuestEvents.RegisterQuestEvents();

        // Caps Unity's downloaded-asset cache at 400 MiB, that is 419,430,400 bytes.
        int MINIMUM_DISK_SPACE = 400 * 1024 * 1024;
        Caching.maximumAvailableDiskSpace = MINIMUM_DISK_SPACE;

        persistentDataPath = Application.persistentDataPath;

        persistentDataPath = AJavaTools.GameInfo.GetExternalFilesPath();

        // Outside play mode, the base start-up and everything after it in this method are skipped.
        if (!Application.isPlaying)
            return;

        base.OnFirstTimeStartup();

        tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

        byte[] vector = new byte[8];
        byte[] key = new byte[16];
        for (int i = 0; i < 8; i++)
        {
            vector[i] = (byte)i;
        }
        for (int i = 0; i < 16; i++)
        {
            key[i] = (byte)i;
        }
        tdes.Key = key;
        tdes.IV = vector;
    }

    protected override void OnLoadTimeStartup()
    {
        // FinishLoading runs only after OnFirstLoad and the plugin refresh have both returned.
        OnFirstLoad();

        // Update Plugins versions as early as possible,
        // at least it should not be affected by PlayerSave's loading.
        APluginManager.UpdatePluginsInfo();

        FinishLoading();
    }

    public void OnFirstLoad()
    {
        // Runs the start-up steps in a fixed order. Each UpdateLoadText call raises its third
        // argument by one per step, from 10 through 29. Optional components fetched with
        // GetComponent are skipped when they are absent.
        gtLogger.Log("Create Command buffer");
        if (gtStaticComponent<gtCommandBufferManager>.Exists())
        {
            // Installs GameCommandBufferController, which accepts every command, as the buffer
            // manager's controller.
            gtStaticComponent<gtCommandBufferManager>.Instance.SetController<GameCommandBufferController>();
        }

        StarProjectLoadScene.UpdateLoadText("Initilize Command manager", 2, 10);
        m_commandManager.Init();

        StarProjectLoadScene.UpdateLoadText("Initilize Player info", 2, 11);
        gtLogger.Log("Player info setup");
        m_Player.Setup();

        StarProjectLoadScene.UpdateLoadText("Setting Up Quest Task Markers", 2, 12);
        gtLogger.Log("gttaskmanager setup");
        if (gtStaticComponent<gtTaskManager>.Exists())
        {
            // The task manager is told about the currently loaded level before the Quest task
            // category is started.
            gtStaticComponent<gtTaskManager>.Instance.OnPreSceneChange(Application.loadedLevelName);
            gtStaticComponent<gtTaskManager>.Instance.StartCategory(TaskTypes.Quest, gtHelpers.Hash("quest_task"));
        }

        StarProjectLoadScene.UpdateLoadText("Initilize Project Types", 2, 13);
        gtLogger.Log("initilize project Types");
        var projManager = GetGtComponent<ProjectManager>();
        if (projManager != null)
        {
            StarCommandMethods.RunCommandList("project_setup");
            projManager.ProjectSaveInit();
        }

        StarProjectLoadScene.UpdateLoadText("Initilize Quest Data", 2, 14);
        gtLogger.Log("initilize Quest manager");
        if (gtSingleton<QuestDataManager>.Exists())
        {
            gtSingleton<QuestDataManager>.Instance.Initialize();
        }

        StarProjectLoadScene.UpdateLoadText("Create Quest UI Manager", 2, 15);
        gtSingleton<QuestUIManager>.Create();
        gtSingleton<QuestUIManager>.Instance.Initialize();

        gtSingleton<StarChatUIManager>.Create();

        StarProjectLoadScene.UpdateLoadText("Initilize Game Manager", 2, 16);
        gtLogger.Log("initilize serialization manager");
        if (StarProtoBufSerialization.Exists())
        {
            // m_saveData exists only from this point on, and only when serialization exists.
            // Methods below that use it without a null check rely on this step having run.
            m_saveData = new SSaveData();
            StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("GMSD", "GAME_MANAGER_DATA", m_saveData);
        }

        StarProjectLoadScene.UpdateLoadText("Initilize NPC Manager", 2, 17);
        gtLogger.Log("initilize npc manager");
        StarNPCManager npcMgr = GetComponent<StarNPCManager>();
        if (npcMgr != null)
        {
            npcMgr.PopulateNPCList();
        }

        StarProjectLoadScene.UpdateLoadText("Initilize Contact Manager", 2, 18);
        gtLogger.Log("initilize contact manager");
        StarContactManager contactMgr = GetComponent<StarContactManager>();
        if (contactMgr != null)
        {
            contactMgr.PopulateContactsList();
        }

        StarProjectLoadScene.UpdateLoadText("Setup Scenes", 2, 19);
        gtLogger.Log("setup the scenes in build");
        pellaNo.GameSystems.gtGameScenes.SetupScenesInBuild();

        StarProjectLoadScene.UpdateLoadText("Setup Fame", 2, 20);
        StarCommandMethods.RunCommandList("fame_ranks");

        StarCommandMethods.RunCommandList("var_setter");

        StarProjectLoadScene.UpdateLoadText("Setup Music Manager", 2, 21);
        StarMusicManager music = GetComponent<StarMusicManager>();
        if (music != null)
        {
            music.Init();
            // disableAudio only mutes the music; the music manager is still initialised.
            if (disableAudio)
            {
                music.muted = true;
            }
        }

        StarProjectLoadScene.UpdateLoadText("Setup Evergreen Manager", 2, 22);
        StarEvergreenManager evergreenMgr = GetComponent<StarEvergreenManager>();
        if (evergreenMgr != null)
        {
            evergreenMgr.Initialize();
        }

        StarProjectLoadScene.UpdateLoadText("Setup Notification Manager", 2, 23);
        StarNotificationManager globalNotify = GetComponent<StarNotificationManager>();
        if (globalNotify != null)
        {
            globalNotify.Initialize();
        }

        StarProjectLoadScene.UpdateLoadText("Setup SFX Manager", 2, 24);
        StarSFXManager sfxMgr = GetComponent<StarSFXManager>();
        if (sfxMgr != null)
        {
            sfxMgr.Setup();
        }

        StarProjectLoadScene.UpdateLoadText("Verifying IAP Products", 2, 25);
        StarIAPValidator iapMgr = GetComponent<StarIAPValidator>();
        if (iapMgr != null)
        {
            iapMgr.InitIAP();
        }

        StarProjectLoadScene.UpdateLoadText("Setup Offers", 2, 26);
        StarVideoAds videoAds = GetComponent<StarVideoAds>();
        if (videoAds != null)
        {
            videoAds.Init();
        }

        StarProjectLoadScene.UpdateLoadText("Setup HelpShift", 2, 27);
        HelpShiftHandler helpShift = gameObject.GetComponent<HelpShiftHandler>();
        if (helpShift != null)
        {
            helpShift.Init();
        }

        StarProjectLoadScene.UpdateLoadText("Setup Interstitials", 2, 28);
        StarInterstitialAds interstitialAds = gameObject.GetComponent<StarInterstitialAds>();
        if (interstitialAds != null)
        {
            interstitialAds.Init();
        }

        StarProjectLoadScene.UpdateLoadText("Setup Adjust", 2, 29);
        var sdkSettings = SingletonAsset<SDKSettings>.Instance;
        ZenmetorAdjust.Init(sdkSettings.AdjustToken_App);

        StarFTUEGuide ftueGuide = GetComponent<StarFTUEGuide>();
        ftueGuide.Init();

        StarAnalyticsEvents.AppStartEvent();
        StarAnalyticsEvents.SessionStartEvent();
        StarAnalyticsEvents.GamePlayerInfoEvent();

        gtStaticComponent<gtRewardManager>.Instance.initRewardPool();

        m_Player.FinalSetup();

        // Builds a string such as "V1.2 A7P" from app version "1.2" and asset-bundle version 7.
        gtVariableTable.SetString("version_info", "V" + gtApplication.GetAppVersion() + " A" + StarAssetBundleManager.Instance.GetAssetBundleVersion() + "P");

        // clean up resets
        if (gtGameManager.wipeSaveKeepLocalFriends != null && gtGameManager.wipeSaveKeepLocalFriends.Count > 0)
        {
            // Friend IDs kept by WipeSave(keepLocalFriends) are re-added to the new player. The
            // list is then cleared so a later load cannot add them twice.
            StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs.AddRange(gtGameManager.wipeSaveKeepLocalFriends);
            gtGameManager.wipeSaveKeepLocalFriends.Clear();
        }

        // A value of "45" gives 45-second autosaves. A missing or non-numeric value makes TryParse
        // write 0, which the check below turns into 30.
        int.TryParse(gtVariableTable.ListManager.GetItemAtIndex("designer_variables:save_time", 0), out saveTimer);
        if (saveTimer == 0)
        {
            saveTimer = 30;
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
    }

    protected override void OnUpdate(bool isLoading)
    {
        // Drives the timed autosave: secondsSinceLastSave accumulates frame time, and a web save
        // starts once its whole seconds exceed saveTimer.
        base.OnUpdate(isLoading);

        // Task updates run only outside loading, and only when a task manager exists.
        if (!isLoading && gtStaticComponent<gtTaskManager>.Instance)
        {
            gtStaticComponent<gtTaskManager>.Instance.Update();
        }

        if (StarPlayerInfo.Instance != null && StarPlayerInfo.Instance.PlayerCreated())
        {
            // Play time accumulates only after the player has been created.
            StarPlayerInfo.Instance.m_GameTime += Time.deltaTime;
        }

        if (StarProtoBufSerialization.Instance == null)
            return;

        // A DemandSave(true) pulls the counter forward to saveTimer - 1, for example 29 when
        // saveTimer is 30. Later frames then accumulate until the whole seconds exceed 30, roughly
        // two seconds later. If the counter is already at 29 or more, the demand changes nothing.
        if (demandSave && secondsSinceLastSave < (int)this.saveTimer - 1)
        {
            secondsSinceLastSave = (int)this.saveTimer - 1;
        }
        else if ((int)secondsSinceLastSave > saveTimer)
        {
            // While a sync is in progress, the counter is neither reset nor advanced, so the save
            // is retried every frame until the sync ends.
            if (!StarSyncProcess.InProgress)
            {
                StartCoroutine(SaveGame(true));
                secondsSinceLastSave = 0f;
                demandSave = false;
            }
        }
        else
        {
            secondsSinceLastSave += Time.deltaTime;
        }
        // The demand flag is consumed every frame, whether or not it moved the counter.
        demandSave = false;
    }

    /// <summary>
    /// Autosave timer state for OnUpdate; demandSave is set only by DemandSave(true).
    /// </summary>
    private float secondsSinceLastSave = 0;
    private bool demandSave = false;

    public void DemandSave(bool WebSave = false)
    {
        // With WebSave, only a flag is set, and OnUpdate's timer performs the web save shortly
        // after. Otherwise a save without the web flag starts at the end of the current frame.
        if (WebSave)
        {
            demandSave = true;
        }
        else
        {
            StartCoroutine(SaveGame(false));
        }
    }

    IEnumerator SaveGame(bool WebSave = false)
    {
        // A missing ZenmetorId is logged as an exception, but the save still goes ahead.
        if (string.IsNullOrEmpty(NetworkUserProxy.Instance.ZenmetorId))
        {
            Debug.LogException(new Exception("Missing ZenmetorID while saving"));
        }
        // Wait for an end of frame before saving to avoid
        // saving partial state (like, in middle of an animation
        // or a command list).
        yield return new WaitForEndOfFrame();

        StarProtoBufSerialization.Instance.SaveAll(WebSave);
    }

    protected override string OnRestart(bool destroyObject)
    {
        // Always returns "loadscene". The chat UI singleton is destroyed only when destroyObject
        // is true.
        if (destroyObject)
        {
            gtSingleton<StarChatUIManager>.Destroy();
        }

        return "loadscene";
    }

    public override void WipeSave(bool keepLocalFriends)
    {
        // NPC saves are wiped before the base wipe, and album thumbnails are deleted last.
        Instance.GetComponent<StarNPCManager>().WipeSaves();

        base.WipeSave(keepLocalFriends);

        StarAlbumRenderer.DeleteAllAlbumThumbnails();
    }

    // this function is just for debug in order to follow
    // the process in the callback list
    // need to do it in case we are using breakpoints in
    // our functions called by the call back.
    //exactly when we call the restart we go back 
    // to start and we loos the history
    public void SoftRestart(object callBackData = null)
    {
        Restart();
    }

    protected override void PreSceneChange(string sceneName)
    {
        // Every scene change starts a save without the web flag before the base handler runs.
        Instance.DemandSave();

        base.PreSceneChange(sceneName);

        // Resets the load bookkeeping, so the transition waits for the new scene's
        // LocationObjectLoaded call and its own load objects.
        LocationLoaded = false;
        loadingObjects = 0;

        EventHandler.Raise(new gtEvent(ESceneTransition_Type.PreSceneChange, sceneName));
        // Transitions into or out of loadscene leave previousLocation and previousScene untouched
        // and do not re-enable input.
        if ((currentLocation != null && currentLocation.SceneName == "loadscene") || sceneName == "loadscene")
            return;

        if (currentLocation == null)
        {
            // Both history fields are cleared, so LoadPreviousLocation will return false until
            // another transition records a location.
            Instance.m_saveData.previousLocation = string.Empty;
            Instance.m_saveData.previousScene = string.Empty;
        }
        else
        {
            // Special scenes update previousScene but not previousLocation. For example, going
            // "park" to "store" records park in both. Then going "store" to "iap_store" keeps
            // previousLocation as park and sets previousScene to store.
            if (!IsSpecialScene(currentLocation.SceneName))
            {
                Instance.m_saveData.previousLocation = currentLocation.SceneName;
            }
            Instance.m_saveData.previousScene = currentLocation.SceneName;
        }

        // Input is re-enabled for every transition that reaches this point.
        Instance.GetComponent<StarInputHandler>().EnableAll();
    }

    protected override void PostSceneChange(string sceneName)
    {
        base.PostSceneChange(sceneName);
    }

    protected override void OnFadeInComplete(gtEvent evnt)
    {
        base.OnFadeInComplete(evnt);

        EventHandler.RaiseEvent(ESceneTransition_Type.FadeInComplete);

        // root this after a successful transition.
        if (currentLocation != null && Instance.m_saveData != null && currentLocation.SceneName != "loadscene")
        {
            // These values are updated after fade-in rather than in PreSceneChange, so an
            // interrupted transition leaves the earlier saved location in place.
            Instance.m_saveData.lastLocation = currentLocation.SceneName;
            Instance.m_saveData.lastProjectID = gtStaticComponent<ProjectManager>.Instance.GetNextProjectID();
        }
    }

    public bool IsTransitionActive()
    {
        // Returns false during fade-out or when there is no transition object; otherwise it is
        // true while the transition image's GameObject is active.
        if (transitionObject == null || transitionType == TransitionType.FadeOut)
            return false;

        return transitionObject.image.gameObject.activeSelf;
    }

    public void AddLoadObject()
    {
        // This guard also appears in RemoveLoadObject, LocationObjectLoaded and SetTipText. Calls
        // made with no transition object or during fade-out are ignored, so they never change the
        // count.
        if (transitionObject == null || transitionType == TransitionType.FadeOut)
            return;

        ++loadingObjects;
    }

    public void RemoveLoadObject()
    {
        if (transitionObject == null || transitionType == TransitionType.FadeOut)
            return;

        --loadingObjects;

        // The transition ends on whichever call comes last, this one or LocationObjectLoaded. An
        // open error dialog holds the transition open. A count that has gone below zero still
        // satisfies <= 0.
        if (LocationLoaded && loadingObjects <= 0 && !transitionObject.IsErrorDialogUp())
            gtGameManager.EndSceneTransition();
    }

    public void LocationObjectLoaded()
    {
        if (transitionObject == null || transitionType == TransitionType.FadeOut)
            return;

        LocationLoaded = true;

        // Saves at once, without the web flag, unless the active scene is loadscene.
        if (SceneManager.GetActiveScene().name != "loadscene")
        {
            DemandSave(false);
        }

        if (LocationLoaded && loadingObjects <= 0 && !transitionObject.IsErrorDialogUp())
            gtGameManager.EndSceneTransition();
    }

    public void SetTipText(string[] tipArray)
    {
        if (transitionObject == null || transitionType == TransitionType.FadeOut)
            return;

        transitionObject.tipArray = tipArray;
    }

    public bool IsSpecialScene(string sceneName)
    {
        // Exact, case-sensitive match against eight scene names. PreSceneChange records these as
        // previousScene but never as previousLocation, so previousLocation keeps the last location
        // outside them.
        return sceneName == "store" || sceneName == "options_menu" ||
            sceneName == "iap_store" || sceneName == "album_feed" ||
            sceneName == "album_maker" || sceneName == "loadlevel" ||
            sceneName == "leaderboard" || sceneName == "daily_spin";
    }

    //loadlastsavelocation
    public override bool LoadLastSaveLocation()
    {
        // Branches are tried in this order: deep link, no saved location, redress, coming from
        // store or nextmorningtrasition, a special last location, then plain resume. The method
        // returns false only while a load is in progress; every other path returns true.
        if (IsLoading)
            return false;

        if (StarDeepLinkController.appWasOpenedFromDeepLink)
        {
            StarDeepLinkController.HandleDeepLink();
        }
        else if (m_saveData == null || string.IsNullOrEmpty(m_saveData.lastLocation))
        {
            // With no saved location, play starts at defaultSceneName with project ID 0.
            if (m_saveData != null)
            {
                m_saveData.lastProjectID = 0;
            }
            gtStaticComponent<ProjectManager>.Instance.SetNextProjectID(0);
            gtGameManager.StartSceneTransition(defaultSceneName);
        }
        else if (StarPlayerInfo.Instance.ShouldRedress())
        {
            // ShouldRedress is consulted only when a last location is saved.
            GoToDailySpin();
        }
        else if (m_saveData.previousLocation == "store" || m_saveData.previousLocation == "nextmorningtrasition")
        {
            // After the store or the next-morning transition, the player is sent home with the
            // project ID reset to 0.
            m_saveData.lastProjectID = 0;
            gtStaticComponent<ProjectManager>.Instance.SetNextProjectID(m_saveData.lastProjectID);
            gtGameManager.StartSceneTransition(StarPlayerInfo.Instance.m_HomeLocation);
        }
        else if (IsSpecialScene(m_saveData.lastLocation))
        {
            // A special last scene is never resumed. The player goes to the location recorded
            // before it, so lastLocation "leaderboard" with previousLocation "park" leads to park.
            gtGameManager.StartSceneTransition(m_saveData.previousLocation);
        }
        else
        {
            // Restores the project ID saved at the last fade-in before re-entering that location.
            gtStaticComponent<ProjectManager>.Instance.SetNextProjectID(m_saveData.lastProjectID);
            gtGameManager.StartSceneTransition(m_saveData.lastLocation);
        }

        return true;
    }

    public override bool LoadPreviousLocation()
    {
        // Returns false without moving while loading, or when no previous location is saved.
        if (IsLoading ||
            m_saveData == null ||
            string.IsNullOrEmpty(m_saveData.previousLocation))
            return false;

        // Going back to the scene already recorded as last would not move the player anywhere new.
        // In that case the target becomes the home location, the project ID is reset to 0, and the
        // new previousLocation is saved.
        if (m_saveData.previousLocation == m_saveData.lastLocation)
        {
            m_saveData.lastProjectID = 0;
            gtStaticComponent<ProjectManager>.Instance.SetNextProjectID(m_saveData.lastProjectID);
            m_saveData.previousLocation = StarPlayerInfo.Instance.m_HomeLocation;
        }

        gtGameManager.StartSceneTransition(m_saveData.previousLocation);

        return true;
    }

    public string GetPreviousLocation()
    {
        // This and GetPreviousScene read m_saveData directly, so they need OnFirstLoad to have
        // created it.
        return m_saveData.previousLocation;
    }

    public string GetPreviousScene()
    {
        return m_saveData.previousScene;
    }

    //getlastsavelocation
    public string GetLastLocation()
    {
        // Falls back to defaultSceneName when nothing is saved.
        if (m_saveData == null || string.IsNullOrEmpty(m_saveData.lastLocation))
            return defaultSceneName;

        return m_saveData.lastLocation;
    }

    public void SetLastLocation(string newLocation)
    {
        // Null or empty names are ignored, so this method never clears a saved location.
        if (m_saveData == null || string.IsNullOrEmpty(newLocation))
            return;

        m_saveData.lastLocation = newLocation;
    }

    public void GoToHomeLocation()
    {
        gtGameManager.StartSceneTransition(m_Player.m_HomeLocation);
    }

    public void GoToDailySpin()
    {
        gtGameManager.StartSceneTransition("daily_spin");
    }

    private void OnSave(gtEvent pEvent)
    {
        // Each call schedules the next one 5000 ms later under the "save_timer" hash, so once
        // started it repeats.
        gtTimer.AddDelay(5000d, gtHelpers.Hash("save_timer"), this, OnSave, null, 5000d);
    }

    /*****************      FACEBOOK      **********************/
    public bool FacebookSignIn()
    {
        return ASocialManager.Instance.IsFacebookLoggedIn();
    }

    public void FetchFacebookFriends(gtFacebook.FriendResponse callback)
    {
    }

    private void FacebookResponse(gtFacebook.EFBResponseType type, gtFacebook.SFacebookUser user, string error, FBResult result)
    {
    }

    public void AddFacebookResponseCallback(gtFacebook.FacebookResponse fbResponse)
    {
    }

    public override void HandledGameEvent(string eventName, List<object> eventParams)
    {
        QuestEventData eventDetail = new QuestEventData();
        eventDetail.eventType = eventName;
        // Cast<string> throws InvalidCastException if any parameter is not a string.
        List<string> eventParamsList = eventParams.Cast<string>().ToList();
        eventDetail.eventParams = eventParamsList;
        StarQuestEventHandler.QuestEvent(eventDetail);
    }

    /// <summary>
    /// Transition load bookkeeping: reset in PreSceneChange, and checked by RemoveLoadObject and
    /// LocationObjectLoaded before ending the transition.
    /// </summary>
    private int loadingObjects = 0;
    private bool LocationLoaded = false;

    public void SetupDialogError(string title, string main, string btnText, StarDialogManager.ButtonClicked btnCallback, object btnCallbackData = null, string sfxKey = null)
    {
        // The message can appear in two places. It goes to the transition screen's own error
        // dialog when a transition is active without one, and also to StarDialogManager when that
        // is not already open. sfxKey reaches only the latter.
        if (IsTransitionActive() && !transitionObject.IsErrorDialogUp())
            transitionObject.ShowErrorDialog(title, main, btnText, btnCallback, btnCallbackData);

        if (gtStaticComponent<StarDialogManager>.Instance != null && !gtStaticComponent<StarDialogManager>.Instance.isOpened)
        {
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title, main, btnText, btnCallback, btnCallbackData, sfxKey);
            gtStaticComponent<StarDialogManager>.Instance.Show();
        }
    }

    public void SetupDialogError(string title, string main, string btnText1, string btnText2, StarDialogManager.ButtonClicked btnCallback1, StarDialogManager.ButtonClicked btnCallback2, object btnCallbackData = null, string sfxKey = null)
    {
        // The two-button version uses only StarDialogManager and drops the message if a dialog is
        // already open.
        if (gtStaticComponent<StarDialogManager>.Instance != null && !gtStaticComponent<StarDialogManager>.Instance.isOpened)
        {
            gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(title, main, btnText1, btnText2, btnCallback1, btnCallback2, btnCallbackData, sfxKey);
            gtStaticComponent<StarDialogManager>.Instance.Show();
        }
    }

    public void OnApplicationPause(bool isPaused)
    {

        if (isPaused)
        {
            // Records local time at pause, whereas quit sets pauseTime to epoch instead.
            gtHelpers.pauseTime = System.DateTime.Now;

            if (gtStaticComponent<gtRewardManager>.Instance != null)
            {
                gtStaticComponent<gtRewardManager>.Instance.TriggerAllRewards();
            }

            // Saving, analytics and notification rescheduling all wait until player data exists.
            if (StarProtoBufSerialization.Instance != null && StarPlayerInfo.Instance.m_PlayerDataExists)
            {
                StarProtoBufSerialization.Instance.SaveAll(true);
            }

            if (StarAnalytics.exists() && StarPlayerInfo.Instance.m_PlayerDataExists)
            {
                StarAnalyticsEvents.SessionStopEvent();
                StarAnalyticsEvents.GamePlayerInfoEvent();
            }

            StarNotificationManager globalNotify = GetComponent<StarNotificationManager>();
            if (globalNotify != null && StarPlayerInfo.Instance.m_PlayerDataExists)
            {
                // Scheduled notifications are cleared, then rebuilt from current state: full
                // energy, inactivity, projects, evergreen quest and the one-time sale.
                globalNotify.RemoveAllNotifications();
                globalNotify.AddFullEnergyNotification();

                // this is an extra notification we schedule that represents inactivity
                globalNotify.AddInactiveNotification();
                gtStaticComponent<ProjectManager>.Instance.AddProjectNotifications();
                gtSingleton<QuestDataManager>.Instance.AddEvergreenNotification();
                StarOneTimeSaleManager.Instance.AddEventNotification();
            }

        }
        else if (!isPaused)
        {
            // On resume, the init process reruns unless a load is under way or networking is
            // disabled.
            if (!IsLoading && !disableNetwork)
            {
                StarInitProcess.Init();
            }

            if (StarAnalytics.exists() && StarPlayerInfo.Instance.m_PlayerDataExists)
            {
                StarAnalyticsEvents.SessionStartEvent();
            }

            if (gtSingleton<StarChatUIManager>.Instance != null)
            {
                gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
            }

            StarNotificationManager globalNotify = GetComponent<StarNotificationManager>();
            if (globalNotify != null)
            {
                // Notifications scheduled at pause are removed while the game is back in the
                // foreground.
                globalNotify.RemoveAllNotifications();
            }

            // call plugin onResume at last
            APluginManager.OnResume();
        }

        // The base handler runs after either branch.
        base.OnApplicationPause(isPaused);
    }

    private void onGWalletBalanceChanged()
    {
        // Forwarded to the IAP manager except while loadscene is the loaded level.
        if (!Application.loadedLevelName.Equals("loadscene"))
        {
            AIAPManager.Instance.onGWalletBalanceChanged();
        }
    }

    public string EventValue { get; set; }

    private void OnEventFinished(string value)
    {
        JsonResult results = AJson.ParseString(value);
        // Stores the element at index 1 of the "APK" array inside the "md5" object of the JSON
        // reply.
        EventValue = results["md5"]["APK"][1].AsString();
    }

    public static void loadScene(QuestEventData eventData)
    {
        // The first event parameter names the target scene; an empty parameter list throws
        // ArgumentOutOfRangeException.
        gtGameManager.StartSceneTransition(eventData.eventParams[0]);
    }

    public static void sceneWOproject(QuestEventData eventData)
    {
        // Same as loadScene, except that hide_project is set to 1 before the transition starts.
        gtVariableTable.SetValue("hide_project", 1);
        gtGameManager.StartSceneTransition(eventData.eventParams[0]);
    }

    public static void reloadScene(QuestEventData eventData = null)
    {
        // Restarts the current level; the event data is ignored and may be null.
        gtGameManager.StartSceneTransition(Application.loadedLevelName);
    }

    public static void reloadSceneWOProject(QuestEventData eventData = null)
    {
        gtVariableTable.SetValue("hide_project", 1);
        gtGameManager.StartSceneTransition(Application.loadedLevelName);
    }

    public static void refreshEntrances(QuestEventData eventData = null)
    {
        pellaNo.GameSystems.NavigationButton.RefreshAllNavButtons();
    }

    public static void openStore(QuestEventData eventData)
    {
        // Always opens the player's own store, whatever the event data holds.
        Instance.m_storeType = EStoreType.Player;
        gtGameManager.StartSceneTransition("store");
    }
}
