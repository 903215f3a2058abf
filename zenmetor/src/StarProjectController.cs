using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using pellaNo;
using pellaNo.Collections;
using pellaNo.GameSystems;
using pellaNo.Manager;

/// <summary>
/// Project hooks for this game, called through the DefaultProjectController overrides. Many of them
/// are empty or return false. The rest write project state into gtVariableTable and StarPlayerInfo,
/// play completion sounds, register placed NPCs as guests, and build NPC visuals at anchor nodes
/// once a level has loaded.
/// </summary>
public class StarProjectController : DefaultProjectController
{
    public StarProjectController() : base()
    {
    }

    public override bool ProjectShouldBeLoaded(int projectDefName)
    {
        // Every project definition gets false here, so this hook never asks for a project to be
        // loaded.
        return false;
    }

    public override void StartController()
    {
    }

    public override void PresentProjectRewards(ProjectInstance projectInstance)
    {
       
    }

    private void GenerateProjectReward(object data)
    {
    }

    public override void PresentAuditionBonusPoints(ProjectInstance projectInstance, SProjectStage stage)
    {
        // The rating is the same fixed 0.2 for every project, whatever the stage; the stage
        // argument is not read.
        projectInstance.basicData.performanceRating = 0.2f;
    }

    public override bool HandleUnknownStage(ProjectInstance projectInstance, int stageID)
    {
        return false;
    }

    public override void HandleTutorialProjectsCreation(ProjectInstance projectInstance)
    {
        
    }

    public override void LoadProjectLocation(ProjectInstance projectInstance, SProjectStageScene loc)
    {
    }

    public override void ProjectInstanceCreated(ProjectInstance projectInstance)
    {
        // The variable is keyed by the hash of the project definition's name, so each newly
        // created instance resets it to 0.
        gtVariableTable.SetValue(gtHelpers.Hash(projectInstance.projectDef.name), 0);
    }

    public override void ProjectStarted(ProjectInstance projectInstance)
    {

    }

