/*
 * Loads quest and chat definitions from JSON text assets into the QuestDataManager and
 * ChatDataManager singletons, and asks the quest manager each frame to check expiries and time
 * goals. On awake it creates both managers and then imports every file from the asset bundle's
 * "quests" group, or from the Resources folder named by JSONFolder if the bundle gives nothing.
 * OverrideQuestData parses a single file body the same way. The "quests" array of each file
 * becomes QuestData objects built by the chain of Parse methods. An optional "chat" object becomes
 * one ChatTreeData named after the file, whose nested nodes then inherit the head node's settings
 * through SetChatNodeInfo.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;

using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using SimpleJSON;

public class QuestImporter : gtStaticComponent<QuestImporter>
{
	//====================================================================================================
	// PUBLIC
	//----------------------------------------
	/// <summary>
	/// The location to search for JSON content - relative to Resources folder.
	/// </summary>
	public string JSONFolder = "GameContent/Quests/";

	//----------------------------------------
	// public functions
	//----------------------------------------
	public override void DestroyComponent()
	{
		// Tears down the two managers created in OnAwake before the base component is destroyed.
		gtSingleton<QuestDataManager>.Destroy();
		gtSingleton<ChatDataManager>.Destroy();
		base.DestroyComponent();
	}

	public void OverrideQuestData( string questFileName, string questFileBody )
	{
		// A null or empty body returns at once, leaving both managers unchanged.
		if ( string.IsNullOrEmpty( questFileBody ) )
		{
			return;
		}

		JSONClass jsonRootObj = JSON.Parse( questFileBody ).AsObject;
		foreach ( JSONNode questNode in jsonRootObj["quests"].AsArray )
		{
			QuestData questData = ParseQuestData( questNode.AsObject );
			// The file name is stored on each quest after parsing, because ParseQuestData only
			// sees the quest object. This call passes true to the add methods, where the startup
			// import passes false.
			questData.fileName = questFileName;
			gtSingleton<QuestDataManager>.Instance.AddQuestDataToList( questData, true );
		}

		if ( jsonRootObj.ContainsKey( "chat" ) )
		{
			string tempString = questFileName;
			ChatTreeData chatData = ParseChatData( tempString, jsonRootObj["chat"].AsObject );
			// The chat tree is given the head node's settings before it is registered, because
			// ParseChatData fills in only the top-level nodes and leaves nested ones without them.
			SetChatNodeInfo( chatData );
			gtSingleton<ChatDataManager>.Instance.AddChatTreeToList( chatData, true );
		}
	}

	//----------------------------------------
	// protected functions
	//----------------------------------------
	protected override void OnAwake()
	{
		base.OnAwake();
		// Both managers are created before ImportQuestData runs, because the import adds to their
		// Instance lists.
		gtSingleton<QuestDataManager>.Create();
		gtSingleton<ChatDataManager>.Create();
		ImportQuestData();
	}

	public void ImportData()
	{
		ImportQuestData();
	}

	protected override void OnUpdate()
	{
		base.OnUpdate();
		// The checks run only while the quest manager exists and the loaded level is not
		// "loadscene".
		if ( gtSingleton<QuestDataManager>.Exists() &&
			Application.loadedLevelName != "loadscene" )
		{
			gtSingleton<QuestDataManager>.Instance.CheckQuestExpiries();
			gtSingleton<QuestDataManager>.Instance.CheckTimeGoals();
		}
	}

	//====================================================================================================
	// PRIVATE
	//----------------------------------------
	// private functions
	//----------------------------------------
	private void ImportQuestData()
	{
		// Don't do anything if the folder is not set.
		if ( string.IsNullOrEmpty( JSONFolder ) )
		{
			return;
		}

		// Try to load the files from the bundle first. Only load them from the resources if nothing was found in the bundle(likely running from the editor).
		TextAsset[] JSONFiles = null;
		// The bundle is only queried when both the game manager and the bundle manager exist;
		// otherwise JSONFiles stays null and the Resources folder is used.
		if ( gtGameManager.instance != null && StarAssetBundleManager.Instance != null )
		{
			JSONFiles = StarAssetBundleManager.Instance.LoadAllAssetsOfType<TextAsset>( "quests" );
		}

		// Only a null result falls back to Resources; an empty array from the bundle is kept and
		// simply imports nothing.
		if ( JSONFiles == null )
		{
			gtFileManager.LoadAllTextFilesFromResource( JSONFolder, out JSONFiles );
		}

		// Didn't find anything. Bail.
		if ( JSONFiles == null )
		{
			// Reached only when neither source returned an array.
			gtLogger.LogError( "game", "QuestImporter failed to load JSON files from the given directory: \"{0}\"", JSONFolder );
			return;
		}

		// Import all the quest data in the files we found.
		for ( int i = 0; i < JSONFiles.Length; ++i )
		{
			TextAsset JSONFile = JSONFiles[i];
			JSONClass jsonRootObj = JSON.Parse( JSONFile.text ).AsObject;
			foreach ( JSONNode questNode in jsonRootObj["quests"].AsArray )
			{
				QuestData questData = ParseQuestData( questNode.AsObject );
				// The text asset's name becomes each quest's fileName and, below, the chat tree's
				// name.
				questData.fileName = JSONFile.name;
				gtSingleton<QuestDataManager>.Instance.AddQuestDataToList( questData, false );
			}

			if ( jsonRootObj.ContainsKey( "chat" ) )
			{
				string tempString = JSONFile.name;
				ChatTreeData chatData = ParseChatData( tempString, jsonRootObj["chat"].AsObject );
				SetChatNodeInfo( chatData );
				gtSingleton<ChatDataManager>.Instance.AddChatTreeToList( chatData, false );
			}
		}
	}

	// Loop through nodes and set the node info to match with the head.
	private void SetChatNodeInfo( ChatTreeData chatData )
	{
		// Works on a copy of the top-level node list, so nested nodes appended during the walk are
		// not added to chatData.nodes. The copy grows as options with a targetNode are found, and
		// the loop bound reads Count on each pass, so the walk reaches every nested node breadth
		// first.
		List<ChatNodeData> allNodes = new List<ChatNodeData>( chatData.nodes );
		if ( allNodes.Count == 0 )
		{
			return;
		}

		// The first top-level node is the source of the settings copied to every node, including
		// itself and all nested ones; priority and the facing overrides are not copied here.
		ChatNodeData headNode = allNodes[0];
		for ( int i = 0; i < allNodes.Count; ++i )
		{
			ChatNodeData node = allNodes[i];

			node.locationName = headNode.locationName;
			node.projectNameHash = headNode.projectNameHash;
			node.entityName = headNode.entityName;
			node.anchorName = headNode.anchorName;
			node.style = headNode.style;
			node.isCall = headNode.isCall;
			node.autoOpen = headNode.autoOpen;
			node.startSoundId = headNode.startSoundId;
			// This assigns the head node's list reference, so every node ends up sharing one
			// requirements list instance.
			node.requirements = headNode.requirements;

			foreach ( ChatOptionData option in node.options )
			{
				// targetNodeIndex is the index, within this flattened list, of the node that owns
				// the option. With two top-level nodes where node 0 has one option leading to a
				// nested node, that nested node is appended at index 2, and its own options get 2.
				option.targetNodeIndex = i;
				if ( option.targetNode != null )
				{
					allNodes.Add( option.targetNode );
				}
			}
		}
	}

	//---------------------------------
	// Parsing
	//---------------------------------
	private QuestData ParseQuestData( JSONClass data )
	{
		QuestData questData = new QuestData();
		string name = data["name"].Value;
		// questName is the name with its localization tag removed, while localizedName is looked
		// up from the raw name.
		questData.questName = gtLocalizationManager.RemoveTagFromString( name );
		questData.localizedName = gtLocalizationManager.Instance.GetLocalizedString( name );
		questData.failTime = data["fail_time"].AsInt;
		questData.absoluteTime = data["absolute_time"].AsBool;
		questData.hideTimer = data["hide_timer"].AsBool;

		questData.successOutcome = ParseOutcome( data["success"].AsObject );
		questData.failOutcome = ParseOutcome( data["fail"].AsObject );
		questData.priority = data["todo_priority"].AsInt;

		questData.questGoals = new List<QuestGoalData>();
		foreach ( JSONNode go in data["goals"].AsArray )
		{
			questData.questGoals.Add( ParseQuestGoals( go.AsObject ) );
		}
		return questData;
	}

	/// <summary>
	/// Reads a reveal index written as a leading delimited number: "|2|Collect wood" splits into
	/// "2" and "Collect wood" and yields 2. A name that does not start with the delimiter, or whose
	/// first token is not an integer, yields -1.
	/// </summary>
	private int ParseRevealIndex( string goalName, char[] delimiter )
	{
		if ( goalName[0] != delimiter[0] )
		{
			return -1;
		}

		string[] stringTokens = goalName.Split( delimiter, StringSplitOptions.RemoveEmptyEntries );
		if ( stringTokens.Length < 2 )
		{

		}
		else if ( stringTokens.Length > 2 )
		{

		}

		int goalRevealIndex = -1;
		if ( !int.TryParse( stringTokens[0], out goalRevealIndex ) )
		{
			goalRevealIndex = -1;
		}
		return goalRevealIndex;
	}

	/// <summary>
	/// Returns the text after the index only when the split gives exactly two non-empty tokens.
	/// "|2|Collect wood" becomes "Collect wood", while "|2|a|b" is returned unchanged.
	/// </summary>
	private string RemoveRevealIndex( string goalName, char[] delimiter )
	{
		string[] stringTokens = goalName.Split( delimiter, StringSplitOptions.RemoveEmptyEntries );
		if ( stringTokens.Length < 2 || stringTokens.Length > 2 )
		{
			return goalName;
		}
		return stringTokens[1];
	}

	private QuestGoalData ParseQuestGoals( JSONClass data )
	{
		QuestGoalData goalData = new QuestGoalData();
		string name = data["name"].Value;
		goalData.goalName = gtLocalizationManager.RemoveTagFromString( name );
		char[] delimiter = new char[1] { '|' };
		// The index is parsed from the tag-stripped name, and both names are trimmed only when an
		// index was found. The localized string is split on its own, so it keeps its full text
		// unless it too splits into exactly two tokens.
		goalData.goalRevealIndex = ParseRevealIndex( goalData.goalName, delimiter );

		goalData.localizedName = gtLocalizationManager.Instance.GetLocalizedString( name );
		if ( goalData.goalRevealIndex >= 0 )
		{
			goalData.goalName = RemoveRevealIndex( goalData.goalName, delimiter );
			goalData.localizedName = RemoveRevealIndex( goalData.localizedName, delimiter );
		}
		goalData.goalTypeName = data["type"].Value;
		goalData.goalShortHand = data["quest_short"].Value;
		goalData.goalCompletionRequirement = data["completion_req"].AsInt;
		goalData.goalHashValue1 = data["value1"].Value;
		goalData.goalHashValue2 = data["value2"].Value;
		goalData.goalValueRangeMin = data["value_range_min"].AsInt;
		goalData.goalValueRangeMax = data["value_range_max"].AsInt;
		goalData.goalCompletionOutcome = ParseOutcome( data["completion"].AsObject );

		return goalData;
	}

	private ChatTreeData ParseChatData( string treeName, JSONClass data )
	{
		ChatTreeData chatData = new ChatTreeData();
		chatData.name = treeName;

		// Tree-level settings are read once here and then stamped onto every top-level node below.
		int priority = data["priority"].AsInt;
		string locationName = data["location"].Value;
		string projectName = data["project"].Value;
		string entityName = data["entity"].Value;
		string anchorName = data["anchor"].Value;
		string style = data["style"].Value;
		bool isCall = data["call"].AsBool;
		bool autoOpen = data["auto_open"].AsBool;
		string startSoundId = data["start_sound"].Value;
		int npc_facing = data["npc_facing"].AsInt;
		int chat_facing = data["chat_facing"].AsInt;

		List<ChatRequirementItem> requirements = new List<ChatRequirementItem>();
		// Each key of the var_reqs object becomes a requirement name with its min and max; this
		// single list is assigned to every top-level node of the tree.
		foreach ( var req in data["var_reqs"].AsObject )
		{
			JSONClass reqData = req.Value.AsObject;
			ChatRequirementItem requirement = new ChatRequirementItem();
			requirement.requirementName = req.Key;
			requirement.minValue = reqData["min"].AsInt;
			requirement.maxValue = reqData["max"].AsInt;
			requirements.Add( requirement );
		}

		chatData.nodes = new List<ChatNodeData>();
		foreach ( JSONNode node in data["chat_tree"].AsArray )
		{
			ChatNodeData nodeData = ParseChatNode( treeName, node.AsObject );

			nodeData.priority = priority;
			nodeData.locationName = locationName;
			// An empty project name gives projectNameHash 0 instead of a hash.
			if ( projectName != string.Empty )
			{
				nodeData.projectNameHash = gtHelpers.Hash( projectName );
			}
			else
			{
				nodeData.projectNameHash = 0;
			}
			nodeData.entityName = entityName;
			// The facing overrides and priority are set only on top-level nodes; nested nodes do
			// not receive them.
			nodeData.npc_facingOverride = npc_facing;
			nodeData.chat_facingOverride = chat_facing;
			nodeData.anchorName = anchorName;
			nodeData.style = style;
			nodeData.isCall = isCall;
			nodeData.autoOpen = autoOpen;
			nodeData.startSoundId = startSoundId;
			nodeData.requirements = requirements;


			chatData.nodes.Add( nodeData );

		}

		return chatData;
	}

	private ChatNodeData ParseChatNode( string treeName, JSONClass data )
	{
		ChatNodeData nodeData = new ChatNodeData();
		nodeData.chatTreeName = treeName;
		nodeData.text = new List<string>();
		nodeData.options = new List<ChatOptionData>();
		nodeData.referenceId = data["goto_reference"].AsInt;

		foreach ( JSONNode page in data["pages"].AsArray )
		{
			// Each page string is localized at load time, so the node stores display text rather
			// than keys.
			nodeData.text.Add( gtLocalizationManager.Instance.GetLocalizedString( page.Value ) );
		}

		foreach ( JSONNode option in data["options"].AsArray )
		{
			nodeData.options.Add( ParseChatOption( nodeData, option.AsObject ) );
		}

		return nodeData;
	}

	private ChatOptionData ParseChatOption( ChatNodeData ownerNode, JSONClass data )
	{
		ChatOptionData optionData = new ChatOptionData();
		optionData.text = gtLocalizationManager.Instance.GetLocalizedString( data["text"].Value );
		// The option's outcome is read from the option object itself, so its rewards, var_changes
		// and events sit beside text and costs.
		optionData.onSelectOutcome = ParseOutcome( data );
		optionData.costs = new List<ChatCostItem>();
		optionData.ownerNode = ownerNode;

		foreach ( JSONNode cost in data["costs"].AsArray )
		{
			optionData.costs.Add( ParseCost( cost.AsObject ) );
		}

		if ( data.ContainsKey( "next_chat" ) )
		{
			// A next_chat object is parsed recursively into a node of the same tree. That node is
			// reached only through targetNode, not through chatData.nodes, until SetChatNodeInfo
			// walks it.
			optionData.targetNode = ParseChatNode( ownerNode.chatTreeName, data["next_chat"].AsObject );
		}
		return optionData;
	}

	private ChatCostItem ParseCost( JSONClass data )
	{
		ChatCostItem costItem = new ChatCostItem();
		costItem.costName = data["name"].Value;
		costItem.costValue = data["amount"].AsInt;
		return costItem;
	}

	// For rewards, var changes and events
	private QuestOutcome ParseOutcome( JSONClass data )
	{
		QuestOutcome outcome = new QuestOutcome();
		outcome.outcomeRewards = new List<QuestRewardData>();
		outcome.outcomeVarChanges = new List<QuestVarChangeData>();
		outcome.outcomeEvents = new List<QuestEventData>();

		foreach ( JSONNode reward in data["rewards"].AsArray )
		{
			outcome.outcomeRewards.Add( ParseReward( reward.AsObject ) );
		}

		foreach ( JSONNode varChange in data["var_changes"].AsArray )
		{
			outcome.outcomeVarChanges.Add( ParseVarChange( varChange.AsObject ) );
		}

		foreach ( JSONNode evt in data["events"].AsArray )
		{
			outcome.outcomeEvents.Add( ParseEvent( evt.AsObject ) );
		}

		return outcome;
	}

	private QuestRewardData ParseReward( JSONClass data )
	{
		QuestRewardData rewardData = new QuestRewardData();
		rewardData.rewardId = data["name"].Value;
		rewardData.rewardAmount = data["amount"].AsInt;

		return rewardData;
	}

	private QuestVarChangeData ParseVarChange( JSONClass data )
	{
		QuestVarChangeData varChangeData = new QuestVarChangeData();
		varChangeData.variableName = data["name"].Value;
		// Only the first key found, in the order set, change, setifgreater, is used; if none is
		// present, changeType and variableValue keep their defaults.
		if ( data.ContainsKey( "set" ) )
		{
			varChangeData.changeType = VarChangeType.Set;
			varChangeData.variableValue = data["set"].AsInt;
		}
		else if ( data.ContainsKey( "change" ) )
		{
			varChangeData.changeType = VarChangeType.Change;
			varChangeData.variableValue = data["change"].AsInt;
		}
		else if ( data.ContainsKey( "setifgreater" ) )
		{
			varChangeData.changeType = VarChangeType.SetIfGreater;
			varChangeData.variableValue = data["setifgreater"].AsInt;
		}
		return varChangeData;
	}

	private QuestEventData ParseEvent( JSONClass data )
	{
		QuestEventData eventData = new QuestEventData();
		eventData.eventType = data["name"].Value;
		eventData.eventParams = new List<string>();
		foreach ( JSONNode param in data["params"].AsArray )
		{
			// Event parameters are kept as raw strings, with no localization or type conversion.
			eventData.eventParams.Add( param.Value );
		}

		return eventData;
	}
}
