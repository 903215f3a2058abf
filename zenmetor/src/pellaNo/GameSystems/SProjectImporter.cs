/*
 * Turns serialized game configuration into runtime project data and registers it with a
 * ProjectManager. ImportProject converts the inspector-filled audition thresholds, roles and
 * prefixes into manager structures keyed by hashed strings, then loads project definitions from
 * JSON text assets. The JSON path goes LoadProjectsFromJson, ParseProjectFile, then
 * ParseAuditionStage or ParseWorkingStage, both through ParseProjectStage, with GetNpcIndex
 * turning NPC ids into positions in the project's npc_list. A separate binary path,
 * LoadProjectsFromBinary then LoadProjectData, reads the same definitions from a pooled buffer,
 * which must go back to the pool on every exit. Because placed NPCs and chats are resolved against
 * the npc list, ParseProjectFile reads npc_list before any stage.
 */
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.Utilities;
using MiniJSON;
using System.Collections.Generic;
using UnityEngine;

namespace pellaNo.GameSystems
{
  /// <summary>
  /// Serializable so Unity can fill the public array and string fields below from serialized data
  /// before ImportProject reads them.
  /// </summary>
  [System.Serializable]
  public class SProjectImporter
  {
    /// <summary>
    /// Resource folder used when the asset bundle gives no projects. A null or empty value makes
    /// LoadProjectsFromJson fail before the asset bundle is even tried.
    /// </summary>
    public string projectSrcFolder;
    /// <summary>
    /// Passed unchanged, in array order, to the project manager.
    /// </summary>
    public SAuditionThreshold[] audtionThreshold;
    /// <summary>
    /// Source entries for SProjectRole; each role's id is the hash of its name.
    /// </summary>
    public SImportProjectRole[] projectRoles;
    /// <summary>
    /// Source entries for SProjectPrefix; the prefix id is hashed from the entry's id field, not
    /// from its display name.
    /// </summary>
    public SImportProjectPrefix[] projectPrefixes;
    /// <summary>
    /// Version that gtFileManager.LoadFile is asked to match when reading binary project data.
    /// </summary>
    private const int kStardomProjectManagerFileVersion = 28;
    /// <summary>
    /// Upper bound on working scenes taken from a binary header; scenes past this count are
    /// skipped.
    /// </summary>
    private const int kMaxWorkingScenes = 8;
    /// <summary>
    /// Four-character data code that identifies binary project files to gtFileManager.LoadFile.
    /// </summary>
    private static readonly int kStardomProjectManagerFileDataCode = gtHelpers.FourCC('S', 'T', 'P', 'M');
    private const string projectFileDirectory = "GameContent/Projects/";