    // A call back for when the project has been completed.
    public override void ProjectCompleted(ProjectInstance newProjectInstance, EProjectType project, SProjectStage stage)
    {
        // Rewards fire first; the completion sound and the player bookkeeping below run after
        // them.
        gtRewardManager.Instance.TriggerAllRewards();

        // Performance projects choose a sound from the current scene name. Any other platform
        // passes its platformType string straight through as the sound name.
        if (newProjectInstance.basicData.platformType.Equals("performance"))
        {
            // Any scene whose name contains this text gets a fixed ambient track name. Other
            // scenes use the first track listed for that location.
            if (gtGameManager.currentLocation.SceneName.Contains("restaurant_starbeans"))
            {
                StarSFXManager.TriggerSFX(sfxTriggerEvent.OnProjectComplete, "AMB_Performance_Small");
            }
            else
            {
                StarSFXManager.TriggerSFX(sfxTriggerEvent.OnProjectComplete, StarMusicManager.getFirstLocationTrack(gtGameManager.currentLocation.SceneName));
            }
        }
        else
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnProjectComplete, newProjectInstance.basicData.platformType);
        }
        // The project is recorded as completed before its guests are dropped. RemoveGuests uses
        // the same uniqueId that HandlePlacedNpcs stored as projectId, so exactly the guests added
        // for this project are removed.
        StarPlayerInfo.Instance.AddCompletedProject(newProjectInstance);
        StarPlayerInfo.Instance.RemoveGuests(newProjectInstance.basicData.uniqueId);
    }

    public override void ShowStarnewItem(ProjectInstance projectInstance, SProjectStage stage)
    {
    }

    public override void EmotionateRoom(ProjectInstance projectInstance, int emotion, bool includePc)
    {
    }

    public override void CalculateTotalPoints(ProjectInstance activeProject)
    {

    }

    public override void HandlePlacedNpcs(ProjectInstance activeProject, SProjectStage stage)
    {
        // One InvitedGuest is built for each placed NPC in the stage. The NPC type name is found
        // by following the placed entry's npcIndex into the definition's pNpcs list.
        for (int i = 0; i < stage.numPlacedNpcs; ++i)
        {
            string actorName = activeProject.projectDef.pNpcs[stage.pPlacedNpcs[i].npcIndex].npcTypeName;

            StarPlayerInfo.InvitedGuest targetGuest = new StarPlayerInfo.InvitedGuest();
            targetGuest.entityName = actorName;
            // A location equal to the hash of "none" means no explicit location, and the guest
            // falls back to the first scene of the working stage. That fallback needs
            // workingStage.scenes to hold at least one entry.
            targetGuest.location = stage.pPlacedNpcs[i].location != gtHelpers.Hash("none") ? stage.pPlacedNpcs[i].location : activeProject.projectDef.workingStage.scenes[0].hashName;
            targetGuest.anchor = stage.pPlacedNpcs[i].anchorNodeName;
            targetGuest.projectId = activeProject.basicData.uniqueId;
            // Duplicates are checked by actor name together with project id. Running this method
            // twice for the same stage does not add the same guest twice, but the same actor can
            // still be a guest of two different projects.
            if (!StarPlayerInfo.Instance.IsAlreadyGuest(actorName, targetGuest.projectId))
            {
                StarPlayerInfo.Instance.AddGuest(targetGuest);
            }
        }
    }

    public override void SetSceneVariablesForProject(ProjectInstance projectInstance)
    {
        // Stage 2 is the audition. The player's current style is compared with the bonus
        // threshold, and a style equal to the threshold counts as above it.
        if (projectInstance.basicData.stage == 2)
        {
            if (StarGameManager.Instance.m_Player.m_CurStyle >= projectInstance.basicData.auditionBonusThreshold)
            {
                // Only an exact empty string picks the default intro template. Any other value is
                // passed to FillInString, including one set earlier by HandleProjectVariable.
                if (projectInstance.basicData.aboveStyleIntro == string.Empty)
                {
                    gtVariableTable.SetString("audition_intro", gtVariableTable.FillInString("%above_style_intro_01%"));
                }
                else
                {
                    gtVariableTable.SetString("audition_intro", gtVariableTable.FillInString(projectInstance.basicData.aboveStyleIntro));
                }
                // start_audition_details is copied from a variable that already holds text:
                // start_w_bonus when the style is high enough, start_wo_bonus otherwise.
                gtVariableTable.SetString("start_audition_details", gtVariableTable.GetString("start_w_bonus"));
            }
            else
            {
                if (projectInstance.basicData.belowStyleIntro == string.Empty)
                {
                    gtVariableTable.SetString("audition_intro", gtVariableTable.FillInString("%below_style_intro_01%"));
                }
                else
                {
                    gtVariableTable.SetString("audition_intro", gtVariableTable.FillInString(projectInstance.basicData.belowStyleIntro));
                }
                gtVariableTable.SetString("start_audition_details", gtVariableTable.GetString("start_wo_bonus"));
            }
        }
        else if (projectInstance.basicData.stage == 3 && projectInstance.projectDef.platform == "recording")
        {
            // Stage 3 of a recording project resets the inspiration currency to 0. Any other stage
            // or platform leaves the scene variables unchanged.
            StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("inspiration"), 0);
        }
    }

    /// <summary>
    /// Handle selecting roles for the current project.
    /// </summary>
    /// <returns>Role selected.</returns>
    /// <param name="minTime">Minimum time.</param>
    /// <param name="fameModifier">Fame modifier used for random events.</param>
    public override bool SelectRandomRole(SProjectRole role, int minTime, float fameModifier)
    {
        // Level is fixed at 1 and fame at 0, so eligibility depends only on the role's
        // requirements and fameModifier. For example, levelReq 1, timeSeconds 60, minTime 30,
        // fameMin 5, fameMax 0 and fameModifier 10 pass every check, because fameMax 0 means no
        // upper bound. With fameMax 8 the role fails, since 10 > 8.
        int curLevel = 1;
        float curFame = 0f;
        
        
        bool randomRole = (curLevel >= role.levelReq && role.timeSeconds >= minTime &&
                           curFame + fameModifier >= role.fameMin && 
                           (role.fameMax == 0 || curFame + fameModifier <= role.fameMax));

        return randomRole;
    }

    /// <summary>
    /// Handle selecting prefixes for the current project.
    /// </summary>
    /// <returns>Prefix selected.</returns>
    /// <param name="fameModifier">Fame modifier used for random events.</param>
    public override bool SelectRandomPrefix(SProjectPrefix prefix, float fameModifier)
    {
        // Same test as SelectRandomRole without the time check. For example, levelReq 2 always
        // fails, because the level here is 1.
        int curLevel = 1;
        float curFame = 0f;
        
        bool randomPrefix = (curLevel >= prefix.levelReq &&
                             curFame + fameModifier >= prefix.fameMin && 
                             (prefix.fameMax == 0 || curFame + fameModifier <= prefix.fameMax));

        return randomPrefix;
    }

    public override bool HandleAuditionThreshold(SAuditionThreshold auditionThreshold, SProjectDef projectDef, ref int minProficiency, ref int maxProficiency)
    {
        // Only an exact level match applies. When the threshold's level differs from the player's,
        // both ref values are left as the caller passed them and false is returned.
        int curLevel = StarGameManager.Instance.m_Player.m_CurLevel;
        if (auditionThreshold.level == curLevel)
        {
            minProficiency = auditionThreshold.minProfessional;
            maxProficiency = auditionThreshold.maxProfessional;

            return true;
        }

        return false;
    }

    public override void SetupFakeTweet(ProjectInstance projectInstance)
    {
    }

    public override void HandleProjectVariable(ProjectInstance projectInstance, int varName, string varValue)
    {
        // Variable names are compared by hash, and an unmatched name is ignored.
        // project_guest_not_allowed is recognized but changes nothing.
        if (varName == gtHelpers.Hash("project_guest_not_allowed"))
        {
        }
        else if (varName == gtHelpers.Hash("finish_events"))
        {
            // finish_events and finish_vars are written onto projectDef, not onto the instance's
            // basicData like the fields below.
            projectInstance.projectDef.finishEvents = varValue;
        }
        else if (varName == gtHelpers.Hash("finish_vars"))
        {
            projectInstance.projectDef.finishVars = varValue;
        }
        else if (varName == gtHelpers.Hash("delay_tweet_info"))
        {
            projectInstance.basicData.delayTweeterListInfo = varValue;
        }
        else if (varName == gtHelpers.Hash("instant_tweet_info"))
        {
            projectInstance.basicData.instantTweeterListInfo = varValue;
        }
        else if (varName == gtHelpers.Hash("above_style_intro"))
        {
            // These two intro strings are later read by SetSceneVariablesForProject when stage 2
            // begins.
            projectInstance.basicData.aboveStyleIntro = varValue;
        }
        else if (varName == gtHelpers.Hash("below_style_intro"))
        {
            projectInstance.basicData.belowStyleIntro = varValue;
        }
    }

    public override void CompletedProjectSerializedIn(pellaNo.GameSystems.ProjectInstance projectInstance)
    {
    }

    public override bool ShouldProjectSetPrefix(ProjectInstance projectInstance, SProjectPrefix prefix)
    {
        return false;
    }

    void OnLevelWasLoaded(int level)
    {
        // Builds NPC visuals for the active project after a level load; the level index is not
        // used. With no active project, nothing happens.
        ProjectInstance projInstance = ProjectManager.CurrActiveProject;
        if (projInstance != null)
        {
            SProjectStage aStage = null;
            // Stage 3 uses the working stage and stage 2 the audition stage. Any other stage
            // leaves aStage null, and no NPCs are placed.
            if (projInstance.basicData.stage == 3)
            {
                aStage = projInstance.projectDef.workingStage;
            }
            else if (projInstance.basicData.stage == 2)
            {
                aStage = projInstance.projectDef.auditionStage;
            }
            if (aStage != null)
            {
                for (int i = 0; i < aStage.numPlacedNpcs; ++i)
                {
                    string charDef = projInstance.projectDef.pNpcs[aStage.pPlacedNpcs[i].npcIndex].npcTypeName;
					// Each NPC is placed on the GameObject named by its anchor node. If no object
					// with that name is found, that NPC is skipped.
					GameObject npcPosition = GameObject.Find(aStage.pPlacedNpcs[i].anchorNodeName);
                    if (npcPosition != null)
                    { 
                        string npcPrefabPath = charDef;
                        StarNPCManager sNPCMgr = StarGameManager.Instance.GetComponent<StarNPCManager>();
                        
                        StarNPCManager.NPCDefinition sNPCDef = null;
                        bool isHardCoded = false;
                        int hardCodedNPC = -1;
                        // For a name such as "npc_specific_7", the text from position 13 on ("7")
                        // is parsed as an index into npcList. A non-numeric suffix makes int.Parse
                        // throw. The gender of that definition then picks the generic npc_girl or
                        // npc_boy prefab.
                        if (charDef.Contains("npc_specific_"))
                        {
                            hardCodedNPC = int.Parse(charDef.Substring("npc_specific_".Length));

                            sNPCDef = sNPCMgr.npcList[hardCodedNPC];
                            if (sNPCDef.gender == StarNPCManager.NPCDefinition.GenderType.Female)
                            {
                                npcPrefabPath = "npc_girl";
                            }
                            else
                            {
                                npcPrefabPath = "npc_boy";
                            }
                            isHardCoded = true;
                        }
                        // Prefabs are looked up by path. A null result means no visual is added
                        // for this NPC.
                        StarNPCPrefabManager.NPCPrefab sNPCPrefab = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab(npcPrefabPath);

                        //ADD TO NPC POSITION
                        if (sNPCPrefab != null)
                        {

                            StarNPCComponent sNPCComp = npcPosition.GetComponent<StarNPCComponent>();
                            // The component is created and started only the first time an anchor
                            // gets one. If a StarNPCComponent is already there, its unique id and
                            // display prefab stay as they were, and only the name and fame below
                            // are refreshed.
                            if (sNPCComp == null)
                            {
                                sNPCComp = npcPosition.AddComponent<StarNPCComponent>();
                                sNPCComp.NPCUniqueId = charDef;
                                sNPCComp.DisplayPrefab = sNPCPrefab.prefab;

                                // Start is called by hand right after AddComponent, so its setup
                                // has run before the spine child is read below.
                                sNPCComp.Start();
                            }
                            StarChatWindow charChatComp = npcPosition.GetComponent<StarChatWindow>();
                            if (charChatComp != null)
                            {
                                // Marks the chat window on this anchor as having a character now
                                // that an NPC stands there.
                                charChatComp.m_HasChar = true;
                            }
                            // Name and fame come from the generic prefab first. For hard-coded
                            // NPCs they are overwritten below by that NPC's own definition.
                            sNPCComp.NPC_Name = sNPCPrefab.name;
                            sNPCComp.NPC_FameAmount = sNPCPrefab.fameRank;

                            if (isHardCoded)
                            {
                                // The spine is read from the anchor's last child. This relies on
                                // that child carrying a StarSpineComponent, because
                                // UpdateCustomizations is called on the result.
                                StarSpineComponent childSpine = (StarSpineComponent)npcPosition.transform.GetChild(npcPosition.transform.childCount - 1).GetComponent<StarSpineComponent>();
                                if (sNPCDef != null)
                                {
                                    // Customizations are looked up with the same index that was
                                    // parsed from the name, so the generic npc_girl or npc_boy
                                    // body is dressed as that specific NPC.
                                    gtHashTable<StarPlayerInfo.Customization> AltMap = sNPCMgr.GetNPCCustomizations(hardCodedNPC);
                                    childSpine.UpdateCustomizations(AltMap, string.Empty);

                                    sNPCComp.NPC_Name = sNPCDef.GetFullName();
                                    sNPCComp.NPC_FameAmount = sNPCDef.fame;
                                }

                            }
                        }
                    }
                }
            }
            
        }
        
    }
}



