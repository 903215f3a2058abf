using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using Zenmetor.Localization;
using EvergreenNPC = PlayerSave.EvergreenNPC;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public class StarEvergreenManager : MonoBehaviour
{
    /// <summary>
    /// Players qualify for pro calls only when strictly above this level, so the default 9 means
    /// level 10 and up. The debug command below can change it at runtime.
    /// </summary>
    private static int proQuestLevelThreshold = 9;
    /// <summary>
    /// A pro call is offered only while the number of active quests is below this value, so 2
    /// allows zero or one active quest.
    /// </summary>
    private static int proQuestCountThreshold = 2;
	/// <summary>
	/// Number of appointment-time choices read in Initialize. Each social chat offers this many
	/// times plus one decline option.
	/// </summary>
	private static readonly int kNumTimeOptions = 3;
	/// <summary>
	/// Number of pro offers generated per call. Each offer becomes one node in the pro chat tree.
	/// </summary>
	public static readonly int numProOptions = 3;
	/// <summary>
	/// Hours between social calls. If Initialize's parse fails, the value becomes 0 instead of
	/// staying 10, because int.TryParse writes its out argument either way.
	/// </summary>
	private int randomCallDelay = 10;
	private uint hr_to_sec_factor = 3600;
	/// <summary>
	/// Each entry pairs a cumulative probability threshold with a role name, built by
	/// parseRoleOptions and consumed by selectRandomRole.
	/// </summary>
	private List<Pair<float, string>> date_role_options;
	private List<Pair<float, string>> hangout_role_options;
	private List<Pair<float, string>> pro_role_options;
	/// <summary>
	/// After the first social call, a call is generated only when a uniform roll is below this
	/// value.
	/// </summary>
	private float randomCallChance;

    private string socialTodoFilename = "evergreen_social_todo";
	public evgSocialOption[] evergreenChatOptions;

	private QuestData currTodo;

	/// <summary>
	/// Holds one appointment choice. Initialize overwrites all three fields through TryParse, so a
	/// failed parse leaves 0 rather than -1.
	/// </summary>
	public class evgSocialOption
	{
		public int startDelay_hrs = -1;
		public float relationshipBonus = -1;
		public float dateChainBonus = -1;
	}

	/// <summary>
	/// Describes one offered pro job. projType holds a platform name drawn from the location's
	/// platform group and is also used as a string-table key when building text.
	/// </summary>
	public class evgProOption
	{
		public evgProOption(string projectLocation, string projectType, string projectRole, string companyName)
		{
			locName = projectLocation;
			projType = projectType;
			projRole = projectRole;
			company = companyName;
		}
		public string locName;
		public string projType;
		public string projRole;
		public string company;
	}

	void Start()
	{
    }

	/// <summary>
	/// Console-style command. On a missing or unparsable argument it returns an error message and
	/// leaves the threshold unchanged. The message reports threshold+1 because the level check is a
	/// strict greater-than.
	/// </summary>
	public static string debug_SetProLvlThreshold(int stuff, string[] inputs)
	{
		if( inputs == null || inputs.Length != 1 )
		{
			return "command failed: must provide one param (new level above which player will receive evgn pro quests)";
		}
		else
		{
			int newThresh;
			if( ! int.TryParse(inputs[0], out newThresh) )
			{ return "command failed: couldn't parse first param to an int"; }

			proQuestLevelThreshold = newThresh;
			return "success: players at level " + (proQuestLevelThreshold+1).ToString() + " and above will get evergreen pro quests";
		}
	}

	/// <summary>
	/// Same pattern as the level command. A parse failure returns early, so the previous count
	/// limit stays in effect.
	/// </summary>
	public static string debug_SetProQuestThreshold(int stuff, string[] inputs)
	{
		if( inputs == null || inputs.Length != 1 )
		{
			return "command failed: must provide first param (quest count limit under which player will receive evgn pro quests)";
		}
		else
		{
			int newThresh;
			if( ! int.TryParse(inputs[0], out newThresh) )
			{ return "command failed: couldn't parse first param to an int"; }

			proQuestCountThreshold = newThresh;
			return "success: players with fewer than " + proQuestCountThreshold.ToString() + " quests will get evergreen pro quests";
		}
	}

	/// <summary>
	/// True only when no social project is active and the cooldown measured from prevEndTime has
	/// elapsed.
	/// </summary>
	public bool shouldCreateSocialProject
	{
        get{ return gtVariableTable.GetValue("evergreen_active") == 0 && evergreenTimerComplete(); }
	}

    private bool EvgnProLevelRequirementMet() {
        return StarPlayerInfo.Instance.m_CurLevel > proQuestLevelThreshold;
    }

    private bool questCountUnderThreshold() {
        return gtSingleton<QuestDataManager>.Instance.NumActiveQuests() < proQuestCountThreshold;
    }

	/// <summary>
	/// The three flag checks keep a new call from being made while a pro job runs, while a
	/// dismissed call is waiting, or while a call is already queued. CreateEVGProfessionalProject
	/// sets the pending flag first, so the next frame's check fails.
	/// </summary>
	public bool shouldCreateProfessionalProject
	{
        get
        {
            return ( EvgnProLevelRequirementMet()
				  && questCountUnderThreshold()
				  && gtVariableTable.GetValue("evergreen_pro_active") == 0
				  && gtVariableTable.GetValue("evergreen_pro_call_waiting") == 0
				  && gtVariableTable.GetValue("evergreen_pro_call_pending") == 0
            );
        }
	}

    public bool evergreenProEnabled
    {
        get{ return gtVariableTable.GetValue("evergreen_pro_enabled") == 1; }
    }

    public bool evergreenSocialEnabled
    {
        get{ return gtVariableTable.GetValue("evergreen_social_enabled") == 1; }
	}

    /// <summary>
    /// Runs every frame. Each create method raises an active or pending flag before returning,
    /// which stops the next frame from creating a duplicate. The failure paths in the social method
    /// restart the cooldown, which has the same effect.
    /// </summary>
    void Update()
    {
        if( ! gtVariableTable.IsInititialized()
			|| ! StarPlayerInfo.Instance.PlayerCreated() )
		{ return; }

		if( evergreenSocialEnabled && shouldCreateSocialProject )
		{ CreateEVGSocialProject(); }

	   if( evergreenProEnabled && shouldCreateProfessionalProject )
	   { CreateEVGProfessionalProject(); }
	}

	/// <summary>
	/// Rebuilds the NPC name and personality strings from the stored "evgn_social_npc" index. This
	/// lets text that references them resolve again when Initialize finds a social project still
	/// active. Does nothing unless "evergreen_active" is 1.
	/// </summary>
	static void PrepareEvergreenSocialStrings()
	{
        if( gtVariableTable.GetValue("evergreen_active") == 1 )
        {
            StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
            int npcIdx = gtVariableTable.GetValue("evgn_social_npc");
            gtVariableTable.SetString("evgn_fullname", npcManager.npcList[npcIdx].GetFullName());
            gtVariableTable.SetString("evgn_firstname", npcManager.npcList[npcIdx].firstName);
            gtVariableTable.SetString("evgn_personality",
									  npcManager.GetNPCDetails(npcIdx).personality);
        }
	}

	/// <summary>
	/// Seeds missing flags with 0. Loads the call delay, call chance and appointment options from
	/// evergreen_data lists, parses the role tables, and registers quest callbacks. Creating calls
	/// in Update relies on this having filled evergreenChatOptions and the role lists.
	/// </summary>
	public void Initialize()
	{
        if( ! gtVariableTable.ValueExists("evergreen_pro_active") )
        {
            gtVariableTable.SetValue("evergreen_pro_active", 0);
        }

        if( ! gtVariableTable.ValueExists("evergreen_active") )
        {
		  gtVariableTable.SetValue("evergreen_active", 0);
		}
		else
		{
			// Runs only when the flag already existed; PrepareEvergreenSocialStrings itself checks
			// that the flag is 1.
			PrepareEvergreenSocialStrings();
		}

		if( ! gtVariableTable.ValueExists("evergreen_pro_call_waiting") )
		{
			gtVariableTable.SetValue("evergreen_pro_call_waiting", 0);
		}
		// Cleared unconditionally, so a pending flag left at 1 from earlier no longer blocks
		// shouldCreateProfessionalProject.
		gtVariableTable.SetValue("evergreen_pro_call_pending", 0);

		// The parse result is ignored; on failure the out variable is 0.
		if( ! int.TryParse(
				gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:nextcall_timer_hrs",0),
				out randomCallDelay) ) {}

		if( ! float.TryParse(
				gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:nextcall_proc",0),
				NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out randomCallChance) ) {}

		// Item i of the three parallel lists becomes option i, so each list needs at least
		// kNumTimeOptions entries.
		evergreenChatOptions = new evgSocialOption[kNumTimeOptions];
		for( int i = 0; i < kNumTimeOptions; ++i )
		{
			evgSocialOption newOption = new evgSocialOption();
			if( ! int.TryParse(
				gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:appointment_time_hrs",i),
				out newOption.startDelay_hrs) ) {}

			if( ! float.TryParse(
                gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:relationship_bonus", i),
				NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out newOption.relationshipBonus) ) {}

            if( ! float.TryParse(
                gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:datechain_bonus", i),
				NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out newOption.dateChainBonus) ) {}
			evergreenChatOptions[i] = newOption;
		}

		// Each role list needs at least one entry, because parseRoleOptions writes to the last
		// element unconditionally.
		date_role_options = parseRoleOptions("date");
		hangout_role_options = parseRoleOptions("hangout");
		pro_role_options = parseRoleOptions("pro");
		// The callbacks receive every failed or completed quest and filter by file name
		// themselves.
		gtSingleton<QuestDataManager>.Instance.AddQuestFailedCallback(
				new QuestDataManager.QuestFailedCallback(OnSocialEVGAppointmentMissed));
		gtSingleton<QuestDataManager>.Instance.AddQuestCompleteCallback(
				new QuestDataManager.QuestCompleteCallback(OnSocialEVGProjectComplete));

		// A non-negative index means a promo sequence is in progress (AdvanceProceduralPromo
		// stores -1 when it ends). The strings are rebuilt for the project set up most recently.
		if( currentProjectIndex >= 0 )
		{ RecreateProceduralPromoStrings(); }
	}

	/// <summary>
	/// Any type other than "date" or "hangout" falls through to the pro list.
	/// </summary>
	List<Pair<float, string>> getRoleList(string roleType)
	{
		if( roleType == "date" ) { return date_role_options; }
		else if( roleType == "hangout" ) { return hangout_role_options; }
		else { return pro_role_options; }
	}

	/// <summary>
	/// Returns the first role whose cumulative threshold is at least a uniform roll in [0,1]. For
	/// example, chances 0.5, 0.3 and 0.2 give thresholds 0.5, 0.8 and 1.0, so a roll of 0.65 picks
	/// the second role. Since the last threshold is 1 and Random.value never exceeds 1, a non-empty
	/// list yields a role.
	/// </summary>
	string selectRandomRole(List<Pair<float, string>> roleList)
	{
		float roll = UnityEngine.Random.value;
		for( int i = 0; i < roleList.Count; ++i )
		{
			if( roll <= roleList[i].First )
			{ return roleList[i].Second; }
		}
        return null;
	}

	/// <summary>
	/// Keeps, in list order, each scene whose "navlock_&lt;scene&gt;" value is 1 and which has no
	/// active date or hangout project.
	/// </summary>
	List<string> getUnlockedLocations(SList locOptions)
	{
		List<string> validLocs = new List<string>(locOptions.numItems);
		for( int locIdx = 0; locIdx < locOptions.numItems; ++locIdx )
		{
			if( gtVariableTable.GetValue("navlock_" + locOptions[locIdx]) == 1
                && !gtStaticComponent<ProjectManager>.Instance.SceneHasActiveDateOrHangout(locOptions[locIdx]) )
			{ validLocs.Add(locOptions[locIdx]); }
		}
        return validLocs;
	}

	/// <summary>
	/// Joins one random item from each of the two company lists with a space.
	/// </summary>
	string getRandomCompany()
	{
        return gtVariableTable.ListManager.GetRandomItem("companies:company")
               + " " + gtVariableTable.ListManager.GetRandomItem("companies:company2");
	}

	// this sets some vars, then starts a chain of calls that ends
	// when these vars change..outcomes could go wrong though
	public void CreateEVGProfessionalProject()
	{
        // Set before anything else so Update will not start a second call. It is cleared here only
        // when no location is unlocked; otherwise the accept or dismiss option's var changes clear
        // it.
        gtVariableTable.SetValue("evergreen_pro_call_pending", 1);
        string callerName = gtVariableTable.ListManager.GetRandomItem("evergreen_data:pro_callers");

		List<string> unlockedScenes = getUnlockedLocations(
				gtVariableTable.ListManager.GetList(gtHelpers.Hash("evergreen_data:pro_locations")));
		if( unlockedScenes.Count == 0 )
		{
			gtVariableTable.SetValue("evergreen_pro_call_pending", 0);
			return;
		}
		// unlockedScenes is non-empty at this point, which getProOptions relies on for its modulo.
		List<evgProOption> proOptions = getProOptions(unlockedScenes);
		ChatTreeData ctd = CreateProEVGChatTree(callerName, proOptions);
		if( ctd != null )
           { gtSingleton<ChatDataManager>.Instance.AddChatTreeToList(ctd, false); }
	}

	/// <summary>
	/// pro_locations and pro_location_platformgroup are parallel lists. The scene's index in the
	/// first picks a group name from the second, and that name is itself an evergreen_data list of
	/// platforms.
	/// </summary>
	protected static string GetPlatformGroupForScene(string sceneName)
	{
		int locIndex = gtVariableTable.ListManager.Find("evergreen_data:pro_locations", sceneName);
		return gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:pro_location_platformgroup", locIndex);
	}

	string GetRandomProPlatform(string locName)
	{
		string platformGroupName = GetPlatformGroupForScene(locName);
        return gtVariableTable.ListManager.GetRandomItem("evergreen_data:" + platformGroupName);
	}

	/// <summary>
	/// Turns a stored platform index, such as the value written to "evergreen_pro_platform", back
	/// into a platform name. It is the inverse of GetProPlatformIndex.
	/// </summary>
	public static string GetScenePlatformFromIndex(string sceneName, int idx)
	{
		string platformGroupName = GetPlatformGroupForScene(sceneName);
        return gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:" + platformGroupName, idx);
	}

	int GetProPlatformIndex(string locName, string platformName)
	{
		string platformGroupName = GetPlatformGroupForScene(locName);
		int platformIdx = gtVariableTable.ListManager.Find("evergreen_data:" + platformGroupName, platformName);
		return platformIdx;
	}

	/// <summary>
	/// Shuffles the locations, then takes numProOptions of them, wrapping with modulo when there
	/// are fewer. For example, two locations A and B give A, B, A. Each offer gets its own random
	/// platform, role and company.
	/// </summary>
	List<evgProOption> getProOptions(List<string> validProLocs)
	{
		List<evgProOption> pOptions = new List<evgProOption>(numProOptions);
        gtHelpers.Random_ShuffleList(validProLocs, validProLocs.Count);
		for( int i = 0; i < numProOptions; ++i )
		{
            string projLocation = validProLocs[i % validProLocs.Count];
            string projPlatform = GetRandomProPlatform(projLocation);
            string projRole = selectRandomRole(getRoleList("pro"));
			pOptions.Add( new evgProOption(projLocation,
                                           projPlatform,
                                           projRole,
                                           getRandomCompany()) );
		}
		return pOptions;
	}

	/// <summary>
	/// Builds one node per offer. Each node gets an accept option at index 0 and a next option at
	/// index 1. The second loop links each next option to the following node, wrapping around. Only
	/// the last node also gets the dismiss option, at index 2.
	/// </summary>
	private ChatTreeData CreateProEVGChatTree(string callerName, List<evgProOption> proOptions)
	{
		string chatTreeName = "Evergreen Pro Chat";
		ChatTreeData newTree = new ChatTreeData();
		newTree.isProcedural = true;
		newTree.name = chatTreeName;
		for( int i = 0; i < proOptions.Count; i++ )
		{
			ChatNodeData newNode = new ChatNodeData();
			// Each node opens automatically as a call and requires the "is_outside" condition.
			newNode.priority = -1;
			newNode.entityName = callerName;
			newNode.autoOpen = true;
			newNode.isCall = true;
			newNode.chatTreeName = chatTreeName;
			newNode.requirements.Add(new ChatRequirementItem("is_outside", 1,1));
			newNode.style = "";
			newNode.locationName = "everywhere";
			newNode.referenceId = i;

            // These strings are filled into the node text right away, so each node keeps its own
            // offer's wording. The table is left holding the last offer's values.
            gtVariableTable.SetString("evgn_company", proOptions[i].company);
            gtVariableTable.SetString("evgn_pro_type", gtVariableTable.GetString(proOptions[i].projType));
            gtVariableTable.SetString("evgn_pro_location", gtVariableTable.GetString(proOptions[i].locName));
            newNode.text.Add(gtVariableTable.FillInString("%evgn_call_pro%"));

			newNode.options.Add(createProSelectedOption(proOptions[i], newNode));
			newNode.options.Add(createProShowNextOption(i, proOptions, newNode));
			newTree.nodes.Add(newNode);
		}
		// Linking needs a second pass because a node's successor does not exist until every node
		// has been created. With three offers the links run 0→1, 1→2 and 2→0.
		for( int i = 0; i < newTree.nodes.Count; ++i )
		{
			newTree.nodes[i].options[1].targetNode = newTree.nodes[ (i+1) % newTree.nodes.Count ];
		}
		// Because only the last node can be dismissed, the player has to page through every offer
		// before declining.
		newTree.nodes[proOptions.Count -1].options.Add( createProDismissOption(newTree.nodes[proOptions.Count -1]) );
		return newTree;
	}

	/// <summary>
	/// Builds the accept option for one offer.
	/// </summary>
	private ChatOptionData createProSelectedOption(evgProOption evgProOption, ChatNodeData parentNode)
	{
		ChatOptionData option = new ChatOptionData();

		QuestOutcome newOutcome = new QuestOutcome();
        // Captures this offer's company now, while "evgn_company" still holds it. Running the
        // event then restores that value even though later nodes overwrite the string.
        QuestEventData dateStringEvent = new QuestEventData("date_string", "evgn_company", gtVariableTable.GetString("evgn_company"));
		QuestEventData auditionEvent = new QuestEventData("start_evergreen_pro_audition", evgProOption.locName, evgProOption.projType, evgProOption.projRole);
        QuestEventData todoEvent = new QuestEventData("create_evergreen_pro_todo", evgProOption.locName, evgProOption.projType);
        QuestEventData openTodoEvent = new QuestEventData("TODO", "evergreen_pro_todo");
        QuestEventData refreshEntranceEvent = new QuestEventData("refresh_entrances");
		newOutcome.outcomeEvents.Add(dateStringEvent);
		newOutcome.outcomeEvents.Add(auditionEvent);
        newOutcome.outcomeEvents.Add(todoEvent);
        newOutcome.outcomeEvents.Add(openTodoEvent);
        newOutcome.outcomeEvents.Add(refreshEntranceEvent);
		newOutcome.outcomeVarChanges.Add( new QuestVarChangeData("evergreen_pro_call_pending",
                                                                 0,
                                                                 VarChangeType.Set));
		newOutcome.outcomeVarChanges.Add( new QuestVarChangeData("evergreen_pro_active",
                                                                 1,
                                                                 VarChangeType.Set));
		// projType came from this location's platform group, so Find returns its position in that
		// list.
		int platformIndex = GetProPlatformIndex(evgProOption.locName, evgProOption.projType);
		newOutcome.outcomeVarChanges.Add( new QuestVarChangeData("evergreen_pro_platform",
                                                                 platformIndex,
                                                                 VarChangeType.Set));
		// The role is stored as a hash of its name.
		newOutcome.outcomeVarChanges.Add( new QuestVarChangeData("evergreen_pro_role",
                                                                 gtHelpers.Hash(evgProOption.projRole),
                                                                 VarChangeType.Set));

		option.onSelectOutcome = newOutcome;
		option.ownerNode = parentNode;
		option.text = gtVariableTable.GetString("evgn_accept_text");
		return option;
	}

	// targets next node in procedural tree
	ChatOptionData createProShowNextOption(int i, List<evgProOption> proOptions, ChatNodeData parentNode)
	{
		// targetNodeIndex is set to the node's own index. The real next node is carried by the
		// GOTO parameter and by targetNode, which CreateProEVGChatTree assigns later.
		ChatOptionData nextOption = new ChatOptionData();
		nextOption.targetNodeIndex = i;

		QuestOutcome newOutcome = new QuestOutcome();
		QuestEventData gotoEvent = new QuestEventData();
		gotoEvent.eventType = "GOTO";
		gotoEvent.eventParams.Add(((i+1) % proOptions.Count).ToString());
		newOutcome.outcomeEvents.Add(gotoEvent);

		nextOption.onSelectOutcome = newOutcome;
		nextOption.ownerNode = parentNode;
		// The last node shows the repeat text because its GOTO wraps to 0. For example, with 3
		// offers, i = 2 sends "0".
		nextOption.text = gtVariableTable.GetString( i != proOptions.Count -1 ? "evgn_nextoption_text" : "evgn_repeatoption_text" );
		return nextOption;
	}

	ChatOptionData createProDismissOption(ChatNodeData parentNode)
	{
		ChatOptionData dismissOption = new ChatOptionData();

		QuestOutcome newOutcome = new QuestOutcome();
		newOutcome.outcomeEvents.Add( new QuestEventData());
		newOutcome.outcomeEvents[0].eventType = "TODO";
		newOutcome.outcomeEvents[0].eventParams.Add("evgn_pro_wait_todo");
		newOutcome.outcomeVarChanges.Add( new QuestVarChangeData("evergreen_pro_call_pending",
                                                                 0,
                                                                 VarChangeType.Set));
		newOutcome.outcomeVarChanges.Add( new QuestVarChangeData("evergreen_pro_call_waiting",
                                                                 1,
                                                                 VarChangeType.Set));

		dismissOption.onSelectOutcome = newOutcome;
		dismissOption.ownerNode = parentNode;
		dismissOption.text = gtVariableTable.GetString("evgn_dismiss_text");
		return dismissOption;
	}

	/// <summary>
	/// Reached through createEvergreenProTodo with a location and a platform. The single project
	/// goal is keyed "evgn_pro_&lt;scene&gt;". Completing it clears "evergreen_pro_active", which
	/// lets Update offer the next pro call. Success pays cash 10.
	/// </summary>
	public QuestData CreateProEVGTodo(string sceneName, string projType)
	{
		QuestData newTodo = new QuestData();
        // Set before the FillInString calls below, so the title and goal text describe this
        // project.
        gtVariableTable.SetString("evgn_pro_type", gtVariableTable.GetString(projType));
        gtVariableTable.SetString("evgn_pro_location", gtVariableTable.GetString(sceneName));

		newTodo.fileName = "evergreen_pro_todo";
		newTodo.questName = newTodo.fileName;
		newTodo.localizedName = gtVariableTable.FillInString("%evgn_pro_todo_title%");
		string projectHashName = "evgn_pro_" + sceneName;
		newTodo.failTime = 0;
		newTodo.failOutcome = new QuestOutcome();
		newTodo.successOutcome = new QuestOutcome();
		newTodo.successOutcome.outcomeRewards.Add(new QuestRewardData("cash", 10));
		newTodo.questGoals.Add(new QuestGoalData());

		newTodo.questGoals[0].goalName = gtVariableTable.FillInString("%evgn_pro_project_task%");
		newTodo.questGoals[0].localizedName = gtVariableTable.FillInString("%evgn_pro_project_task%");
		newTodo.questGoals[0].goalCompletionRequirement = 1;
		newTodo.questGoals[0].goalCompletionOutcome = new QuestOutcome();
		newTodo.questGoals[0].goalCompletionOutcome.outcomeVarChanges.Add(
                new QuestVarChangeData("evergreen_pro_active", 0, VarChangeType.Set));
		newTodo.questGoals[0].goalTypeName = "project";
		newTodo.questGoals[0].goalHashValue1 = projectHashName;
		return newTodo;
	}

	private void CreateEVGSocialProject()
	{
		// Marks the social project active and resets the option index before rolling. Every path
		// that does not add a chat calls updateEndTimeToNow, which clears the flag and restarts
		// the cooldown.
		gtVariableTable.SetValue("evergreen_active", 1);
		gtVariableTable.SetValue("evgn_index", -1);
		// The first social call is guaranteed because "first_evgsocial_complete" is set only
		// inside this branch.
		if( rollToGenerateCall() )
		{
          	gtVariableTable.SetValue("first_evgsocial_complete", 1);
		  	StarContactManager npcManager = StarGameManager.Instance.GetComponent<StarContactManager>();
			// generateDate selects romantic contacts for a date and professional contacts for a
			// hangout.
			List<StarContactManager.ContactDefinition> validNPCs =
                npcManager.GetContactsOfType((generateDate)?
                    StarContactManager.ContactDefinition.ContactType.Romantic:
                    StarContactManager.ContactDefinition.ContactType.Professional);
		  	if( validNPCs == null || validNPCs.Count == 0 )
		  	{
			  	// With no contact of the wanted type, the type is flipped so the next attempt
			  	// after the cooldown tries the other type.
			  	toggleCallType();
			  	updateEndTimeToNow();
			  	return;
		  	}

		  	int index = UnityEngine.Random.Range(0, validNPCs.Count);
		  	int npcIndex = validNPCs[index].npcIndex;
			string scenePath = GetRandomSocialEVGLocation();
			// Without an unlocked social location the type is not flipped; only the cooldown
			// restarts.
			if( scenePath == null || scenePath.Length == 0 )
			{
				updateEndTimeToNow();
				return;
			}
            // The scene hash is kept so a missed appointment can tell whether the player is
            // standing in that scene.
            gtVariableTable.SetValue("evgn_loc_hash", gtHelpers.Hash(scenePath));
            gtVariableTable.SetString("evgn_type", generateDate? "date" : "hangout");
            ChatTreeData newTree = GenerateSocialEVGChatTree(npcIndex, scenePath);
            if( newTree == null ) { return; }
            gtSingleton<ChatDataManager>.Instance.AddChatTreeToList(newTree, false);
            // Flipped only after the chat is queued, so successful calls alternate between date
            // and hangout. GetSocialEVGChatBody ran above with the value before this flip.
            toggleCallType();
            gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
		}
		else
		{
        	updateEndTimeToNow();
		}
	}

	/// <summary>
	/// Returns null when no social location is unlocked and free; otherwise a uniformly random one.
	/// </summary>
	private String GetRandomSocialEVGLocation()
	{
		var validLocs = getUnlockedLocations(
				gtVariableTable.ListManager.GetList(gtHelpers.Hash("evergreen_data:social_locations")));
		if( validLocs.Count == 0 )
			return null;
		return validLocs[UnityEngine.Random.Range(0, validLocs.Count)];
	}

	/// <summary>
	/// Stored in the variable table as 1 or 0, so the date/hangout alternation persists with the
	/// other table values.
	/// </summary>
	private bool generateDate {
        get { return gtVariableTable.GetValue("next_evgn_social_is_date") == 1;}
        set { gtVariableTable.SetValue("next_evgn_social_is_date", (value)? 1 : 0); }
	}

    private uint prevEndTime {
        get { return (uint)gtVariableTable.GetValue("prev_evgsocial_endtime"); }
        set { gtVariableTable.SetValue("prev_evgsocial_endtime", (int)value); }
	}

	/// <summary>
	/// Unsigned arithmetic. With a delay of 10 the threshold is 36000 s; an end time of 1000 and a
	/// current time of 37000 give 36000, which passes. If the stored end time is later than now,
	/// the difference wraps to a large value and the check passes.
	/// </summary>
	private bool evergreenTimerComplete()
	{
		uint currTime = gtHelpers.GetCurrentTimeSeconds() - prevEndTime;
		return currTime >= (uint)(randomCallDelay * hr_to_sec_factor);
	}

    /// <summary>
    /// Restarts the social cooldown from now and clears "evergreen_active". Used by completion, a
    /// missed appointment, a decline, and the failed-generation paths.
    /// </summary>
    public void updateEndTimeToNow()
    {
    	prevEndTime = gtHelpers.GetCurrentTimeSeconds();
        gtVariableTable.SetValue("evergreen_active", 0);
	}

	private bool rollToGenerateCall()
	{
		if( ! gtVariableTable.ValueExists("first_evgsocial_complete") )
			{ return true; }
		else
		{
			float roll = UnityEngine.Random.value;
			return roll < randomCallChance;
		}
	}

	private void toggleCallType() { generateDate = !generateDate; }

	// debug uses this to fast-forward time limit
	public void debugSetFailTimeToNow()
	{
		if( currTodo != null )
			currTodo.failTime = (int)gtHelpers.GetCurrentTimeSeconds() + 3;
	}

	/// <summary>
	/// Reads the parallel name and chance lists for the role type and stores running sums. A failed
	/// parse adds 0. The last threshold is forced to 1.0, so the last role absorbs whatever the
	/// sums miss: chances 0.2 and 0.3 give thresholds 0.2 and 1.0 instead of 0.2 and 0.5.
	/// </summary>
	List<Pair<float, string>> parseRoleOptions(string roleType)
	{
		List<Pair<float, string>> roleOpts = new List<Pair<float, string>>();
		SList roleNames = gtVariableTable.ListManager.GetList(
			gtHelpers.Hash("evergreen_data:" + roleType + "_roles"));
		SList roleChances = gtVariableTable.ListManager.GetList(
			gtHelpers.Hash("evergreen_data:" + roleType + "_role_chance"));
		float roleChanceSum = 0;
		for( int i = 0; i < roleNames.numItems; ++i )
		{
			float roleChance;
			if( ! float.TryParse(roleChances[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out roleChance) ) {}
			roleChanceSum += roleChance;
			roleOpts.Add(new Pair<float, string>(roleChanceSum, roleNames[i]));
		}
		roleOpts[roleOpts.Count -1].First = 1.0f;
		return roleOpts;
	}

	/// <summary>
	/// Seconds are ignored and minutes 30 and above round up. For example, 14:30 gives 15:00 and
	/// 14:29 gives 14:00.
	/// </summary>
	DateTime RoundToNearestHour(DateTime currTime)
	{
		if( currTime.Minute >= 30 )
		{
			return new DateTime(currTime.Year, currTime.Month, currTime.Day,
                                currTime.Hour, 0, 0).AddHours(1);
		}
		return new DateTime(currTime.Year, currTime.Month, currTime.Day, currTime.Hour, 0, 0);
	}

	/// <summary>
	/// Rounded current time plus the option's delay. For example, at 14:40 with a delay of 2 the
	/// appointment is 17:00.
	/// </summary>
	DateTime GetAppointmentTime(int idx)
	{
		return RoundToNearestHour(gtHelpers.GetCurrentTimeDateTime()).AddHours(evergreenChatOptions[idx].startDelay_hrs);
	}

	/// <summary>
	/// Builds the button text. "Tomorrow, " is prefixed when the appointment's local date is later
	/// than today's local date. An index past the array returns "BAD OPTION".
	/// </summary>
	string GetSocialEVGOptionText(int idx)
	{
		if( idx >= evergreenChatOptions.Length )
			return "BAD OPTION";
		TimeZone localZone = TimeZone.CurrentTimeZone;
		DateTime apptTime = localZone.ToLocalTime(GetAppointmentTime(idx));

		string ret = "";
		if( apptTime.Date > localZone.ToLocalTime(gtHelpers.GetCurrentTimeDateTime()).Date)
			ret += "Tomorrow, ";

		ret += UserFacingAppointmentTime(apptTime);
		return ret;
	}

    /// <summary>
    /// If the locale's short time pattern contains 'h', a 12-hour clock is used, giving "5 PM";
    /// otherwise "17". The leading % makes the single-character format a custom format, not the
    /// standard "H".
    /// </summary>
    private String UserFacingAppointmentTime( DateTime apptTime )
    {
        string currentLocale = Strings.Locale;
        var info = System.Globalization.CultureInfo.CreateSpecificCulture( currentLocale );
		bool is12Hr = info.DateTimeFormat.ShortTimePattern.Contains( "h" );
		string formatString = is12Hr ? "h tt" : "%H"; // drop minutes by default

        return apptTime.ToString( formatString, info );
    }

	/// <summary>
	/// Same time as the option text, but with " Tomorrow" appended. Stored into "evgn_time" by the
	/// selected outcome.
	/// </summary>
	string GetSocialEVGTimeText(int idx)
	{
		if( idx >= evergreenChatOptions.Length )
			return "BAD OPTION";
		TimeZone localZone = TimeZone.CurrentTimeZone;
		DateTime apptTime = localZone.ToLocalTime(GetAppointmentTime(idx));

		string ret = "";
		ret += UserFacingAppointmentTime(apptTime);
		if( apptTime.Date > localZone.ToLocalTime(gtHelpers.GetCurrentTimeDateTime()).Date)
			ret += " Tomorrow";

		return ret;
	}

	/// <summary>
	/// Declining clears "evergreen_active" and fires "reset_evergreen_social_timer".
	/// resetEvergreenSocialTimer handles that event by restarting the cooldown. The
	/// missed-appointment chat also reuses this option.
	/// </summary>
	ChatOptionData GetSocialDeclineOption(ChatNodeData parentNode)
	{
		ChatOptionData socialDeclineOption = new ChatOptionData();
		socialDeclineOption.text = gtVariableTable.GetString("evgn_dismiss_text");
		socialDeclineOption.ownerNode = parentNode;

		QuestOutcome newOutcome = new QuestOutcome();
		QuestVarChangeData newVarChange = new QuestVarChangeData();
		newVarChange.changeType = VarChangeType.Set;
		newVarChange.variableName = "evergreen_active";
		newVarChange.variableValue = 0;
		QuestEventData resetEvergreenTimer = new QuestEventData();
		resetEvergreenTimer.eventType = "reset_evergreen_social_timer";
		resetEvergreenTimer.eventParams = new List<string>();

		newOutcome.outcomeVarChanges.Add(newVarChange);
		newOutcome.outcomeEvents.Add(resetEvergreenTimer);
		socialDeclineOption.onSelectOutcome = newOutcome;

		return socialDeclineOption;
	}

	QuestOutcome GetSocialEVGChatSelectedOutcome(int i, int npcIdx, string sceneName)
	{
		QuestOutcome newOutcome = new QuestOutcome();
		QuestVarChangeData socialTimeIndex = new QuestVarChangeData("evgn_index", i, VarChangeType.Set);
		newOutcome.outcomeVarChanges.Add(socialTimeIndex);

		QuestEventData newDateStringEvent = new QuestEventData();
		newDateStringEvent.eventType = "date_string";
		newDateStringEvent.eventParams.Add("evgn_time");
		newDateStringEvent.eventParams.Add(GetSocialEVGTimeText(i));

		QuestEventData startOutcome = new QuestEventData();
		startOutcome.eventType = "create_evergreen_social_todo";
		startOutcome.eventParams.Add(i.ToString());
		startOutcome.eventParams.Add(npcIdx.ToString());
		startOutcome.eventParams.Add(sceneName);

		QuestEventData openTodoEvent = new QuestEventData();
        openTodoEvent.eventType = "TODO";
        openTodoEvent.eventParams.Add( socialTodoFilename );

		newOutcome.outcomeEvents.Add(newDateStringEvent);
		newOutcome.outcomeEvents.Add(startOutcome);
		newOutcome.outcomeEvents.Add(openTodoEvent);
		return newOutcome;
	}

	/// <summary>
	/// Target node 0 is the social tree's only node. Choosing this option adds no cost.
	/// </summary>
	ChatOptionData CreateSocialEVGChatOption(ChatNodeData parentNode, int i, int npcIdx, string sceneName)
	{
		ChatOptionData newOption = new ChatOptionData();
		newOption.ownerNode = parentNode;

		newOption.onSelectOutcome = GetSocialEVGChatSelectedOutcome(i, npcIdx, sceneName);
		newOption.text = GetSocialEVGOptionText(i);
		newOption.targetNodeIndex = 0;
		newOption.costs = new List<ChatCostItem>();

		return newOption;
	}

	QuestOutcome GetEVGAuditionSelectOutcome(int npcIdx, string sceneName)
	{
		QuestOutcome newOutcome = new QuestOutcome();
		QuestEventData auditionEvent = new QuestEventData();
		string dateType = gtVariableTable.GetString("evgn_type");

        auditionEvent.eventType = "start_evergreen_social_audition";
		auditionEvent.eventParams.Add(npcIdx.ToString());
		auditionEvent.eventParams.Add(dateType);
		auditionEvent.eventParams.Add(sceneName);
		auditionEvent.eventParams.Add( selectRandomRole(getRoleList(dateType)) );

		newOutcome.outcomeEvents.Add(auditionEvent);
		return newOutcome;
	}

	/// <summary>
	/// Finishing the project goal only clears the active flag; the quest-complete callback restarts
	/// the cooldown.
	/// </summary>
	QuestOutcome GetSocialEVGProjectCompleteOutcome(int npcIdx, string sceneName)
	{
		QuestOutcome newOutcome = new QuestOutcome();
		newOutcome.outcomeVarChanges.Add( new QuestVarChangeData("evergreen_active", 0, VarChangeType.Set));
		return newOutcome;
	}

    public void DisableCurrFailTimer()
    {
		if( currTodo == null ) { return ; }
		currTodo.failTime = 0;
	}

	// called from TODO
	public void DisableEvergreenFailTimer(ProjectInstance curProj)
	{
		// Finds the first incomplete project goal whose key hashes to this project's name hash and
		// zeroes its quest's failTime. Goal keys such as "evgn_date_<scene>" are written to match
		// the project names they track.
		int projHash = curProj.projectDef.nameHash;

  		List<ActiveQuest> activeQuests = gtSingleton<QuestDataManager>.Instance.GetActiveQuests();
	  	for( int qIdx = 0; qIdx < activeQuests.Count; qIdx++ ){
		  	for( int aIdx = 0; aIdx < activeQuests[qIdx].activeGoals.Count; aIdx ++ ){
					ActiveGoal ag = activeQuests[qIdx].activeGoals[aIdx];
			  	if( ag.linkedGoal.goalTypeName == "project" && ag.currentStatus == GoalStatus.Incomplete
                		&& gtHelpers.Hash(ag.linkedGoal.goalHashValue1) == projHash ){
				activeQuests[qIdx].linkedQuest.failTime = 0;
		  		return;
			}
		}
	  }
	}

	// called from create chat option where date/lat/scene/etc chosen
	public QuestData CreateSocialEVGTodo(int idx, int npcIdx, string sceneName)
	{
		// "evgn_type" must already be set; CreateEVGSocialProject writes it before the chat is
		// generated.
		string newTypeStr = gtVariableTable.GetString("evgn_type");

		QuestData evergreenTodo = new QuestData();
		evergreenTodo.questName = "Go on Thing";
		evergreenTodo.localizedName = gtVariableTable.FillInString("%evgn_todo_title_"
                                                                   + newTypeStr + "%");
		evergreenTodo.fileName = socialTodoFilename;
		evergreenTodo.absoluteTime = true;

		evergreenTodo.successOutcome = new QuestOutcome();
		evergreenTodo.failOutcome = new QuestOutcome();
		evergreenTodo.failOutcome.outcomeVarChanges.Add( new QuestVarChangeData("evergreen_active", 0, VarChangeType.Set));

		// The quest fails one hour after the appointment. For example, if the helper reports 8400
		// s between 14:40 and 17:00, failTime is now + 12000 s.
		uint timeGoalSec = gtHelpers.GetTimeDifference_Seconds(gtHelpers.GetCurrentTimeDateTime(), GetAppointmentTime(idx));
		uint failTimeInc = timeGoalSec + hr_to_sec_factor;
		evergreenTodo.failTime = (int)(gtHelpers.GetCurrentTimeSeconds() + failTimeInc);

		// The time goal is added first and the project goal second. GetSocialEVGFailedChatBody
		// relies on this order by reading questGoals[1].
		QuestGoalData timeGoal = new QuestGoalData();
		timeGoal.goalName = gtVariableTable.FillInString("%evgn_wait_task%");
		timeGoal.localizedName = gtVariableTable.FillInString("%evgn_wait_task%");
		timeGoal.goalCompletionRequirement = 1;
		timeGoal.goalTypeName = "time";
		timeGoal.goalHashValue1 = timeGoalSec.ToString();
		// When the wait goal completes, the audition event fires with the NPC, scene and
		// pre-picked role.
		timeGoal.goalCompletionOutcome = GetEVGAuditionSelectOutcome(npcIdx, sceneName);
		evergreenTodo.questGoals.Add(timeGoal);
		string goalText = "%evgn_project_task_" + newTypeStr + "%";
		QuestGoalData newProjGoal = new QuestGoalData();
		newProjGoal.goalName = gtVariableTable.FillInString(goalText);
		newProjGoal.localizedName = gtVariableTable.FillInString(goalText);
		newProjGoal.goalCompletionRequirement = 1;
		newProjGoal.goalTypeName = "project";
		// The key contains "date" or "hangout", which the missed-appointment text later uses to
		// choose its wording.
		newProjGoal.goalHashValue1 = "evgn_" + newTypeStr + "_" + sceneName;
		newProjGoal.goalCompletionOutcome = GetSocialEVGProjectCompleteOutcome(npcIdx, sceneName);
		evergreenTodo.questGoals.Add(newProjGoal);

		// Remembered so the fail-timer helpers above can change it later.
		currTodo = evergreenTodo;
		return evergreenTodo;
	}

	// called by questManager when TODO completed
    public void OnSocialEVGProjectComplete(ActiveQuest evgQuest)
	{
        if( evgQuest.linkedQuest.fileName.Contains(socialTodoFilename) )
		{ updateEndTimeToNow(); }
	}

	// called by questManager when TODO failed
    public void OnSocialEVGAppointmentMissed(ActiveQuest evgQuest)
    {
		if( evgQuest.linkedQuest.fileName.Contains(socialTodoFilename) )
		{
			ChatTreeData chatData = GenerateFailedSocialEVGChatTree(evgQuest);
			gtSingleton<ChatDataManager>.Instance.AddChatTreeToList(chatData, false);
			gtStaticComponent<ProjectManager>.Instance.RemoveProceduralProject(gtVariableTable.GetValue("evgn_project_id"));
           	updateEndTimeToNow();
			if( gtHelpers.Hash(Application.loadedLevelName)== gtVariableTable.GetValue("evgn_loc_hash") )
			{
				gtVariableTable.SetValue("hide_project", 1);
				gtGameManager.StartSceneTransition(Application.loadedLevelName);
			}
		}
	}

	private string GetSocialEVGFailedChatBody(ActiveQuest evgQuest)
	{
		// The NPC index was stored by GenerateSocialEVGChatTree.
		int npcIndex = gtVariableTable.GetValue("evgn_social_npc");
		StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
		StarNPCManager.NPCDefinition.NPCDetails npcDetails = npcManager.GetNPCDetails( npcIndex );

		string dateType=string.Empty;

		// Reads the project goal's key, such as "evgn_date_<scene>", so the lists read are
		// "...:npc_chat_evgn_datemissed" or "...hangoutmissed".
		if( evgQuest.linkedQuest.questGoals[1].goalHashValue1.Contains("date") )
			{ dateType = "date"; }
	   else
        	{ dateType = "hangout"; }


        string evgStr = "npc_dialogue_" + npcDetails.personality
                        + ":npc_chat_evgn_" + dateType + "missed";

		string ret = gtVariableTable.ListManager.GetRandomItem(evgStr);
       	ret = gtVariableTable.FillInString(ret);
       	return ret;
	}

	/// <summary>
	/// Sets "evgn_location" to the filled "%&lt;scene&gt;%" text before filling the dialogue line,
	/// so the line can reference it. The list is
	/// "npc_dialogue_&lt;personality&gt;:npc_chat_evgn_datecall" or "...hangoutcall".
	/// </summary>
	private string GetSocialEVGChatBody(string personality, string sceneName)
	{
		string locName = "%" + sceneName + "%";
		gtVariableTable.SetString("evgn_location", gtVariableTable.FillInString(locName));

		string npcStr = "npc_dialogue_"+personality+":npc_chat_evgn_";
		npcStr+= (generateDate)? "datecall" : "hangoutcall";
		string ret = gtVariableTable.ListManager.GetRandomItem(npcStr);
		ret = gtVariableTable.FillInString(ret);
		return ret;
	}

	/// <summary>
	/// Builds a single-node call tree: one option per appointment time, then the decline option
	/// last. It also stores the NPC index and name strings that the missed chat and
	/// PrepareEvergreenSocialStrings read later. If the NPC manager component is absent, the node
	/// has no text or speaker.
	/// </summary>
	private ChatTreeData GenerateSocialEVGChatTree(int npc_index, string sceneName)
	{
		StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
		ChatTreeData newTree = new ChatTreeData();
		newTree.name = "Evergreen Social Chat";
        newTree.isProcedural = true;

		ChatNodeData newNode = new ChatNodeData();
		newNode.priority = -1;
		newNode.autoOpen = true;
		newNode.isCall = true;

		newNode.chatTreeName = "Evergreen Social Chat";
		newNode.requirements.Add(new ChatRequirementItem("is_outside", 1,1));
		newNode.style = "";
		newNode.locationName = "everywhere";

		if( npcManager != null )
		{
			StarNPCManager.NPCDefinition.NPCDetails npcDetails = npcManager.GetNPCDetails( npc_index );

			newNode.entityName = "npc_specific_"+npc_index.ToString();
			gtVariableTable.SetValue("evgn_social_npc", npc_index);
			gtVariableTable.SetString("evgn_fullname", npcManager.npcList[npc_index].GetFullName());
			gtVariableTable.SetString("evgn_firstname", npcManager.npcList[npc_index].firstName);
			gtVariableTable.SetString("evgn_personality", npcDetails.personality);
			newNode.text.Add(GetSocialEVGChatBody(npcDetails.personality, sceneName));
		}

		newNode.options = new List<ChatOptionData>();
		for( int i = 0; i < evergreenChatOptions.Length; ++i)
		{
			newNode.options.Add(CreateSocialEVGChatOption(newNode, i, npc_index, sceneName));
		}
		newNode.options.Add(GetSocialDeclineOption(newNode));
		newTree.nodes.Add(newNode);

		return newTree;
	}

	/// <summary>
	/// One-node call from the same stored NPC. Its only option reuses the decline outcome with
	/// "Sorry..." text, so closing it clears the active flag and restarts the cooldown again.
	/// </summary>
	private ChatTreeData GenerateFailedSocialEVGChatTree(ActiveQuest evgQuest)
	{
		int npcIndex = gtVariableTable.GetValue("evgn_social_npc");
		StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
		ChatTreeData newTree = new ChatTreeData();
		newTree.name = "Sad Chat";
		newTree.nodes = new List<ChatNodeData>();
		newTree.isProcedural = true;

		ChatNodeData newNode = new ChatNodeData();
		newNode.autoOpen = true;
		newNode.isCall = true;

		newNode.chatTreeName = "Sad Chat";
		newNode.style = "";
		newNode.locationName = "everywhere";

        newNode.entityName = "npc_specific_"+npcIndex.ToString();

		newNode.requirements.Add(new ChatRequirementItem("is_outside", 1,1));
		newNode.text.Add(GetSocialEVGFailedChatBody(evgQuest));

		ChatOptionData dummyOption = GetSocialDeclineOption(newNode);
		dummyOption.text = "Sorry...";

		newNode.options.Add(dummyOption);
		newTree.nodes.Add(newNode);
		return newTree;
	}

	public QuestData CreateRecordEVGTodo( SProjectDef p_Project )
	{
		StarPlayerInfo.SongInfo currentSong = StarPlayerInfo.Instance.GetCurrentSong();

		QuestData projectTodo = new QuestData();
		projectTodo.questName = "New Hit Song";
		
		 projectTodo.localizedName = gtVariableTable.FillInString( "%evgn_record_title%" );	

		projectTodo.fileName = "evergreen_record_TODO";
		projectTodo.absoluteTime = true;

		projectTodo.successOutcome = new QuestOutcome();
		projectTodo.failOutcome = new QuestOutcome();
		gtVariableTable.SetString("evgn_pro_location", gtGameManager.GetLocationDataFromSceneName( p_Project.workingStage.scenes[0].name ).LocationName );
		gtVariableTable.SetString("evgn_pro_type", gtVariableTable.FillInString("%project_" + currentSong.GetProjectType() + "%"));

		QuestGoalData projectGoal = new QuestGoalData();
		projectGoal.goalName = gtVariableTable.FillInString( "%evgn_promo_project_task%" );
		projectGoal.localizedName = gtVariableTable.FillInString( "%evgn_promo_project_task%" );
		projectGoal.goalCompletionRequirement = 1;
		projectGoal.goalTypeName = "project";
		projectGoal.goalHashValue1 = p_Project.name;
		projectGoal.goalCompletionOutcome = new QuestOutcome();

		projectTodo.questGoals.Add(projectGoal);

		return projectTodo;
	}

	public QuestData CreatePromoEVGTodo( SProjectDef p_Project, string p_RoleID )
	{
		StarPlayerInfo.SongInfo currentSong = StarPlayerInfo.Instance.GetCurrentSong();

		QuestData projectTodo = new QuestData();
		projectTodo.questName = "New Hit Song";

		projectTodo.localizedName = gtVariableTable.FillInString( "%evgn_pro_todo_title%" );

		projectTodo.fileName = "evergreen_promo_TODO";
		projectTodo.absoluteTime = true;

		projectTodo.successOutcome = new QuestOutcome();
		projectTodo.failOutcome = new QuestOutcome();

		uint timeGoalSec = (uint)gtStaticComponent<ProjectManager>.Instance.GetRoleById(gtHelpers.Hash(p_RoleID)).timeSeconds;

		QuestGoalData calledGoal = new QuestGoalData();
		calledGoal.goalName = gtVariableTable.FillInString( "%evgn_wait_promo_task%" );
		calledGoal.localizedName = gtVariableTable.FillInString( "%evgn_wait_promo_task%" );
		calledGoal.goalCompletionRequirement = 1;
		calledGoal.goalTypeName = "time";
		calledGoal.goalHashValue1 = timeGoalSec.ToString ();
		calledGoal.goalHashValue2 = "phone_call";
		calledGoal.goalValueRangeMin = 1;
		calledGoal.goalValueRangeMax = 1;
		calledGoal.goalCompletionOutcome = new QuestOutcome();
		QuestEventData newQestEventData = new QuestEventData();
		newQestEventData.eventType = "start_audition";
		newQestEventData.eventParams.Add( p_Project.name ); 
		newQestEventData.eventParams.Add( p_RoleID ); 
		calledGoal.goalCompletionOutcome.outcomeEvents.Add( newQestEventData );

		projectTodo.questGoals.Add(calledGoal);

		// Set just before the project goal's text is filled, which reads these strings.
		gtVariableTable.SetString("evgn_pro_location", gtGameManager.GetLocationDataFromSceneName( currentSong.GetProjectLocation() ).LocationName );
		gtVariableTable.SetString("evgn_pro_type", gtVariableTable.FillInString("%project_" + currentSong.GetProjectType() + "%"));

		QuestGoalData projectGoal = new QuestGoalData();
		projectGoal.goalName = gtVariableTable.FillInString( "%evgn_promo_project_task%" );
		projectGoal.localizedName = gtVariableTable.FillInString( "%evgn_promo_project_task%" );
		projectGoal.goalCompletionRequirement = 1;
		projectGoal.goalTypeName = "project";
		projectGoal.goalHashValue1 = p_Project.name;
		projectGoal.goalCompletionOutcome = new QuestOutcome();
        
		projectTodo.questGoals.Add(projectGoal);

		return projectTodo;
	}

	/// <summary>
	/// Handles "date_string": writes the second parameter into the string variable named by the
	/// first.
	/// </summary>
	public static void dateString(QuestEventData eventData = null)
	{
	  	gtVariableTable.SetString(gtHelpers.Hash(eventData.eventParams[0]), eventData.eventParams[1]);
	}

	/// <summary>
	/// Removes the guests of the current active project, finishes the project, and reloads the
	/// current scene.
	/// </summary>
	public static void cancelDate(QuestEventData eventData)
	{
		StarPlayerInfo.Instance.RemoveGuests(gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.uniqueId);
		gtStaticComponent<ProjectManager>.Instance.FinishProject(gtStaticComponent<ProjectManager>.Instance.CurrActiveProject);
        gtGameManager.StartSceneTransition(Application.loadedLevelName);
	}

	/// <summary>
	/// Parameter order: NPC index (parsed as int), type, scene, role.
	/// </summary>
	public static void startEvergreenSocialAudition(QuestEventData eventData)
	{
		gtStaticComponent<ProjectManager>.Instance.StartProceduralSocialAudition(
				int.Parse(eventData.eventParams[0]), eventData.eventParams[1],
				eventData.eventParams[2], eventData.eventParams[3] );
	}

	public static void createEvergreenSocialTodo(QuestEventData eventData)
	{
		StarEvergreenManager evgManager = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
        if( evgManager != null ) {
				//eventData.eventParams should be index, then npcId, then scene
			gtSingleton<QuestDataManager>.Instance.AddQuestDataToList(
				evgManager.CreateSocialEVGTodo(int.Parse(eventData.eventParams[0]),
						int.Parse(eventData.eventParams[1]), eventData.eventParams[2]), true);
        }
	}

	/// <summary>
	/// Handles the decline option's event by restarting the social cooldown.
	/// </summary>
	public static void resetEvergreenSocialTimer(QuestEventData eventData)
	{
		StarEvergreenManager evgManager = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
		if( evgManager != null ) { evgManager.updateEndTimeToNow(); }
	}

	public static void createEvergreenProProject(QuestEventData eventData)
	{
		StarEvergreenManager evgManager = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
		if( evgManager != null )
		{ evgManager.CreateEVGProfessionalProject(); }
	}

	public static void createEvergreenProTodo(QuestEventData eventData)
	{
		StarEvergreenManager evgManager = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
        if( evgManager != null )
		{
			//eventData.eventParams should be ProLocation, then ProType
			gtSingleton<QuestDataManager>.Instance.AddQuestDataToList(
				evgManager.CreateProEVGTodo(eventData.eventParams[0], eventData.eventParams[1]), true);
        }
	}

	/// <summary>
	/// Parameters are location, platform and role, as placed by createProSelectedOption.
	/// </summary>
	public static void startEvergreenProAudition(QuestEventData eventData)
	{
        gtStaticComponent<ProjectManager>.Instance.StartProceduralProfessionalAudition(
            eventData.eventParams[0], eventData.eventParams[1], eventData.eventParams[2]);
	}

	public static void startEvergreenRecordAudition(QuestEventData eventData)
	{
        gtStaticComponent<ProjectManager>.Instance.StartProceduralProfessionalAudition(
            eventData.eventParams[0], eventData.eventParams[1], eventData.eventParams[2]);
	}

    /// <summary>
    /// The promo properties below read and write ProjectManager's save data, so promo progress is
    /// stored there, not on this component.
    /// </summary>
    private string currentTemplate
    {
        get { return gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentTemplate; }
		set { gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentTemplate = value; }
	}

	private string currentProjectType
	{
		get { return gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentProjectType; }
		set { gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentProjectType = value; }
	}

	private string currentProjectLocation
	{
		get { return gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentProjectLocation; }
		set { gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentProjectLocation = value; }
	}

	private string currentProjectName
	{
		get { return gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentProjectName; }
		set { gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentProjectName = value; }
	}

	private string currentRole
	{
		get { return gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentRole; }
		set { gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentRole = value; }
	}

	/// <summary>
	/// Assigning to this property appends the given items to the stored list rather than replacing
	/// it.
	/// </summary>
	private List<EvergreenNPC> evergreenNPCs
	{
		get { return gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.evergreenNPCs; }
		set { gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.evergreenNPCs.AddRange(value); }
	}

	/// <summary>
	/// Template position of the next project to set up; -1 once the template is exhausted.
	/// </summary>
	private int currentProjectIndex
	{
		get { return gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentProjectIndex; }
		set { gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentProjectIndex = value; }
	}

	private int currentTypeIndex
	{
		get { return gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentTypeIndex; }
		set { gtStaticComponent<ProjectManager>.Instance.m_saveData.saveData.evergreenPromo.currentTypeIndex = value; }
	}

	/// <summary>
	/// Picks a random template, starts at its first project, and sets that project up at once.
	/// </summary>
	public void StartProceduralPromo()
	{
		string template = gtVariableTable.ListManager.GetRandomItem(gtHelpers.Hash("procedural_promo_templates:templates"));
		currentTemplate = template;
		currentProjectIndex = 0;
		AdvanceProceduralPromo();
	}

	/// <summary>
	/// Sets up the project at the current template position and then increments the index, so
	/// afterwards the index points one past it. SetupPromoProject and
	/// RecreateProceduralPromoStrings therefore read index - 1. Past the template's end it raises
	/// the finish flag and stores -1.
	/// </summary>
	public void AdvanceProceduralPromo()
	{
		evergreenNPCs.Clear();

		if(currentProjectIndex >= gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("procedural_promo_template_" + currentTemplate + ":projects")))
		{
			gtVariableTable.SetValue(gtHelpers.Hash("procedural_promo_finish"), 1);
			currentProjectIndex = -1;
			return;
		}

		SList projectTypes = gtVariableTable.ListManager.GetList(gtHelpers.Hash("procedural_promo_template_" + currentTemplate + ":projects"));
		SList projectRoles = gtVariableTable.ListManager.GetList(gtHelpers.Hash("procedural_promo_template_" + currentTemplate + ":roles"));

		currentProjectType = projectTypes[currentProjectIndex];

		currentRole = projectRoles[currentProjectIndex];

		// Re-rolls a location entry until its level requirement is at or below the player's level.
		// For example, requirements 1, 5 and 12 at level 6 reject any roll of 2.
		do{
			currentTypeIndex = UnityEngine.Random.Range(0, gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":locations")));
		} while(int.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":level_req"), currentTypeIndex)) > StarPlayerInfo.Instance.m_CurLevel);

		currentProjectLocation = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":locations"), currentTypeIndex);
		// currentProjectName is read from the same locations list and index as
		// currentProjectLocation.
		currentProjectName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":locations"), currentTypeIndex);

		string projectTypeName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":project_type_name"), currentTypeIndex);
		string projectName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":project_name"), currentTypeIndex);
		string locationName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":location_name"), currentTypeIndex);
		string locationPath = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":location_path"), currentTypeIndex);

		gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_project_type"), projectTypeName);
		gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_project_name"), projectName);
		gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_location"), locationName);
		gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_location_path"), locationPath);

		// The anchor list is indexed by template position, while the location data uses
		// currentTypeIndex. Anchors are separated by ';'.
		string npcAnchor = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":npc_anchors"), currentProjectIndex);
		string[] anchors = npcAnchor.Split(';');

		if(anchors.Length == 0)
			Log.Error("Not Enough NPC Anchors");

		for(int i = 0; i < anchors.Length; i++)
		{
			// Each anchor names a "<anchor>_bucket" list. Its first item holds ';'-separated NPC
			// names, and one is picked at random. Empty entries, as in "a;;b", leave that anchor
			// without an NPC, and the numbered name strings keep the anchor's index i.
			string npcBucket = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":" + anchors[i] + "_bucket"), 0);
			string[] bucket = npcBucket.Split(';');
			string npc = bucket[UnityEngine.Random.Range(0, bucket.Length)];

			if(string.IsNullOrEmpty(npc))
				continue;

			EvergreenNPC NPC = new EvergreenNPC();
			NPC.npc = npc;
			NPC.anchor = anchors[i];
			evergreenNPCs.Add(NPC);

			StarNPCPrefabManager.NPCPrefab prefab = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab(npc);

			if(prefab == null)
				Log.Error("No Prefab Found");

			gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_npc_name_" + i), prefab.name);
		}

		// Raises a start flag specific to this project type.
		gtVariableTable.SetValue(gtHelpers.Hash("procedural_promo_" + currentProjectType + "_start"), 1);

		// The shared project definition is patched in place with this step's name, description,
		// scene and role, and marked modified.
		SProjectDef def = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash("procedural_promo_" + currentProjectType));

		if(def == null)
			Log.Error("No Def Found");

		def.genre = "pro";
		def.name = "procedural_promo_" + currentProjectType;
		def.nameDesc = projectName;
		def.auditionStage.scenes[0].name =  currentProjectLocation;
		def.auditionStage.scenes[0].hashName = gtHelpers.Hash(currentProjectLocation);
		def.workingStage.scenes[0].name =  currentProjectLocation;
		def.workingStage.scenes[0].hashName = gtHelpers.Hash(currentProjectLocation);
		def.isModified = true;
        def.roleName = gtHelpers.Hash(currentRole);

		currentProjectIndex++;
	}

	/// <summary>
	/// Rebuilds the promo strings from the stored type and location index, so the location matches
	/// the last setup. The NPC picks are drawn again at random, so they can differ from the earlier
	/// ones.
	/// </summary>
	public void RecreateProceduralPromoStrings()
	{
		currentProjectLocation = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":locations"), currentTypeIndex);
		currentProjectName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":locations"), currentTypeIndex);

		string projectTypeName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":project_type_name"), currentTypeIndex);
		string projectName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":project_name"), currentTypeIndex);
		string locationName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":location_name"), currentTypeIndex);
		string locationPath = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":location_path"), currentTypeIndex);

		gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_project_type"), projectTypeName);
		gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_project_name"), projectName);
		gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_location"), locationName);
		gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_location_path"), locationPath);

		// Index - 1 is the template position that AdvanceProceduralPromo set up last.
		string npcAnchor = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":npc_anchors"), currentProjectIndex -1);
		evergreenNPCs.Clear();
		string[] anchors = npcAnchor.Split(';');

		if(anchors.Length == 0)
			Log.Error("Not Enough NPC Anchors");

		for(int i = 0; i < anchors.Length; i++)
		{
			string npcBucket = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":" + anchors[i] + "_bucket"), 0);
			string[] bucket = npcBucket.Split(';');
			string npc = bucket[UnityEngine.Random.Range(0, bucket.Length)];

			if(string.IsNullOrEmpty(npc))
				continue;

			EvergreenNPC NPC = new EvergreenNPC();
			NPC.npc = npc;
			NPC.anchor = anchors[i];
			evergreenNPCs.Add(NPC);

			StarNPCPrefabManager.NPCPrefab prefab = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab(npc);

			if(prefab == null)
				Log.Error("No Prefab Found");

			gtVariableTable.SetString(gtHelpers.Hash("procedural_promo_npc_name_" + i), prefab.name);
		}
	}

	/// <summary>
	/// Call after AdvanceProceduralPromo. It reads the weight for position index - 1, adds the
	/// promo to the current song, then instantiates the patched definition, places its NPCs and
	/// begins the project. A failed weight parse gives a weight of 0.
	/// </summary>
	public void SetupPromoProject()
	{
		StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();

		StarPlayerInfo.PromoProject promo = new StarPlayerInfo.PromoProject();
		promo.setProjectName("procedural_promo_" + currentProjectType);

		if(!float.TryParse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_template_" + currentTemplate + ":weights"), currentProjectIndex - 1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out promo.m_Weight)) { }

		song.AddPromo(promo);

		SProjectDef def = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash("procedural_promo_" + currentProjectType));
		ProjectInstance project = gtStaticComponent<ProjectManager>.Instance.CreateProjectInstance(def, null, 0);
        project.isProcedural = true;

		SetupPromoNPCs(project);

		gtStaticComponent<ProjectManager>.Instance.BeginProject(project);
	}

	/// <summary>
	/// Rebuilds the definition's NPC lists from scratch. An optional gatekeeper is placed on the
	/// audition stage at "char_project_host". Each stored NPC is placed on the working stage at its
	/// anchor. Each placement refers to its NPC by pNpcs.Count - 1, so with a gatekeeper present
	/// the stored NPCs start at index 1.
	/// </summary>
	public void SetupPromoNPCs(ProjectInstance project)
	{
		project.projectDef.pNpcs = new List<SProjectNpc>();
		project.projectDef.auditionStage.pPlacedNpcs = new List<SProjectPlacedNpc>();
		project.projectDef.workingStage.pPlacedNpcs = new List<SProjectPlacedNpc>();
		project.projectDef.isModified = true;

		//Gatekeeper
		string npcBucket = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("procedural_promo_type_" + currentProjectType + ":gatekeeper_buckets"), currentTypeIndex);
		if (npcBucket != string.Empty) {
			string[] bucket = npcBucket.Split (';');
			string npc = bucket [UnityEngine.Random.Range (0, bucket.Length)];
		
			project.projectDef.pNpcs.Add (new SProjectNpc (gtHelpers.Hash ("gatekeeper_npc"), npc));
			project.projectDef.numNpcs = project.projectDef.pNpcs.Count;
		
			SProjectPlacedNpc placeNpc = new SProjectPlacedNpc ("char_project_host", gtHelpers.Hash (currentProjectLocation), project.projectDef.pNpcs.Count - 1, false);
			project.projectDef.auditionStage.pPlacedNpcs.Add (placeNpc);
			project.projectDef.auditionStage.numPlacedNpcs = project.projectDef.auditionStage.pPlacedNpcs.Count;
		}

		//NPCs
		if(evergreenNPCs.Count == 0)
			Log.Error("No NPC Data");

		for(int i = 0; i < evergreenNPCs.Count; i++)
		{
			project.projectDef.pNpcs.Add(new SProjectNpc(gtHelpers.Hash("placed_npc_" + i), evergreenNPCs[i].npc));
			project.projectDef.numNpcs = project.projectDef.pNpcs.Count;

			SProjectPlacedNpc placeNpc = new SProjectPlacedNpc(evergreenNPCs[i].anchor, gtHelpers.Hash(currentProjectLocation), project.projectDef.pNpcs.Count - 1, false);
			project.projectDef.workingStage.pPlacedNpcs.Add(placeNpc);
			project.projectDef.workingStage.numPlacedNpcs = project.projectDef.workingStage.pPlacedNpcs.Count;
		}
	}
}