    /// <summary>
    /// Registration order is thresholds, roles, prefixes, then project definitions. If JSON loading
    /// reports an error, the definitions that did parse are still passed to the manager.
    /// </summary>
    public void ImportProject(ProjectManager projectManager)
    {
      // 1. Audition Thresholds.
      for (int i = 0; i < audtionThreshold.Length; i++)
        projectManager.AddAuditionThreshold(audtionThreshold[i]);

      // 2. Project Roles.
      for (int i = 0; i < projectRoles.Length; i++)
      {
        var role = projectRoles[i];
        var projectRole = new SProjectRole();
        projectRole.name = role.name;
        // The id is derived from the name, so two roles with the same name get the same id.
        projectRole.id = gtHelpers.Hash(projectRole.name);
        projectRole.levelReq = role.level;
        projectRole.fameMin = role.minFame;
        projectRole.fameMax = role.maxFame;
        projectRole.timeSeconds = role.time;
        projectRole.targetPerformance = role.targetPerformance;
        // Reward ranges are keyed by the hash of the reward name, so callers look them up by
        // hashed name rather than by position.
        projectRole.projectRewards = new gtHashTable<SProjectReward>();
        projectRole.fameRewardMin = role.fameRewardMin;
        projectRole.fameRewardMax = role.fameRewardMax;
        for (int j = 0; j < role.projectRewards.Length; j++)
        {
          var newReward = new SProjectReward();
          newReward.minReward = role.projectRewards[j].minReward;
          newReward.maxReward = role.projectRewards[j].maxReward;
          // Reward entries whose names hash alike land on the same key of the table.
          projectRole.projectRewards[gtHelpers.Hash(role.projectRewards[j].name)] = newReward;
        }
        projectManager.AddProjectRole(projectRole);
      }

      // 3. Project Prefixes.
      for (int i = 0; i < projectPrefixes.Length; i++)
      {
        var prefix = new SProjectPrefix();
        prefix.platform = projectPrefixes[i].platform;
        prefix.name = projectPrefixes[i].name;
        // The id hash comes from the entry's id string while name is copied unhashed, so the two
        // can differ.
        prefix.id = gtHelpers.Hash(projectPrefixes[i].id);
        prefix.levelReq = projectPrefixes[i].level;
        prefix.fameMin = projectPrefixes[i].fameMin;
        prefix.fameMax = projectPrefixes[i].fameMax;
        prefix.fameRewardScale = projectPrefixes[i].fameRewardScale;
        prefix.projectRewardScales = new gtHashTable<SProjectRewardScale>();
        for (int j = 0; j < projectPrefixes[i].rewardScales.Length; j++)
        {
          // A scale object is created for the hashed name, then looked up again under the same key
          // to set its value.
          prefix.projectRewardScales[gtHelpers.Hash(projectPrefixes[i].rewardScales[j].name)] = new SProjectRewardScale();
          prefix.projectRewardScales[gtHelpers.Hash(projectPrefixes[i].rewardScales[j].name)].scale = projectPrefixes[i].rewardScales[j].scale;
        }
        // The unlock variable is stored only as a hash.
        prefix.unlockHash = gtHelpers.Hash(projectPrefixes[i].unlockVar);
        projectManager.AddProjectPrefix(prefix);
      }

      // 4. Project Defs.
      var projDefs = new List<SProjectDef>();
      // Good files are appended to projDefs even when the status is an error, so the list can be
      // partly filled here.
      BlErrorCode projStatus = LoadProjectsFromJson(projectSrcFolder, projDefs);
      if (projStatus != BlErrorCode.kSuccess)
      {
        gtLogger.LogError("game", "Failed to load json projects located in {0}", projectSrcFolder);
      }

      // Logged on both outcomes; the count covers only the files that parsed.
      gtLogger.Log("game", "ProjectImporter successfully imported {0} project files", projDefs.Count);
      projectManager.AddProjectDefs(projDefs);
    }



    /// <summary>
    /// A null asset is reported as kEndOfFile. If the file check fails, the buffer is freed here;
    /// on success the buffer is handed to LoadProjectData, which frees it.
    /// </summary>
    private BlErrorCode LoadProjectsFromBinary(TextAsset asset, List<SProjectDef> projectDefs)
    {
      if (asset == null)
      {
        return gtLogger.LogError("game", BlErrorCode.kEndOfFile, string.Empty);
      }

      // Pooled buffer; every return path below must call FreeBuffer on it.
      var buffer = gtBufferManager.GetBufferFromPool();
      var status = gtFileManager.LoadFile(asset, kStardomProjectManagerFileDataCode, kStardomProjectManagerFileVersion, buffer);
      if (status != BlErrorCode.kSuccess)
      {
        buffer.EndRead();
        gtBufferManager.FreeBuffer(buffer);
        return gtLogger.LogError("game", status, string.Empty);
      }
      return LoadProjectData(buffer, projectDefs);
    }