/// <summary>
/// Loading screen singleton that runs start-up as a chain of ELoadStage steps. It tracks the
/// current step in a static integer, shows localized progress text and rotating tips, and opens
/// retry dialogs that run the failed step again.
/// </summary>
public class StarProjectLoadScene : MonoBehaviour
{
    /// <summary>
    /// Values are consecutive from -1 to 18, and NextLoadStage just adds 1, so declaration order is
    /// the order of execution. For example, InitUI is 1, CheckDiskSpace 2 and LastStage 15;
    /// LoadClothing (10) runs before LoadGameData (11).
    /// </summary>
    public enum ELoadStage
    {
        Disabled = -1,
        Wait,
        InitUI,
        CheckDiskSpace,
        CallGlobalEndpoint,
        SetDeviceID,
        InitNetwork,
        LogIn,
        CheckForLocalBundles,
        CheckForUpdates,
        DownloadUpdates,
        LoadClothing,
        LoadGameData,
        LoadAlbum,
        LoadTestCases,
        ApplyTestCases,
        LastStage,
        Video,
        LoadLevel,
        Finished,
    }

    private enum EMovieState
    {
        /// <summary>
        /// Disabled is 99, outside the 0 to 2 run used by the other movie states.
        /// </summary>
        Disabled = 99,
        CheckForMovie = 0,
        PlayingMovie,
        FinishedMovie
    }

