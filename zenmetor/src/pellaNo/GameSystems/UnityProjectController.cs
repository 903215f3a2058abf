using UnityEngine;
using pellaNo.Manager;
using pellaNo.Collections;
using PlayerSave;

namespace pellaNo.GameSystems
{
	[System.Serializable]
	public class SImportProjectReward
	{
		public string name;
		[Tooltip("The min reward earned, this is handled by the project controller.")]
		public float minReward;
		[Tooltip("The max reward earned, this is handled by the project controller.")]
		public float maxReward;
	}

	[System.Serializable]
	public class SImportProjectRewardScale
	{
		public string name;
		[Tooltip("The reward bonus, this is handled by the project controller.")]
		public float scale;
	}

    [System.Serializable]
    public class SImportProjectRole
    {
        public string name;
        public int level;
		public int minFame;
		public int maxFame;
		[Tooltip("The duration of projects in seconds.")]
		public int time;
		[Tooltip("The performance required to complete the project.")]
		public int targetPerformance;
		[Tooltip("The min fame earned, this is handled by the project controller.")]
        public float fameRewardMin;
		[Tooltip("The max fame earned, this is handled by the project controller.")]
        public float fameRewardMax;
		[Tooltip("The rewards that are given to the player when completeing the project.")]
        public SImportProjectReward[] projectRewards;
    }

    [System.Serializable]
    public class SImportProjectPrefix
    {
        public string id;
		[Tooltip("The project platform.")]
        public EPlatform platform;
        public string name;
		[Tooltip("The value to lock this project prefix.")]
		public string unlockVar;
        public int level;
		public int fameMin;
		public int fameMax;
		[Tooltip("The fame bonus, this is handled by the project controller.")]
        public float fameRewardScale;
		[Tooltip("The reward bonus given to the select reward.")]
		public SImportProjectRewardScale[] rewardScales;
    }

	/// <summary>
    /// The Project Controller defines callbacks that are called when various project facilities need direction for implementing
    /// gameplay.  This class acts as the interface between the core project code and the project scripts.
    /// 
    /// Here's a list of the callbacks:
    /// 
    /// SelectRandomRole				-- define the factors that go into selecting a role for a given project
    /// SelectRandomPrefix				-- define the factors that go into selecting a prefix for a given project
    /// CanPresentProjectRewards		-- determine when templates are ready to present project results
	/// LoadProjectLocation				-- load the scene specified in the project def file
	/// SetSceneVariablesForProject		-- the given project has specific scene variables, configure them here for gameplay
	/// ShowStarnewItem					-- if the scene had Starnew scene variables, now set the starnew item and display the atm
	/// ProjectCompleted				-- do any template specific actions (i.e. celebrate the clothing project)
	/// ShowStarnewWaitForOpening		-- display an alert when there isn't a new project for the atm
	/// PresentProjectRewards			-- present the aggregate and bonus results for a project
	/// EmotionateRoom					-- emote in the room
    /// </summary>
	public abstract class ProjectController : MonoBehaviour
	{
		private pellaNo.Manager.ProjectManager		m_projectManager;
		public pellaNo.Manager.ProjectManager ProjectManager {
			get { return m_projectManager; }
			set { m_projectManager = value; }
		}
		
		public abstract void StartController();

		#region pellaNo.Callbacks

		// The C++ Core Communicates with the project scripts using these callbacks.
		public abstract void ProjectInstanceCreated(ProjectInstance newProjectInstance);

		public abstract void ProjectStarted(ProjectInstance newProjectInstance);

		public abstract void ProjectCompleted(ProjectInstance newProjectInstance, EProjectType project, SProjectStage stage);

		public abstract void PresentProjectRewards(ProjectInstance projectInstance);

		public abstract void PresentAuditionBonusPoints(ProjectInstance projectInstance, SProjectStage stage);

		public abstract void EmotionateRoom(ProjectInstance projectInstance, int emotion, bool includePc);
		
		public abstract bool ProjectShouldBeLoaded(int projectDefName);

		public abstract bool ShouldProjectSetPrefix(ProjectInstance projectInstance, SProjectPrefix prefix);

		//=======================================================================
		// The pre scene change callback is sent to the project controller when a
		// scene change is getting started.
		//=======================================================================
		public abstract void OnPreSceneChange(string sceneName);

		public abstract bool HandleAuditionThreshold(SAuditionThreshold auditionThreshold, SProjectDef projectDef, ref int minProficiency, ref int maxProficiency);
		public abstract bool HandleUnknownStage(ProjectInstance projectInstance, int stageID);
        public abstract bool SelectRandomRole(SProjectRole role, int minTime, float fameModifier);
        public abstract bool SelectRandomPrefix(SProjectPrefix prefix, float fameModifier);
		public abstract bool CanPresentProjectRewards(ProjectInstance projectInstance);
		public abstract void HandleTutorialProjectsCreation(ProjectInstance projectInstance);
		public abstract void LoadProjectLocation(ProjectInstance projectInstance, SProjectStageScene loc);
		public abstract void SetSceneVariablesForProject(ProjectInstance projectInstance);
		public abstract void ShowStarnewItem(ProjectInstance projectInstance, SProjectStage stage);
		public abstract void CalculateTotalPoints(ProjectInstance activeProject);
		public abstract void HandlePlacedNpcs(ProjectInstance activeProject, SProjectStage stage);
		public abstract void SetupFakeTweet(ProjectInstance projectInstance);
		public abstract void HandleProjectVariable(ProjectInstance projectInstance, int varName, string varValue);
		public abstract void CompletedProjectSerializedIn(ProjectInstance projectInstance);
		public abstract void ShowStarnewWaitForOpening(ProjectInstance projectInstance);
		#endregion
	}
	
}