    /// <summary>
    /// Reads in two passes. First come a project count, a string table and one fixed header per
    /// project; then, for each project in the same order, its variable-length records. For example,
    /// with two projects holding 3 and 0 variables, the stream is header A, header B, A's 3
    /// variable records and other lists, then B's lists. Collections are sized in the first pass so
    /// the second pass can fill them.
    /// </summary>
    private BlErrorCode LoadProjectData(gtBuffer buffer, List<SProjectDef> projectDefs)
    {
      buffer.BeginRead();
      // Project count for the header pass; the payload pass walks projectDefs instead.
      var numProjects = buffer.ReadInt32();

      var stringTable = new gtStringTable();
      // Text fields in the headers and payloads are string table indices, so the table must be
      // read before any of them.
      var status = stringTable.SerializeIn(buffer);
      if (status != BlErrorCode.kSuccess)
      {
        projectDefs = null;
        buffer.EndRead();
        gtBufferManager.FreeBuffer(buffer);
        return status;
      }

      for (int i = 0; i < numProjects; i++)
      {
        var projectDef = new SProjectDef();
        projectDef.auditionStage = new SProjectStage();
        projectDef.workingStage = new SProjectStage();

        // The header reads itself from the buffer; failure shows only through buffer.lastError,
        // which is checked right after.
        var header = new SProjectDefFileHeader(buffer);
        if (buffer.lastError != BlErrorCode.kSuccess)
        {
          buffer.EndRead();
          gtBufferManager.FreeBuffer(buffer);
          return buffer.lastError;
        }

        // Each location field is a string table index remapped to its text.
        projectDef.name = stringTable.RemapString(header.nameLoc);
        projectDef.nameHash = gtHelpers.Hash(projectDef.name);
        projectDef.nameDesc = stringTable.RemapString(header.nameDescLoc);
        projectDef.genre = stringTable.RemapString(header.genreLoc);
        projectDef.auditionMusic = header.auditionMusic;
        projectDef.workingMusic = header.workingMusic;
        projectDef.projectType = header.projectType;
        projectDef.numPrefixes = header.numPrefixes;
        projectDef.prefixNames = header.prefixNames;
        projectDef.roleName = header.roleName;

        projectDef.numVars = header.numVars;
        projectDef.numNpcs = header.numNpcs;
        projectDef.auditionStage.numPlacedNpcs = header.numAuditionPlacedNpcs;
        projectDef.workingStage.numPlacedNpcs = header.numWorkingPlacedNpcs;
        projectDef.numTaskGroups = header.numTaskGroups;

        // The binary audition stage always has exactly one scene.
        projectDef.auditionStage.numScenes = 1;
        projectDef.auditionStage.scenes = new List<SProjectStageScene>(projectDef.auditionStage.numScenes);
        projectDef.auditionStage.scenes.Add(new SProjectStageScene());
        projectDef.auditionStage.scenes[0].name = stringTable.RemapString(header.auditionScene);
        projectDef.auditionStage.scenes[0].hashName = gtHelpers.Hash(projectDef.auditionStage.scenes[0].name);
        projectDef.auditionStage.onLoadCmdList = stringTable.RemapString(header.auditionOnLoadCmdListLoc);
        projectDef.auditionStage.onCompleteCmdList = stringTable.RemapString(header.auditionOnCompleteCmdListLoc);

        var chat = new AuditionChat();
        chat.npcIndex = header.auditionChatNpcIndex;
        chat.body = stringTable.RemapString(header.auditionChatTextLoc);

        projectDef.workingStage.scenes = new List<SProjectStageScene>(kMaxWorkingScenes);
        // Takes the smaller of the header's count and the cap. A header that claims 10 scenes
        // yields 8 entries, and numScenes rises once per added scene.
        for (int j = 0; j < kMaxWorkingScenes && j < header.numWorkingScenes; j++)
        {
          projectDef.workingStage.scenes.Add(new SProjectStageScene());
          projectDef.workingStage.scenes[j].name = stringTable.RemapString(header.workingScenes[j]);
          projectDef.workingStage.scenes[j].hashName = gtHelpers.Hash(projectDef.workingStage.scenes[j].name);
          projectDef.workingStage.numScenes++;
        }

        projectDef.workingStage.onLoadCmdList = stringTable.RemapString(header.workingOnLoadCmdListLoc);
        projectDef.workingStage.onCompleteCmdList = stringTable.RemapString(header.workingOnCompleteCmdListLoc);

        int numVars = projectDef.numVars;
        int numNpcs = projectDef.numNpcs;
        int numAuditionPlacedNpcs = projectDef.auditionStage.numPlacedNpcs;
        int numWorkingPlacedNpcs = projectDef.workingStage.numPlacedNpcs;
        int numTaskGroups = projectDef.numTaskGroups;
        // Collections stay null when their count is zero. The payload pass loops on the same
        // counts, so it never touches a null collection.
        projectDef.pVars = null;
        projectDef.pNpcs = null;
        projectDef.auditionStage.pPlacedNpcs = null;
        projectDef.workingStage.pPlacedNpcs = null;
        projectDef.pTaskGroups = null;

        if (numVars > 0)
        {
          projectDef.pVars = new SProjectVar[numVars];
        }

        if (numNpcs > 0)
        {
          projectDef.pNpcs = new List<SProjectNpc>(numNpcs);
        }

        if (numAuditionPlacedNpcs > 0)
        {
          projectDef.auditionStage.pPlacedNpcs = new List<SProjectPlacedNpc>(numAuditionPlacedNpcs);
        }

        if (numWorkingPlacedNpcs > 0)
        {
          projectDef.workingStage.pPlacedNpcs = new List<SProjectPlacedNpc>(numWorkingPlacedNpcs);
        }

        if (numTaskGroups > 0)
        {
          projectDef.pTaskGroups = new List<SProjectTaskGroup>(numTaskGroups);
        }

        projectDefs.Add(projectDef);
      }

      // Payload pass; the reads below must follow the writer's order exactly: variables, npcs,
      // audition placed npcs, working placed npcs, task groups, then three trailing fields.
      for (int i = 0; i < projectDefs.Count; i++)
      {
        var projectDef = projectDefs[i];

        for (int j = 0; j < projectDef.numVars; j++)
        {
          projectDef.pVars[j] = new SProjectVar();
          // Variable names are stored already hashed; the value is a string table index.
          projectDef.pVars[j].varName = buffer.ReadInt32();
          projectDef.pVars[j].val = stringTable.RemapString(buffer.ReadInt32());
        }

        for (int j = 0; j < projectDef.numNpcs; j++)
        {
          projectDef.pNpcs.Add(new SProjectNpc());
          // NPC unique ids are stored already hashed; the type name is stored inline rather than
          // in the string table.
          projectDef.pNpcs[j].uniqueId = buffer.ReadInt32();
          projectDef.pNpcs[j].npcTypeName = buffer.ReadString(128);
        }

        for (int j = 0; j < projectDef.auditionStage.numPlacedNpcs; j++)
        {
          projectDef.auditionStage.pPlacedNpcs.Add(new SProjectPlacedNpc());
          projectDef.auditionStage.pPlacedNpcs[j].anchorNodeName = buffer.ReadString(128);
          projectDef.auditionStage.pPlacedNpcs[j].npcIndex = buffer.ReadInt32();
          projectDef.auditionStage.pPlacedNpcs[j].flipped = buffer.ReadBlBool();
        }

        for (int j = 0; j < projectDef.workingStage.numPlacedNpcs; j++)
        {
          projectDef.workingStage.pPlacedNpcs.Add(new SProjectPlacedNpc());
          projectDef.workingStage.pPlacedNpcs[j].anchorNodeName = buffer.ReadString(128);
          projectDef.workingStage.pPlacedNpcs[j].npcIndex = buffer.ReadInt32();
          projectDef.workingStage.pPlacedNpcs[j].flipped = buffer.ReadBlBool();
        }

        for (int j = 0; j < projectDef.numTaskGroups; j++)
        {
          projectDef.pTaskGroups.Add(new SProjectTaskGroup());
          projectDef.pTaskGroups[j].groupName = buffer.ReadInt32();
          // Stored as an int and cast straight to the enum, without a range check.
          projectDef.pTaskGroups[j].displayType = (EProjectGroupDisplayType)buffer.ReadInt32();
          projectDef.pTaskGroups[j].displayAmt = buffer.ReadInt32();
        }
        // Per-project trailing fields follow the task groups.
        projectDef.genreId = buffer.ReadInt32();
        projectDef.platform = buffer.ReadString(128);
        projectDef.priority = buffer.ReadInt32();
      }
      // Success path returns the buffer to the pool.
      buffer.EndRead();
      gtBufferManager.FreeBuffer(buffer);

      return BlErrorCode.kSuccess;
    }