    /// <summary>
    /// Copied into StarGameManager's defaultSceneName in Start.
    /// </summary>
    public string FirstScene = string.Empty;

    protected static StarProjectLoadScene s_PLInstance = null;
    public Text loadingText = null;
    public Text tipText = null;

    public GameObject m_VideoFeed = null;
    public GameObject m_BackgroundCover = null;

    /// <summary>
    /// Static, so the current step is shared through the class. Start resets it to InitUI each time
    /// a load screen begins.
    /// </summary>
    public static int m_CurrentLoadingStage = (int)ELoadStage.InitUI;

    /// <summary>
    /// When true, clothing bundles, local manifests and remote manifests are all skipped, and those
    /// steps just advance.
    /// </summary>
    public bool m_IgnoreAssetBundles = true;

    public static StarProjectLoadScene Instance
    {
        get
        {
            if (s_PLInstance == null)
            {
                // Only a warning is logged, and null is still returned. Callers such as
                // NextLoadStage check for null themselves.
                gtLogger.LogWarning("objects", "Singleton never created: load scene");
            }
            return s_PLInstance;
        }
    }

    public bool doLoadTest = false;

    private bool m_SceneLoaded = false;

    /// <summary>
    /// Cached lines of the localized loading text, one per load phase. Awake clears the cache, so
    /// each load screen reads the file again.
    /// </summary>
    private static string[] loadTextArray;
    private static System.Action tu;

