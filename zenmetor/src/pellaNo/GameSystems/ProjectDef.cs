/*
 * Describes the project definition data. SProjectDefFileHeader fills itself from a gtBuffer,
 * reading every field in one fixed sequence. The other classes are plain containers for a
 * definition's variables, NPCs, stages, scenes, task groups, audition thresholds, helpers, roles
 * and prefixes. SProjectDef gathers these parts and keeps count fields such as numNpcs and
 * numTaskGroups beside the collections they describe. No class here checks its values against one
 * another; they only hold what is assigned or read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace pellaNo.GameSystems
{
	//===================================================================================
	// Artist Visible 
	// ***MUST MATCH C++ for serialization***
	//===================================================================================
	public class SProjectDefFileHeader
	{
		#region memberVariables
		public int nameLoc;				// index into the main project string table for this project's name
		public int nameDescLoc;			// index into the main project string table for this project's name's description
		public int genreLoc;			// index into the main project string table for this project's genre
		public string auditionMusic;	// name of the music to play during auditions
		public string workingMusic;		// name of the music to play during working stages
		public EProjectType projectType;	// the type of project
		public bool isRandomlyAssigned;	
		public bool noFailAudition;
		public bool awardBait;			// in the news, did the project award bait?

		public int numVars;				// number of variables in this project
		public int numNpcs;				// number of npcs in this project
		public int numAuditionPlacedNpcs;
		public int numWorkingPlacedNpcs;

		public int minProjectDuration;
		public int maxProjectDuration;
		public int projectDurationTimeType;
		
		public int minProjectOpening;
		public int maxProjectOpening;
		public int projectOpeningTimeType;

		public int auditionScene;			// which scene to load into the auditions
		public int auditionOnLoadCmdListLoc;
		public int auditionOnCompleteCmdListLoc;
		public int auditionChatNpcIndex;
		public int auditionChatCmdListLoc;
		public int auditionChatTextLoc;
		

		/// <summary>
		/// Always sized to ProjectManager.kMaxWorkingScenes by the constructor, whatever
		/// numWorkingScenes later says, so entries past that count still hold whatever was read for
		/// them.
		/// </summary>
		public int[] workingScenes;
		public int numWorkingScenes;
		public int workingOnLoadCmdListLoc;
		public int workingOnCompleteCmdListLoc;
		
		public int numTaskGroups;
		public int numWorkingHelpers;

		public int numPrefixes;
		/// <summary>
		/// Sized to ProjectManager.kProjectManager_MaxPrefixes regardless of numPrefixes; every
		/// slot is filled from the buffer.
		/// </summary>
		public int[] prefixNames;

		public int roleName;
		#endregion
		
		
		
		/// <summary>
		/// Both arrays are allocated before ProcessData runs because ProcessData writes them by
		/// index; with the arrays still null the first indexed store would throw
		/// NullReferenceException.
		/// </summary>
		public SProjectDefFileHeader(gtBuffer buffer)
		{
			workingScenes = new int[pellaNo.Manager.ProjectManager.kMaxWorkingScenes];
			prefixNames = new int[pellaNo.Manager.ProjectManager.kProjectManager_MaxPrefixes];
			ProcessData(buffer);
		}
		
		/// <summary>
		/// The reads take no offsets, so their order alone decides which value lands in which
		/// field. Swapping, adding or dropping one read shifts every later field and misreads the
		/// rest of the header.
		/// </summary>
		private void ProcessData(gtBuffer buffer)
		{
			nameLoc = buffer.ReadInt32();
			nameDescLoc = buffer.ReadInt32();
			genreLoc = buffer.ReadInt32();
			auditionMusic = buffer.ReadString(128);
			workingMusic = buffer.ReadString(128);
			// The raw integer is cast without a range check, so an unknown number becomes an
			// EProjectType value with no named member rather than raising an exception.
			projectType = (EProjectType)buffer.ReadInt32();
			// The three flags are read with ReadBlBool, not with ReadInt32 like the surrounding
			// fields, and must stay in this position in the sequence.
			isRandomlyAssigned = buffer.ReadBlBool();
			noFailAudition = buffer.ReadBlBool();
			awardBait = buffer.ReadBlBool();
			
			numVars = buffer.ReadInt32();
			numNpcs = buffer.ReadInt32();
			
			numAuditionPlacedNpcs = buffer.ReadInt32();
			numWorkingPlacedNpcs = buffer.ReadInt32();
			
			// Minimum and maximum are stored as read; nothing here checks that the minimum does
			// not exceed the maximum.
			minProjectDuration = buffer.ReadInt32();
			maxProjectDuration = buffer.ReadInt32();
			projectDurationTimeType = buffer.ReadInt32();
			
			minProjectOpening = buffer.ReadInt32();
			maxProjectOpening = buffer.ReadInt32();
			projectOpeningTimeType = buffer.ReadInt32();
			
			auditionScene = buffer.ReadInt32();
			auditionOnLoadCmdListLoc = buffer.ReadInt32();
			auditionOnCompleteCmdListLoc = buffer.ReadInt32();
			auditionChatNpcIndex = buffer.ReadInt32();
			auditionChatCmdListLoc = buffer.ReadInt32();
			auditionChatTextLoc = buffer.ReadInt32();
			
			// Reads the full kMaxWorkingScenes entries even though numWorkingScenes only comes
			// after this block. For example, with a maximum of 4 and 2 real scenes, all 4 ints are
			// still consumed, which keeps numWorkingScenes and the fields after it aligned.
			for (int i = 0; i < pellaNo.Manager.ProjectManager.kMaxWorkingScenes; i++)
			{
				workingScenes[i] = buffer.ReadInt32();
			}
			
			numWorkingScenes = buffer.ReadInt32();
			workingOnLoadCmdListLoc = buffer.ReadInt32();
			workingOnCompleteCmdListLoc = buffer.ReadInt32();
			
			numTaskGroups = buffer.ReadInt32();
			numWorkingHelpers = buffer.ReadInt32();
			
			// The count is read before the prefix block, but the loop below ignores it and reads
			// the full maximum.
			numPrefixes = buffer.ReadInt32();
			
			// Always consumes kProjectManager_MaxPrefixes ints so that roleName, the final field,
			// is read from the right place.
			for (int i = 0; i < pellaNo.Manager.ProjectManager.kProjectManager_MaxPrefixes; i++)
			{
				prefixNames[i] = buffer.ReadInt32();
			}
			
			roleName = buffer.ReadInt32();
		}
	}
	
	//===================================================================================
	// Artist Visible
	//===================================================================================
	public class SProjectVar
	{
		public int varName;
		public string val;
		
		/// <summary>
		/// Default constructor sets varName to -1 and val to an empty string rather than leaving
		/// val null.
		/// </summary>
		public SProjectVar()
		{
			varName = -1;
			val = string.Empty;
		}
		public SProjectVar(int var_name, string value)
		{
			varName = var_name;
			val = value;
		}
	}
	
	//===================================================================================
	// Artist Visible
	//===================================================================================
	public class SProjectSceneVar
	{
		public int varName;
		public int val;
	}
	
	//===================================================================================
	// Artist Visible
	//===================================================================================
	public class SProjectNpc
	{
		public int uniqueId;
		public string npcTypeName;
		
		/// <summary>
		/// Default constructor sets uniqueId to -1 and npcTypeName to an empty string rather than
		/// leaving it null.
		/// </summary>
		public SProjectNpc()
		{
			uniqueId = -1;
			npcTypeName = string.Empty;
		}
		
		public SProjectNpc(int unique_id, string npc_typename)
		{
			uniqueId = unique_id;
			npcTypeName = npc_typename;
		}
	}
	
	//===================================================================================
	// Artist Visible
	//===================================================================================
	public class SProjectStageScene
	{
		public string name;
		public int hashName;
	}
	
	
	//===================================================================================
	// Artist Visible
	//===================================================================================
	public class SProjectStage
	{
		public List<SProjectStageScene>	scenes;
		/// <summary>
		/// numScenes is a separate field; nothing in this class keeps it equal to scenes.Count.
		/// </summary>
		public int		numScenes;
		
		/// <summary>
		/// Like numScenes, this count is not tied to pPlacedNpcs.Count by any code here.
		/// </summary>
		public int		numPlacedNpcs;
		public List<SProjectPlacedNpc> pPlacedNpcs;
		
		public string	onLoadCmdList;
		public string	onCompleteCmdList;
	}
	
	
	public class AuditionChat
	{
		public int npcIndex;
		/// <summary>
		/// Field initialisers give a complete chat when nothing is assigned: body "Ready?", buttons
		/// "Start!" and "Cancel", both white, and an empty command.
		/// </summary>
		public string body = "Ready?";
		public string command = string.Empty;
		public string confirmText = "Start!";
		public Color confirmColor = Color.white;
		public string cancelText = "Cancel";
		public Color cancelColor = Color.white;
	}
	
	//===================================================================================
	// Artist Visible
	//===================================================================================
	public class SProjectTaskGroup
	{
		public int groupName;
		public EProjectGroupDisplayType displayType;
		public int displayAmt;
	}
	
	//===================================================================================
	// Artist Visible
	//===================================================================================
	[System.Serializable]
	public class SAuditionThreshold
	{
		public int level; // what star level do we start this threshold at
		
		public int minProfessional;
		public int maxProfessional;
		/// <summary>
		/// HideInInspector only hides the field in the Unity Inspector; being public in a
		/// Serializable class, it is still serialized with the rest.
		/// </summary>
		[HideInInspector]
		public bool showThreshold;
	}
		
	//===================================================================================
	// Artist Visible
	//===================================================================================
	public class SWorkingHelper
	{
		public int npcAnchorNode;
		public int taskAnchorNode;
		public int addNpcAnchorNode;
		public int sceneName;
		public string taskName;
	}
	
	//===================================================================================
	// Artist Visible
	//===================================================================================
	public class SProjectDef
	{
		public string name;
		public int nameHash;
		public string nameDesc;
		public string genre;
		public string workingMusic;
		public string auditionMusic;

		public EProjectType projectType;

		public bool consumablesEnabled;
		public bool isProcedural;
		public int numVars;
		/// <summary>
		/// Array paired with numVars; the two are set independently, so code walking pVars should
		/// not assume they agree.
		/// </summary>
		public SProjectVar[] pVars;
		public int numNpcs;
		/// <summary>
		/// Like pVars, this list has its own count field, numNpcs, that is not derived from it.
		/// </summary>
		public List<SProjectNpc> pNpcs;

		public SProjectStage auditionStage;
		public AuditionChat auditionChat;

		public SProjectStage workingStage;
		
		public int numTaskGroups;
		public List<SProjectTaskGroup> pTaskGroups;
		
		public int numPrefixes;
		public int[] prefixNames;

		public int roleName;

		public int genreId;
		public string platform;
		
		public int priority;

		public string finishEvents;
		public string finishVars;
		public bool isModified;
	}

	public class SProjectPlacedNpc
	{
		public string anchorNodeName;
		public int location;
		public int npcIndex;
		// WARNING !!!! Do not rename this !!! KeeperSerializer
		// needs this since C# inspector sets the logic in this primitive type
		// C++ can then set it in the boolean logic version.
		public bool flipped;

		/// <summary>
		/// Leaves anchorNodeName null, location and npcIndex at 0 and flipped false.
		/// </summary>
		public SProjectPlacedNpc()
		{
		}

		public SProjectPlacedNpc(string anchorName, int location_hash, int npc_index, bool flip_npc)
		{
		    anchorNodeName = anchorName;
		    location = location_hash;
			npcIndex = npc_index;
			flipped = flip_npc;
		}
	}

	public class SProjectReward
	{
		public float minReward;
		public float maxReward;
	}

	public class SProjectRewardScale
	{
		public float scale;
	}

    public class SProjectRole
    {
        public int id;
        public string name;
        public int levelReq;
		public int fameMin;
		public int fameMax;
		public int timeSeconds;
        public int targetPerformance;
        public float fameRewardMin;    // Project controller generates a random fame reward between min and max
        public float fameRewardMax;
        public float relationRewardMin;
        public float relationRewardMax;
        public int numProjectRewards;
		public pellaNo.Collections.gtHashTable<SProjectReward> projectRewards;
    }

    public class SProjectPrefix
    {
        public EPlatform platform;
        public int id;
        public string name;
        public int levelReq;
		public int fameMin;
		public int fameMax;
		public float fameRewardScale; // The fame reward bonus is a reward scale based on the current view
        public int numProjectRewardScales;
		public pellaNo.Collections.gtHashTable<SProjectRewardScale> projectRewardScales;
		public int unlockHash;
    }
}