    /// <summary>
    /// Loads up every json file contained in the specified directory and parses
    /// them into SProjectDefs.
    /// 
    /// The filenames of the project files are saved into the projectDef.name field,
    /// all of the scene and stage values are filled out in accordance to what is
    /// specified in the JSON file.
    /// </summary>
    /// <param name="directory">The directory containing json project files.</param>
    /// <param name="projectDefs">The list of project defs.</param>
    /// <returns>BlErrorCode</returns>
    private BlErrorCode LoadProjectsFromJson(string directory, List<SProjectDef> projectDefs)
    {
      // Checked before the asset bundle attempt, so a valid bundle does not help if the folder is
      // unset.
      if (string.IsNullOrEmpty(directory))
      {
        return gtLogger.LogError("game", BlErrorCode.kFileNotFound, "LoadProjectsFromJson was passed a null or empty directory");
      }

      BlErrorCode status;
      TextAsset[] projectDefFileContents = null;

      // The "projects" bundle is used only when both the game manager and the bundle manager
      // singletons exist.
      if (pellaNo.Manager.gtGameManager.instance != null && StarAssetBundleManager.Instance != null)
      {
        projectDefFileContents = StarAssetBundleManager.Instance.LoadAllAssetsOfType<TextAsset>("projects");
      }

      // Falls back to loading from Resources when the bundle was unavailable or returned nothing.
      if (projectDefFileContents == null)
      {
        gtFileManager.LoadAllTextFilesFromResource(directory, out projectDefFileContents);
      }

      if (projectDefFileContents == null)
      {
        return gtLogger.LogError("game", BlErrorCode.kBadData,
          string.Format("Could not get project files from {0}", directory));
      }

      // One bad file does not stop the loop. Every good file is still added, and a single failure
      // makes the overall result kBadData.
      bool hasErrors = false;
      for (int i = 0; i < projectDefFileContents.Length; i++)
      {
        SProjectDef projectDef = new SProjectDef();
        status = ParseProjectFile(projectDefFileContents[i].name, projectDefFileContents[i].text, projectDef);
        if (status == BlErrorCode.kSuccess)
        {
          projectDefs.Add(projectDef);
        }
        else
        {
          hasErrors = true;
          gtLogger.LogError("game", status, string.Format("Failed loading project file {0}", projectDefFileContents[i].name));
        }
      }

      if (hasErrors)
      {
        return BlErrorCode.kBadData;
      }

      return BlErrorCode.kSuccess;

    }