    public void Awake()
    {
        // Asign the singleton and keep it around. If there are duplicates floating around
        // destroy them.
        if (s_PLInstance != null)
        {
            // A second instance on a different GameObject destroys its own object. The first
            // instance is kept either way, and this Awake stops before any further setup.
            if (s_PLInstance.gameObject != gameObject)
            {
                DestroyImmediate(gameObject);
            }
            return;
        }
        else
        {
            s_PLInstance = this;
        }

        //remove callbacks
        if (StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null)
            StarGameManager.Instance.EventHandler.RemoveCallbacks(ESceneTransition_Type.FadeInComplete);

        // Widths wider than about 16:9 (aspect above 1.78) scale Level/BG up by 4.5% in both
        // dimensions. Any exception, such as the object not being found, is swallowed, and the
        // background is left as it was.
        loadTextArray = null;
        if(Camera.main.aspect > 1.78f)
        {
            try
            {
                RectTransform temp = GameObject.Find("Level/BG").GetComponent<RectTransform>();
                temp.sizeDelta = new Vector2(temp.rect.width * 1.045f, temp.rect.height * 1.045f);
            }
            catch (System.Exception)
            {

            }
        }
    }

    public void OnDestroy()
    {
        // The static reference is cleared only when it still points to this instance, so
        // destroying a duplicate does not clear it.
        if (s_PLInstance == this)
        {
            s_PLInstance = null;
        }
        BackKeyManager.Instance.IsLoadingScreenActive = false;
    }

    public void Start()
    {
        int versionNumber = gtHelpers.GetCurrentIpVersion();
        // Loading does not begin here. OnSceneLoad is registered for FadeInComplete, and the first
        // LoadingProcess runs when the fade-in finishes.
        m_CurrentLoadingStage = (int)ELoadStage.InitUI;

        StarGameManager.Instance.defaultSceneName = FirstScene;
        if (StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null)
            StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.FadeInComplete, OnSceneLoad, null, true);

        gtGameManager.instance.ignoreAssetBundlesScenes = false;
        gtGameManager.instance.ignoreAssetBundlesGameData = false;
        
        PZAndroid.Init("YOUR_PZ_APP_KEY", "YOUR_PZ_APP_SECRET");
        APluginManager.InitPluginsInStart();
        
        BackKeyManager.Instance.IsLoadingScreenActive = true;
        if (gtHelpers.GetIsLowEndDevice())
        {
            // Low-end devices are switched to quality level 1 before any loading work starts.
            QualitySettings.SetQualityLevel(1);
        }

        StarGameDataDownload.SetupDataObject();