    /// <summary>
    /// Returns kBadData only when the text is not a JSON object. Missing keys fall back to
    /// defaults, while values of the wrong JSON type throw at the explicit casts.
    /// </summary>
    public BlErrorCode ParseProjectFile(string filename, string json, SProjectDef projectDef)
    {
      var deserializedProjectDef = Json.Deserialize(json) as Dictionary<string, object>;
      if (deserializedProjectDef == null)
      {
        return gtLogger.LogError("game", BlErrorCode.kBadData, string.Format("Project file {0} is not a valid json object", filename));
      }

      // PROJECT
      // name (string)
      // role (string)
      // prefix (array of strings)
      // audition_music (string)
      // working_music (string)
      // genre (string)
      // disable_consumables (null)
      // is_procedural (null)
      // scene_variables (dictionary of strings)
      // npc_list (dictionary of strings mapped to string)
      // audition_scene (see audition_scene section)
      // working_scenes (see working_scene section)

      // AUDITION_SCENE:
      // scene (string)
      // npcs (dictionary of a string mapped to a string)
      // chat (see chat section)

      // CHAT:
      // npc_id (string)
      // body (string)
      // command (string)
      // confirm (see confirmation section)
      // cancel (see confirmation section)

      // CONFIRMATION:
      // text (string)
      // color (string)

      // WORKING_STAGE:
      // scene (string)
      // npcs (dictionary of a string mapped to a string)

      projectDef.name = filename;
      // The project's identity is the asset's file name; the JSON "name" value becomes the
      // localized description.
      projectDef.nameHash = gtHelpers.Hash(projectDef.name);
      projectDef.nameDesc = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "name", null);
      projectDef.nameDesc = gtScriptableObject<gtLocalizationManager>.Instance.GetLocalizedString(projectDef.nameDesc);

      var roleName = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "role", null);
      // An empty role string becomes 0 instead of a hash.
      projectDef.roleName = roleName == string.Empty ? 0 : gtHelpers.Hash(roleName);
      if (deserializedProjectDef.ContainsKey("prefix"))
      {
        // Each prefix string is stored only as its hash, in array order.
        var prefixes = (List<object>)deserializedProjectDef["prefix"];
        projectDef.numPrefixes = prefixes.Count;
        projectDef.prefixNames = new int[prefixes.Count];
        for (int i = 0; i < projectDef.prefixNames.Length; ++i)
        {
          projectDef.prefixNames[i] = gtHelpers.Hash((string)prefixes[i]);
        }
      }