        // The tips coroutine runs alongside the load steps and stops when it sees the LastStage
        // step.
        StartCoroutine(SetTips());
        UpdateLoadText("Start Load", 0, 0);
    }

    public IEnumerator SetTips()
    {
        string[] tipArray = null;
        // Tips come from one text file per language, one tip per line. If the file is missing, the
        // tip text is cleared and no tips rotate.
        string filePath = "LoadScreneText/LoadingTips_" + gtLocalizationManager.GetCurrentLanguageCode();
        TextAsset tipsFile = Resources.Load<TextAsset>(filePath);
        if (tipsFile != null)
        {
            tipArray = tipsFile.text.Split('\n');

        }
        else
        {
            tipText.text = string.Empty;
            yield break;
        }

        StarGameManager.Instance.SetTipText(tipArray);

        // A new tip is shown every 5 seconds. The next index is drawn again until it differs from
        // the current one; for example, with 3 tips and index 1 showing, it redraws until it gets
        // 0 or 2. With a single tip the redraw is skipped, so the loop cannot spin forever.
        int tipIndex = UnityEngine.Random.Range(0, tipArray.Length);
        while (m_CurrentLoadingStage != (int)ELoadStage.LastStage)
        {
            tipText.text = tipArray[tipIndex];
            int tipIndex_New = UnityEngine.Random.Range(0, tipArray.Length);
            while (tipIndex == tipIndex_New && tipArray.Length != 1)
            {
                tipIndex_New = UnityEngine.Random.Range(0, tipArray.Length);
            }
            tipIndex = tipIndex_New;
            yield return new WaitForSeconds(5);
        }
    }

    public void Update()
    {
    }


    public IEnumerator loadClothesBundle()
    {
        if (!gtGameManager.instance.disableNetwork && !m_IgnoreAssetBundles)
        {
            // The bundle name ends in 2x or 1x to match the device. Success is judged by whether
            // the bundle exists after the load, not by a return value.
            yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("clothes." + (gtHelpers.GetIs2xDevice() ? "2x" : "1x"), true));
            if (StarAssetBundleManager.Instance.DoesAssetBundleExist("clothes." + (gtHelpers.GetIs2xDevice() ? "2x" : "1x")))
            {
                NextLoadStage(null);
            }
            else
            {
                // On failure the step does not advance. Retry goes through DialogOkayRestart and
                // OnSceneLoad back into LoadingProcess, which runs LoadClothing again.
                StarDialogManager.Instance.SetupDialog(string.Empty, "Failed to download clothing assets", "Retry", DialogOkayRestart);
                StarDialogManager.Instance.Show();
            }
        }
        else
        {
            NextLoadStage(null);
        }
    }

    public void LoadingProcess()
    {
        // Runs the current step. Steps that finish at once call NextLoadStage, which runs the
        // following step inside the same call. Steps that start asynchronous work
        // (CallGlobalEndpoint, InitNetwork, LogIn, LoadGameData, LoadTestCases, Video) return
        // without advancing here, and the stage stays where it is until NextLoadStage is called.
        // Finished has no case.
        switch ((ELoadStage)m_CurrentLoadingStage)
        {

            case ELoadStage.Wait:
                break;
            case ELoadStage.Disabled:
                gtLogger.Log("managers", "LOAD_STAGE: Disabled Load\n");
                gtHelpers.Random_Seed();

                // Disabled jumps the counter straight to LastStage but does not run it here;
                // LastStage runs on the next LoadingProcess call.
                m_CurrentLoadingStage = (int)ELoadStage.LastStage;
                break;
            case ELoadStage.InitUI:
                NextLoadStage();
                break;
            case ELoadStage.CheckDiskSpace:
                ulong freeSpace = ulong.MaxValue;
                freeSpace = (ulong)AJavaTools.DeviceInfo.GetFreeSpace(AJavaTools.DeviceInfo.GetExternalStorageDirectory());

                ulong reqSpace = 31457280; // 30MB
                // A reported free space of 0 is treated as unknown and lets loading continue. For
                // example, 20 MB free is below the requirement, so the dialog opens, and Retry
                // checks the space again.
                if (freeSpace != 0 && freeSpace < reqSpace)
                {
                    StarDialogManager.Instance.SetupDialog(string.Empty, "Your device is low on storage! Please make more space available to continue playing.", "Retry", DialogOkayRestart);
                    StarDialogManager.Instance.Show();
                }
                else
                {
                    NextLoadStage();
                }
                break;
            case ELoadStage.CallGlobalEndpoint:
                StarServerEndpoint.CallServerConfig();
                break;
            case ELoadStage.SetDeviceID:
                gtLogger.Log("managers", "LOAD_STAGE: SetDeviceID");
                gtHelpers.Random_Seed();
                
                NextLoadStage();
                break;
            case ELoadStage.InitNetwork:
                if (!gtGameManager.instance.disableNetwork)
                {
                    string appID = null;

                    // With no appId property, Init is skipped, but the debug-build flag is still
                    // set on ZenmetorCrittercism.
                    appID = AJavaTools.Properties.GetProperty("apteligent.appId." + "PROD", null);
                    if(appID != null)
                    {
                        ZenmetorCrittercism.Init(appID);
                    }
                    if (UnityEngine.Debug.isDebugBuild)
                    {
                        ZenmetorCrittercism.SetValue("true", "isDebugBuild");
                    }
                    else
                    {
                        ZenmetorCrittercism.SetValue("false", "isDebugBuild");
                    }

                    NetworkManager.Instance.SetUrl();

                    StarGameDataDownload.Instance.InitManifestLoader();

                    UpdateLoadText("Initialize Network", 1, 0);
                    // The InProgress guard stops a re-run of this step, such as after a retry
                    // dialog, from starting a second init while one is already running.
                    if (!StarInitProcess.InProgress)
                    {                     
                            StarInitProcess.Init();
                    }
                }
                else
                {
                    NextLoadStage();
                }
                break;
            case ELoadStage.LogIn:

                if (!gtGameManager.instance.disableNetwork)
                {
                    // Same guard for login. While StarLoginProcess is busy, running this step
                    // again does nothing.
                    if (!StarLoginProcess.InProgress)
                    {
                            UpdateLoadText("Log In", 1, 0);
                            StarLoginProcess.LogIn();                        
                    }
                }
                else
                {
                    NextLoadStage();
                }
                break;
            case ELoadStage.CheckForLocalBundles:
                StartCoroutine(InitLocalAssets());
                break;
            case ELoadStage.CheckForUpdates:

                NextLoadStage();
                
                break;
            case ELoadStage.DownloadUpdates:

                StartCoroutine(InitAppManifest());

                break;
            case ELoadStage.LoadGameData:
                UpdateLoadText("Load Managers", 2, 0);
                StartCoroutine(StarGameManager.Instance.LoadManagersCo());

                break;
            case ELoadStage.LoadClothing:
                UpdateLoadText("Load Clothing", 2, 30);
                StartCoroutine(loadClothesBundle());
                break;
            case ELoadStage.LoadAlbum:
                    // A recording_started value above 0 means the player has an album. Cover art
                    // is downloaded only when the active album texture file is not on disk, and
                    // the step advances inside the download's callback.
                    bool hasAlbum = gtVariableTable.GetValue(gtHelpers.Hash("recording_started")) > 0;

                    if (!hasAlbum)
                    {
                        NextLoadStage();
                    }
                    else if (!File.Exists(StarAlbumRenderer.GetActiveAlbumTextureFilePath()))
                    {
                        UpdateLoadText("Load Cover Art", 2, 31);
                        StarAlbumRenderer.DownloadAndSaveMostRecentAlbum(
                            ()=>
                            {
                                NextLoadStage();
                            }
                            );
                    }
                    else
                    {
                        NextLoadStage();
                    }
                break;


            case ELoadStage.LoadTestCases:
                loadingText.text = "Load Test Cases";
                string testCasesUrl = NetworkManager.Instance.gameDataUrl + "/Artist/IOS";
                testCasesUrl = APluginManager.getAssetBundlePath(NetworkManager.Instance.gameDataUrl);
                StarGameDataDownload.Instance.DownloadTestCases(testCasesUrl);
                break;
            case ELoadStage.ApplyTestCases:
                StarIAPValidator.Instance.ClearIapProducts();
                StarIAPValidator.Instance.ValidateProducts();
                NextLoadStage();
                break;

            case ELoadStage.LastStage:
                // Clears the wipe and restart flags so later loads do not repeat them, then
                // removes any WIPESAVE object left in the scene.
                gtGameManager.wipeSave = false;
                gtGameManager.instance.restartGame = false;
                if (!StarGameManager.Instance.disableNetwork)
                {
                    StarInitProcess.Init();
                }

                if (GameObject.Find("WIPESAVE") != null)
                {
                    DestroyImmediate(GameObject.Find("WIPESAVE"));
                }

                // Requery during player login - for now
                if (!StarGameManager.Instance.disableNetwork)
                {
                    NetworkUserProxy networkProxy = NetworkUserProxy.Instance;
                }

                // NextLoadStage is passed as the fade-out callback, so Video starts only after the
                // screen has faded out.
                StarGameManager.Instance.FadeOutWithCallback(NextLoadStage);
                
                break;
            case ELoadStage.Video:
                StarGameManager.Instance.StartCoroutine(StarIntroVideo.PlayIntroVideo());
                break;
            case ELoadStage.LoadLevel:
                // Clearing the singleton makes Instance return null, so any later NextLoadStage
                // call returns at once and the chain ends here.
                s_PLInstance = null;
                gtGameManager.instance.FinishLoading();
                gtGameManager.instance.LoadLastSaveLocation();
                break;
        }
    }

    private IEnumerator InitLocalAssets()
    {
        // The local manifest is read from inside the Android package using a jar:file URL. Any
        // error it reports is cleared and ignored, and the step always advances.
        if (!gtGameManager.instance.disableNetwork && !m_IgnoreAssetBundles)
        {
            string localAssetURL = string.Empty;
            localAssetURL = "jar:file://" + Application.dataPath + "!/assets/AssetBundles/";

            string dataManifestURL = "DataVersionManifest_" + gtApplication.GetAppVersion() + ".json";
            yield return StartCoroutine(StarGameDataDownload.Instance.DownloadDataManifest(localAssetURL, dataManifestURL));
            if (!string.IsNullOrEmpty(StarGameDataDownload.GameDataError))
            {
                StarGameDataDownload.GameDataError = string.Empty;
            }
        }

        NextLoadStage();
        yield break;
    }

    private IEnumerator InitAppManifest()
    {
        if (!gtGameManager.instance.disableNetwork && !m_IgnoreAssetBundles)
        {
            // The loop body runs once and ends at the break at its bottom.
            while (true)
            {
                UpdateLoadText("Check for Updates", 1, 0);
                // If no game data URL has been set, a default CDN address is filled in before the
                // manifest path is built.
                if (NetworkManager.Instance.gameDataUrl == string.Empty)
                {
                    NetworkManager.Instance.gameDataUrl = "http://s3.amazonaws.com/example-game-qa-public";
                }
                string cdnManifestURL = NetworkManager.Instance.gameDataUrl + "/Artist/IOS";
                cdnManifestURL = APluginManager.getAssetBundlePath(NetworkManager.Instance.gameDataUrl);

                string clientFile = "/ClientManifest_" + gtApplication.GetAppVersion() + ".json";
                yield return StartCoroutine(StarGameDataDownload.Instance.DownloadClientManifest(cdnManifestURL + clientFile));
                // On a client manifest error, a retry dialog is shown, and this coroutine then
                // loops clearing the error every 3 seconds without advancing the stage.
                if (!string.IsNullOrEmpty(StarGameDataDownload.GameDataError))
                {
                    StarDialogManager.Instance.SetupDialog(string.Empty, StarGameDataDownload.GameDataError, "retry");
                    StarDialogManager.Instance.Show();
                    while (true)
                    {
                        StarGameDataDownload.GameDataError = string.Empty;
                        yield return new WaitForSeconds(3);
                    }
                }

                // The data manifest file name uses the asset bundle version, which is read after
                // the client manifest download has finished. The app version is used only for the
                // client manifest.
                string dataFile = "/DataVersionManifest_" + StarAssetBundleManager.Instance.GetAssetBundleVersion() + ".json";
                yield return StartCoroutine(StarGameDataDownload.Instance.DownloadDataManifest(cdnManifestURL, dataFile));
                if (!string.IsNullOrEmpty(StarGameDataDownload.GameDataError))
                {
                    StarDialogManager.Instance.SetupDialog(string.Empty, StarGameDataDownload.GameDataError, "retry");
                    StarDialogManager.Instance.Show();
                    while (true)
                    {
                        StarGameDataDownload.GameDataError = string.Empty;
                        yield return new WaitForSeconds(3);
                    }
                }

                break;
            }
        }

        NextLoadStage();
        yield break;
    }

    /// <summary>
    /// Call back for when the level loads. Just go to the next step, run however things need to be re-established by
    /// the Load Scene.
    /// </summary>
    public void OnSceneLoad(gtEvent fadeOutEvt = null)
    {
        // This callback removes itself first, so it runs once per registration. Retries call it
        // directly instead of through the event.
        StarGameManager.Instance.EventHandler.RemoveCallbacks(ESceneTransition_Type.FadeInComplete, OnSceneLoad);

        // When the network is enabled but the device is offline, a retry dialog opens and the
        // current step is not run. Retry comes back here and checks the connection again.
        if (!gtGameManager.instance.disableNetwork && !gtHelpers.isDeviceConnected())
        {
            StarDialogManager.Instance.SetupDialog(string.Empty, "You must be connected to the internet. Please connect and retry", "Retry", DialogOkayRestart);
            StarDialogManager.Instance.Show();
            return;
        }

        LoadingProcess();
    }

    public void DialogOkayRestart(object empty)
    {
        // Hides the dialog and runs the current step again without advancing, because OnSceneLoad
        // leads to LoadingProcess with the same stage number.
        StarDialogManager.Instance.Hide();
        OnSceneLoad();
    }

    public static void UpdateLoadText(string UpdateText, int updatePhase, int updateStep)
    {
        // The percent passed to the localized text is always 31.
        float updatePercent = 31;
        ZenmetorCrittercism.LeaveBreadcrumb("loadstate: " + UpdateText);
        if (gtLocalizationManager.GetCurrentLanguageCode() != "en")
        {
            if (loadTextArray == null)
            {
                TextAsset textFile = Resources.Load<TextAsset>("LoadScreneText/LoadingText_" + gtLocalizationManager.GetCurrentLanguageCode().ToLower());
                if (textFile == null)
                {
                    // A missing language file caches an empty array, so every call after that
                    // falls back to UpdateText without loading the file again.
                    loadTextArray = new string[0];
                }
                else
                {
                    loadTextArray = textFile.text.Split('\n');
                }

            }
            if (loadTextArray.Length > updatePhase)
            {
                Instance.loadingText.text = string.Format(loadTextArray[updatePhase], updateStep.ToString(), ((int)updatePercent).ToString());
                return;
            }
        }

        if (Instance != null)
        {
            Instance.loadingText.text = UpdateText;
        }
    }

    /// <summary>
    /// Move onto the next load phase, the order's specified in the ELoadStage enum.
    /// </summary>
    public static void NextLoadStage(gtEvent evt = null)
    {
        // Does nothing once the singleton is gone, either destroyed or cleared by LoadLevel.
        if (Instance == null)
        {
            return;
        }
        // Adds 1 and runs the new step immediately. For example, from InitUI (1), CheckDiskSpace
        // (2) runs next; if space is enough, it advances again to CallGlobalEndpoint (3), which
        // starts the server config call and returns.
        m_CurrentLoadingStage += 1;
        Instance.LoadingProcess();
    }

}