      projectDef.auditionMusic = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "audition_music", null);
      projectDef.workingMusic = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "working_music", null);
      projectDef.priority = gtConvert.ConvertJsonValue(deserializedProjectDef, "priority", 0);
      projectDef.genre = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "genre", null);

      // Presence-only flags: the key counts even with a null value. For example,
      // "disable_consumables": null sets consumablesEnabled to false.
      projectDef.consumablesEnabled = !deserializedProjectDef.ContainsKey("disable_consumables");
      projectDef.isProcedural = deserializedProjectDef.ContainsKey("is_procedural");

      // A missing platform key and an absent value both end up as "unknown".
      if (deserializedProjectDef.ContainsKey("platform"))
      {
        var platform = gtConvert.ConvertJsonValue(deserializedProjectDef, "platform", "unknown");
        projectDef.platform = platform;
      }
      else
      {
        projectDef.platform = "unknown";
      }

      var projectTypeName = gtConvert.ConvertJsonValue(deserializedProjectDef, "project_type", "none");
      // Any unrecognized or missing project_type maps to None.
      switch (projectTypeName)
      {
        case "professional": projectDef.projectType = EProjectType.Professional; break;
        case "date": projectDef.projectType = EProjectType.Date; break;
        case "starbeans": projectDef.projectType = EProjectType.Starbeans; break;
        case "vegasreview": projectDef.projectType = EProjectType.VegasReview; break;
        case "none":
        default:
          projectDef.projectType = EProjectType.None; break;
      }

      projectDef.workingMusic = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "working_music", null);
      projectDef.auditionMusic = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "audition_music", null);

      if (deserializedProjectDef.ContainsKey("scene_variables"))
      {
        // Each variable name is hashed; each value must be a JSON string or the cast throws.
        var vars = (Dictionary<string, object>)deserializedProjectDef["scene_variables"];
        projectDef.numVars = vars.Count;
        projectDef.pVars = new SProjectVar[vars.Count];
        int j = 0;
        foreach (KeyValuePair<string, object> pair in vars)
        {
          var projectVar = new SProjectVar();
          projectVar.varName = gtHelpers.Hash(pair.Key);
          projectVar.val = (string)pair.Value;
          projectDef.pVars[j] = projectVar;
          j++;
        }
      }
      else
      {
        projectDef.numVars = 0;
      }



      if (deserializedProjectDef.ContainsKey("npc_list"))
      {
        // npc_list keys are hashed into uniqueId. The order of this list defines the indices that
        // GetNpcIndex returns for placed NPCs and the audition chat.
        var npcs = (Dictionary<string, object>)deserializedProjectDef["npc_list"];
        projectDef.numNpcs = npcs.Count;
        projectDef.pNpcs = new List<SProjectNpc>(npcs.Count);
        foreach (KeyValuePair<string, object> pair in npcs)
        {
          var npc = new SProjectNpc();
          npc.uniqueId = gtHelpers.Hash(pair.Key);
          npc.npcTypeName = (string)pair.Value;
          projectDef.pNpcs.Add(npc);
        }
      }
      else
      {
        projectDef.numNpcs = 0;
      }

      // The command lists are read from top-level keys. ParseAuditionStage later replaces this
      // stage object but copies these two fields across.
      projectDef.auditionStage = new SProjectStage();
      projectDef.auditionStage.onLoadCmdList = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "audition_onload", null);
      projectDef.auditionStage.onCompleteCmdList = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "audition_oncomplete", null);

      if (deserializedProjectDef.ContainsKey("audition_scene"))
      {
        var auditionScene = (Dictionary<string, object>)deserializedProjectDef["audition_scene"];
        ParseAuditionStage(auditionScene, projectDef);
      }

      projectDef.workingStage = new SProjectStage();
      projectDef.workingStage.onLoadCmdList = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "working_onload", null);
      projectDef.workingStage.onCompleteCmdList = gtConvert.ConvertJsonValue<string>(deserializedProjectDef, "working_oncomplete", null);

      // The working stage starts empty and grows by one scene, plus that scene's NPCs and optional
      // task group, for each working_scenes entry.
      projectDef.workingStage.numScenes = 0;
      projectDef.workingStage.scenes = new List<SProjectStageScene>();

      projectDef.workingStage.numPlacedNpcs = 0;
      projectDef.workingStage.pPlacedNpcs = new List<SProjectPlacedNpc>();

      projectDef.numTaskGroups = 0;
      projectDef.pTaskGroups = new List<SProjectTaskGroup>();
      if (deserializedProjectDef.ContainsKey("working_scenes"))
      {
        // Each entry must be a JSON object; the cast throws otherwise.
        var workingScenes = (List<object>)deserializedProjectDef["working_scenes"];
        for (int i = 0; i < workingScenes.Count; i++)
        {
          ParseWorkingStage((Dictionary<string, object>)workingScenes[i], projectDef);
        }
      }

      return BlErrorCode.kSuccess;
    }

    /// <summary>
    /// Builds the single-scene audition stage and the audition chat. Chat fields not present in the
    /// JSON keep the values of a new AuditionChat.
    /// </summary>
    private void ParseAuditionStage(Dictionary<string, object> projectScene, SProjectDef projectDef)
    {
      var stage = ParseProjectStage(projectScene, projectDef);

      var chat = new AuditionChat();
      if (projectScene.ContainsKey("chat"))
      {
        var projectChat = (Dictionary<string, object>)projectScene["chat"];
        // An unknown npc_id is logged, and the chat gets index -1.
        chat.npcIndex = GetNpcIndex(gtConvert.ConvertJsonValue<string>(projectChat, "npc_id", null), projectDef.pNpcs, projectDef.name);
        // The current field value is passed as the default, so a missing key leaves it unchanged.
        chat.body = gtConvert.ConvertJsonValue(projectChat, "body", chat.body);
        chat.body = gtScriptableObject<gtLocalizationManager>.Instance.GetLocalizedString(chat.body);
        chat.command = gtConvert.ConvertJsonValue(projectChat, "command", chat.command);

        if (projectChat.ContainsKey("confirm"))
        {
          var projectConfirm = (Dictionary<string, object>)projectChat["confirm"];
          chat.confirmText = gtConvert.ConvertJsonValue(projectConfirm, "text", chat.confirmText);
          chat.confirmText = gtScriptableObject<gtLocalizationManager>.Instance.GetLocalizedString(chat.confirmText);
          // Reads the key spelled "colour", with a white "ffffff" default before conversion to a
          // Color.
          chat.confirmColor = gtConvert.ConvertStringToColor(gtConvert.ConvertJsonValue(projectConfirm, "colour", "ffffff"));
        }

        if (projectChat.ContainsKey("cancel"))
        {
          var projectCancel = (Dictionary<string, object>)projectChat["cancel"];
          chat.cancelText = gtConvert.ConvertJsonValue(projectCancel, "text", chat.cancelText);
          chat.cancelText = gtScriptableObject<gtLocalizationManager>.Instance.GetLocalizedString(chat.cancelText);
          chat.cancelColor = gtConvert.ConvertStringToColor(gtConvert.ConvertJsonValue(projectCancel, "colour", "ffffff"));
        }
      }

      // ParseProjectStage returns a stage without command lists, so the values read earlier are
      // carried over before the stage is swapped in.
      stage.onLoadCmdList = projectDef.auditionStage.onLoadCmdList;
      stage.onCompleteCmdList = projectDef.auditionStage.onCompleteCmdList;
      projectDef.auditionStage = stage;
      projectDef.auditionChat = chat;
    }

    /// <summary>
    /// Merges one working_scenes entry into the accumulated working stage. For example, entries
    /// with 2 and 1 placed NPCs give numScenes 2 and numPlacedNpcs 3.
    /// </summary>
    private void ParseWorkingStage(Dictionary<string, object> projectScene, SProjectDef projectDef)
    {
      var stage = ParseProjectStage(projectScene, projectDef);

      projectDef.workingStage.numScenes += stage.numScenes;
      projectDef.workingStage.scenes.AddRange(stage.scenes);
      projectDef.workingStage.numPlacedNpcs += stage.numPlacedNpcs;
      projectDef.workingStage.pPlacedNpcs.AddRange(stage.pPlacedNpcs);

      if (projectScene.ContainsKey("task_group"))
      {
        var taskGroup = (Dictionary<string, object>)projectScene["task_group"];
        var addedTaskGroup = new SProjectTaskGroup();
        // The task group id is kept only as a hash.
        addedTaskGroup.groupName = gtHelpers.Hash(gtConvert.ConvertJsonValue<string>(taskGroup, "id", null));
        // display_total defaults to 0 when absent.
        addedTaskGroup.displayAmt = gtConvert.ConvertJsonValue(taskGroup, "display_total", 0);
        var displayType = gtConvert.ConvertJsonValue<string>(taskGroup, "display_type", null);
        switch (displayType)
        {
          case "all":
            addedTaskGroup.displayType = EProjectGroupDisplayType.All;
            break;
          case "random":
            addedTaskGroup.displayType = EProjectGroupDisplayType.Random;
            break;
          case "sequential":
            addedTaskGroup.displayType = EProjectGroupDisplayType.Sequential;
            break;
          // A missing display_type arrives as null and also lands here, so it is logged and
          // treated as Random.
          default:
            gtLogger.LogError("game", "Unknown display_type: \"{0}\" needs to be either \"all\", \"random\", or \"sequential\"", displayType);
            addedTaskGroup.displayType = EProjectGroupDisplayType.Random;
            break;
        }
        projectDef.numTaskGroups++;
        projectDef.pTaskGroups.Add(addedTaskGroup);
      }

    }

    /// <summary>
    /// Builds a stage with exactly one scene, named by the "scene" key, plus any placed NPCs. The
    /// command lists are left for the caller to set.
    /// </summary>
    private SProjectStage ParseProjectStage(Dictionary<string, object> projectScene, SProjectDef projectDef)
    {
      var stage = new SProjectStage();
      stage.numScenes = 1;
      stage.scenes = new List<SProjectStageScene>(stage.numScenes);

      var projectStageScene = new SProjectStageScene();
      stage.scenes.Add(projectStageScene);
      projectStageScene.name = gtConvert.ConvertJsonValue<string>(projectScene, "scene", null);
      projectStageScene.hashName = gtHelpers.Hash(projectStageScene.name);

      if (projectScene.ContainsKey("npcs"))
      {
        var placedNpcs = (Dictionary<string, object>)projectScene["npcs"];
        stage.numPlacedNpcs = placedNpcs.Count;
        stage.pPlacedNpcs = new List<SProjectPlacedNpc>(placedNpcs.Count);
        int j = 0;
        foreach (KeyValuePair<string, object> pair in placedNpcs)
        {
          var npc = new SProjectPlacedNpc();
          // A key such as "desk:left" gives anchor "desk" and location hash("left"). A plain
          // "desk" gives location hash("none"). Any parts after a second colon are ignored.
          string[] anchorNodeNameAndLocation = (pair.Key).Split(':');
          npc.anchorNodeName = anchorNodeNameAndLocation[0];

          if (anchorNodeNameAndLocation.Length > 1)
          {
            npc.location = gtHelpers.Hash(anchorNodeNameAndLocation[1]);
          }
          else
          {
            npc.location = gtHelpers.Hash("none");
          }

          // The value is an NPC id from npc_list; an unmatched id gives index -1.
          npc.npcIndex = GetNpcIndex((string)pair.Value, projectDef.pNpcs, projectDef.name);
          stage.pPlacedNpcs.Add(npc);
          j++;
        }
      }
      else
      {
        stage.numPlacedNpcs = 0;
        stage.pPlacedNpcs = new List<SProjectPlacedNpc>();
      }

      return stage;
    }

    /// <summary>
    /// Linear search that returns the list position of the first NPC whose uniqueId equals the hash
    /// of id. When nothing matches, it logs the id and file name and returns -1.
    /// </summary>
    private int GetNpcIndex(string id, List<SProjectNpc> projectNpcs, string filename)
    {
      for (int i = 0; i < projectNpcs.Count; i++)
      {
        if (gtHelpers.Hash(id) == projectNpcs[i].uniqueId)
        {
          return i;
        }
      }

      gtLogger.LogError("game", "Could not find npc {0} in the npc_list in file {1}", id, filename);
      return -1;
    }
  }
}
