/*
 * Keeps the running jobs of the game, each a ProjectInstance built from a shared SProjectDef
 * template, and moves them through the stages None, Audition, Working and Rewards until they are
 * deleted. The importer supplies templates, roles, audition thresholds and prefixes. A
 * ProjectController component makes the game-specific choices, such as which role or prefix may be
 * picked, when rewards may be shown and what happens when a scene loads. OnUpdate checks stage
 * timers every frame and RewardCollected adds performance; both lead into SucceedProjectStage,
 * which moves a job to its next stage or ends it through FinishProject. Ended jobs are queued on a
 * dead list and swept out of the instance list, which lives in SSaveData so it can be saved, and
 * that list does not exist until ProjectSaveInit creates the save data.
 */
using pellaNo.GameSystems;
using pellaNo.Objects;
using PlayerSave;
using ProjectInstanceBasicData = pellaNo.GameSystems.ProjectInstanceBasicData;
using ProjectInstanceSerializeData = PlayerSave.ProjectInstanceSerializeData;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using UnityEngine;

namespace pellaNo.Manager
{
    /// <summary>
    /// Only one of these components is used; it is reached through
    /// gtStaticComponent&lt;ProjectManager&gt;.Instance, which the static quest handlers further
    /// down depend on.
    /// </summary>
    public class ProjectManager : gtStaticComponent<ProjectManager>
    {
        /// <summary>
        /// If this is left null, Create returns at once, so no templates are imported and no
        /// controller exists until ImportProjectDelay is called.
        /// </summary>
        [Tooltip("Contains all the data used to setup the project manager.")]
        public SProjectImporter projectImporter = null;

        // Save data
        public SSaveData     m_saveData;

        // Private vars.
        private ProjectController   m_projectController;
        /// <summary>
        /// Shared templates. Every instance holds a reference to one of these, so the procedural
        /// setup code that edits a def changes it for every instance and every later copy that uses
        /// it.
        /// </summary>
        public List<SProjectDef>    m_projectDefs;
        /// <summary>
        /// Filled by AddProjectRole from the importer on each start and never saved; instances keep
        /// only the role id, which is looked up here again on load.
        /// </summary>
        private List<SProjectRole>    m_projectRoles; //not stored for save
        /// <summary>
        /// Searched in list order by CreateProjectInstance, which stops at the first threshold the
        /// controller accepts.
        /// </summary>
        private List<SAuditionThreshold> m_projectAuditionThresholds; //not stored for save
        /// <summary>
        /// Filled by AddProjectPrefix; like roles, only prefix ids are saved and they are looked up
        /// here again on load.
        /// </summary>
        private List<SProjectPrefix>    m_projectPrefixes; //not stored for save
        /// <summary>
        /// The job tied to the loaded scene, set by LoadedNewScene and by a passed audition. It
        /// stays null when the scene has no matching job.
        /// </summary>
        private ProjectInstance     m_currActiveProject;
        private ProjectInstance     m_lastActiveProject;
        /// <summary>
        /// Number of valid entries in m_deadInstances; SweepDeadProjects loops up to this count and
        /// then resets it to zero.
        /// </summary>
        private int                 m_numProjectsMarkedForDelete;
        /// <summary>
        /// Jobs waiting to be removed. Removal is deferred so that code walking the instance list
        /// can mark a job without taking it out of the list at that moment.
        /// </summary>
        private List<ProjectInstance> m_deadInstances;

        // Constants.
        public static readonly int kProjectManager_MaxPrefixes   = 64;
        /// <summary>
        /// Upper bound on m_deadInstances; once it is reached, DeleteProjectInstance still sets the
        /// flag but queues nothing more.
        /// </summary>
        public static readonly int kProjectManager_MaxInstances  = 256;
        public static readonly int kMaxWorkingScenes             = 8;
        public static readonly int kMaxProjectHelpers            = 16;
        /// <summary>
        /// Performance fraction at which the consumable window opens, once per job as the rating
        /// rises past it (see RewardCollected).
        /// </summary>
        public static readonly float kConsumableThreshold = 0.6f;

        /// <summary>
        /// Read-only view of the list held in the save data. All changes go through the three
        /// wrappers below, which also set markForSave so the change is written out.
        /// </summary>
        public ReadOnlyCollection<ProjectInstance>      ProjectInstanceList { get { return m_saveData.projectInstanceList.AsReadOnly();} }
        public void ProjectInstanceListAdd(ProjectInstance pi)              { m_saveData.markForSave = true;m_saveData.projectInstanceList.Add(pi);                    }
        public void ProjectInstanceListRemove(ProjectInstance pi)           { m_saveData.markForSave = true;m_saveData.projectInstanceList.Remove(pi);                    }
        public void ProjectInstanceListRemoveAt(int index)                  { m_saveData.markForSave = true;m_saveData.projectInstanceList.RemoveAt(index);                    }
        /// <summary>
        /// Kept in the save data rather than in a field so that ids stay unique after a load.
        /// </summary>
        private int  m_nextUniqueInstanceId                                 { get { return m_saveData.uniqueInstanceId; }set { m_saveData.uniqueInstanceId = value;}}

        public ProjectController    ProjectController                       { get { return m_projectController; } }
        public ProjectInstance      CurrActiveProject                       { get { return m_currActiveProject; } }
        public ProjectInstance      LastActiveProject                       { get { return m_lastActiveProject; } }

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        public void SetNextProjectID ( int nextID ) { nextProjectID = nextID; }
        public int GetNextProjectID() { return ( nextProjectID ); }
        private int nextProjectID;

        // --------- Core -----------------------------------------------------------------------

        protected override void OnAwake()
        {            
            // These lists are created before Create runs, because the importer fills them through
            // AddProjectDefs, AddProjectRole and the other Add methods.
            m_projectDefs      = new List<SProjectDef>();
            m_projectRoles     = new List<SProjectRole>();
            m_projectAuditionThresholds = new List<SAuditionThreshold>();
            m_projectPrefixes  = new List<SProjectPrefix>();
            m_deadInstances = new List<ProjectInstance>();

            // If we got an importer, import some projectdefs and all them to our list.

            Create();
        }

        /// <summary>
        /// Passes the scene-change notice straight to the controller.
        /// </summary>
        public override void OnPreSceneChange(string sceneName)
        {
            m_projectController.OnPreSceneChange( sceneName );
        }

        //--------------------------------------------
        // Name: Create
        // Create states.
        //--------------------------------------------
        public void Create()
        {
            // Without an importer the controller is not created either, so this must be set in the
            // inspector or ImportProjectDelay must be called later.
            if (projectImporter == null)
                return;

            // Load up the projectdefs.
            projectImporter.ImportProject(this);

            // Create the project controller
            CreateProjectController();
        }

        /// <summary>
        /// Same as Create but without the null check, for callers that assign projectImporter after
        /// OnAwake has run.
        /// </summary>
        public void ImportProjectDelay() {
            // Load up the projectdefs.
            projectImporter.ImportProject(this);

            // Create the project controller
            CreateProjectController();
        }

        //--------------------------------------------
        // Name: Update
        // 
        //--------------------------------------------
        protected override void OnUpdate()
        {
            // save data won't be available for a while if the player has not gone through the profile selection screen.
            if (m_saveData == null)
                return;

            // Clears out jobs queued for deletion outside the loop, so the loop below starts on a
            // list with no dead entries.
            SweepDeadProjects();

            // Update our project instances.
            double finishTime = 0;

            // Count is read again on each pass because the stage changes below can remove
            // instances from the list.
            for (int i = 0; i < ProjectInstanceList.Count; i++)
            {
                ProjectInstance projectInstance = ProjectInstanceList[i];

                // Only the timed stages are handled here; Audition and Rewards wait for player or
                // controller action.
                switch ( (EProjectStage)projectInstance.basicData.stage )
                {
                    // Still working on the project. Check for completion.
                    case EProjectStage.Working:
                        // Times are in seconds. For example, stageStartedTime 1000 with
                        // workingStageDuration 600 finishes at 1600, and the first frame at or
                        // after that time advances the stage.
                        finishTime = projectInstance.basicData.stageStartedTime + projectInstance.basicData.workingStageDuration;
                        if (gtHelpers.GetCurrentTimeSeconds() >= finishTime)
                            SucceedProjectStage( projectInstance );
                        break;
                    // This stage has no timer; the job is ended on the next frame after it is set.
                    case EProjectStage.WaitForWorkingFinished:
                        FinishProject(projectInstance);
                        break;
                    // Uses the working duration as its timer. SucceedProjectStage has no case for
                    // this stage, so the controller's HandleUnknownStage must handle it or an
                    // exception is thrown.
                    case EProjectStage.WaitForOpening:
                        finishTime = projectInstance.basicData.stageStartedTime + projectInstance.basicData.workingStageDuration;
                        if (gtHelpers.GetCurrentTimeSeconds() >= finishTime)
                            SucceedProjectStage(projectInstance);
                        break;
                }
            }

            // Removes anything that was marked while the loop ran.
            SweepDeadProjects();
        }

        /// <summary>
        /// Builds a new job from a template. The job is added to the saved list first, then filled
        /// in. The audition bonus threshold, role, prefix, working duration and target performance
        /// are chosen here; the stage stays None until BeginProject.
        /// </summary>
        public ProjectInstance CreateProjectInstance( SProjectDef projectDef, SProjectPrefix prefix = null, float fameModifier = 0)
        {
            // The instance is in the list before its fields are set, so the callbacks to the
            // controller below can already find it there.
            ProjectInstance pi = new ProjectInstance();
            ProjectInstanceListAdd(pi);

            // Set up the base data.

            pi.projectDef                               = projectDef;
            // The stage start time is reset again by every stage change, so this value only
            // matters while the stage is None.
            pi.basicData.stageStartedTime               = gtHelpers.GetCurrentTimeSeconds();
            pi.basicData.stage                          = (int)EProjectStage.None;
            pi.basicData.lastStartedStage               = (int)EProjectStage.None;
            pi.basicData.performanceRating              = 0.0f;
            // Post-increments the saved counter, so every job gets a different id, even after a
            // save and load.
            pi.basicData.uniqueId                       = NextUniqueProjectInstanceId();
            pi.markedForDeletion                        = false;
            pi.basicData.platformType                   = projectDef.platform;
            // -1 means no task manager slot has been assigned yet.
            pi.taskManagerSlot                          = -1;

            // Defaults used when no threshold matches and no proficiency variable is given; with
            // both at 0 the bonus threshold comes out as 0.
            int minProficiency          = 0;
            int maxProficiency          = 0;

            //Handle Audition bonus thresholds               
                for (int i = 0; i < m_projectAuditionThresholds.Count; i++)
                {
                    SAuditionThreshold currAuditionThreshold = m_projectAuditionThresholds[i];

                    // The controller may write both bounds through the ref parameters; returning
                    // true stops the search at this threshold.
                    if (m_projectController.HandleAuditionThreshold( currAuditionThreshold, projectDef, ref minProficiency, ref maxProficiency))
                        break;
                }

            // Set up vars.
            if (gtVariableTable.ListManager != null)
                gtVariableTable.ListManager.ClearLastCategoryTables();
                            
            // Each template variable is expanded with FillInString. The result goes to the
            // controller and is also written to the variable table under the variable's name hash.
            for (int i = 0; i < projectDef.numVars; i++)
            {
                string val = string.Empty;

                val = gtVariableTable.FillInString(projectDef.pVars[i].val);

                if (pi.projectDef.pVars[i].varName == gtHelpers.Hash("minproficiency"))
                {
                    // int.Parse throws if the expanded text is not a whole number, so these two
                    // variables must expand to digits. They override any bounds set by the
                    // thresholds above.
                    minProficiency = int.Parse(val);
                }
                else if (pi.projectDef.pVars[i].varName == gtHelpers.Hash("maxproficiency"))
                {
                    maxProficiency = int.Parse(val);
                }
                
                // The controller sees every variable, including the two proficiency ones.
                m_projectController.HandleProjectVariable(pi, pi.projectDef.pVars[i].varName, val);

                gtVariableTable.SetString(pi.projectDef.pVars[i].varName, val);
            }

            // Save proficiency request?
            pi.basicData.auditionBonusThreshold = (int)gtHelpers.Random_NextInt(minProficiency, maxProficiency);

            // Handle Tutorial Projects
            m_projectController.HandleTutorialProjectsCreation( pi );

            // We'll fill these in later.
            pi.role     = null;

            // A roleName of 0 means the template names no role; otherwise the role must already
            // have been imported, or this returns null.
            if (projectDef.roleName != 0)
                pi.role = GetRoleById(projectDef.roleName);

            // Only Professional jobs fall back to a random role. Other types with no named role
            // keep a null role.
            if (pi.role == null && projectDef.projectType == EProjectType.Professional)
            {
                int minTime = 0;
                // Passes 0 as the minimum time to the controller's role filter; fameModifier is
                // passed through unchanged.
                pi.role = GetRandomRole(minTime, fameModifier);
            }

            // User-specified prefix?
            pi.prefix = prefix;

            // Starbeans doesn't use roles. (?!)
            if (pi.projectDef.projectType == EProjectType.Starbeans )
            {
                // Starbeans jobs never keep a role, even one named by the template, so they also
                // never take their duration or target from a role.
                pi.role = null;
            }

            // Grab a random prefix for this role.
            if (prefix == null && projectDef.projectType == EProjectType.Professional)
                pi.prefix = GetRandomPrefix(projectDef, (projectDef.roleName != 0), fameModifier);

            // Take stats from roles where applicable.
            if (pi.role != null)
            {
                // A job without a role keeps whatever duration and target the instance already
                // had; the update timer and RewardCollected both read these two values.
                pi.basicData.workingStageDuration       = (uint)pi.role.timeSeconds;
                pi.basicData.targetPerformanceRating    = pi.role.targetPerformance;
            }

            // Do custom setup for different projects
            m_projectController.ProjectInstanceCreated ( pi );

            // The controller's ProjectInstanceCreated hook has already run at this point, so the
            // caller gets a fully set-up job in stage None.
            return pi;
        }

        /// <summary>
        /// Adds earned points to a job's performance. performanceRating is the fraction of
        /// targetPerformanceRating reached, capped at 1, and reaching 1 completes the current
        /// stage.
        /// </summary>
        public void RewardCollected( ProjectInstance projectInstance, int amt )
        {
            if ( projectInstance == null )
                return;

            // A job that has already reached its target ignores further rewards, so the stage can
            // only be succeeded once from here.
            if ( projectInstance.basicData.performanceRating >= 1f )
                return;

            // Recorded before the rating is raised so the check below can tell whether this reward
            // is the one that crossed the threshold.
            bool isBelowConsumable = projectInstance.basicData.performanceRating < kConsumableThreshold;

            projectInstance.basicData.performanceRating += amt / projectInstance.basicData.targetPerformanceRating;

            // Converts the fraction back to points. For example, target 40 and rating 0.2 give 8
            // points, a multiple of 8, which forces a save.
            int points = (int) ( projectInstance.basicData.targetPerformanceRating * projectInstance.basicData.performanceRating );

            if ( points % 8 == 0 )
            {
                StarGameManager.Instance.DemandSave();
            }

            // The window opens only on the reward that moves the rating from below 0.6 to 0.6 or
            // more, for example from 0.5 to 0.65. Later rewards start at or above 0.6 and do not
            // open it again. Dates never show it.
            if ( projectInstance.projectDef.platform != "date" && projectInstance.projectDef.consumablesEnabled && isBelowConsumable && projectInstance.basicData.performanceRating >= kConsumableThreshold )
            {
                if ( gtStaticComponent<StarConsumableManager>.Exists() )
                {
                    gtStaticComponent<StarConsumableManager>.Instance.ShowConsumableWindow( projectInstance );
                }
            }


            // Clamps overshoot back to exactly 1 and closes any open consumable window before the
            // stage advances.
            if ( projectInstance.basicData.performanceRating >= 1f )
            {
                projectInstance.basicData.performanceRating = 1f;
                if ( gtStaticComponent<StarConsumableManager>.Exists() )
                {
                    gtStaticComponent<StarConsumableManager>.Instance.DismissWindowButton();
                }
                SucceedProjectStage ( projectInstance );
            }
        }

        /// <summary>
        /// Schedules an almost-over notice for every Working job, set to fire 20 minutes before its
        /// timer ends.
        /// </summary>
        public void AddProjectNotifications()
        {
            for (int i = 0; i < ProjectInstanceList.Count; i++)
            {
                if (ProjectInstanceList[i].basicData.stage == (int)EProjectStage.Working)            
                {
                    // Example: start 1000 and duration 3600 end at 4600; at time 2000 that leaves
                    // 2600 seconds, minus 1200 gives a notice in 1400 seconds.
                    uint projectStageEndTime = (uint)(ProjectInstanceList[i].basicData.stageStartedTime +
                    ProjectInstanceList[i].basicData.workingStageDuration);

                    int seconds = (int)(projectStageEndTime - gtHelpers.GetCurrentTimeSeconds());

                    // Start the notification 20 minutes before the project is supposed to expire
                    seconds -= 1200;
                    // Jobs with 20 minutes or less left get no notice.
                    if (seconds > 0)
                    {
                        StarGameManager.Instance.GetComponent<StarNotificationManager>().AddProjectAlmostOverNotification(seconds);
                    }
                }
            }
        }

        /// <summary>
        /// Appends without checking for duplicates; GetProjectDefByName returns the first def with
        /// a matching hash.
        /// </summary>
        public void AddProjectDefs(List<SProjectDef> projectDefs)
        {
            m_projectDefs.AddRange(projectDefs);
        }
        
        public void AddProjectRole(SProjectRole projectRole)
        {
            // A role whose id is already present replaces the old entry in place, keeping the list
            // order, so the last import of an id wins.
            if (m_projectRoles.Find(pr => pr.id == projectRole.id) != null)
            {
                for (int i = 0; i < m_projectRoles.Count; i++)
                {
                    if (m_projectRoles[i].id == projectRole.id)
                        m_projectRoles[i] = projectRole;
                }
                return;
            }

            m_projectRoles.Add(projectRole);
        }

        public void AddAuditionThreshold(SAuditionThreshold auditionThreshold)
        {
            // Thresholds are keyed by level; a repeated level replaces the earlier entry in place.
            if (m_projectAuditionThresholds.Find(pa => pa.level == auditionThreshold.level) != null)
            {
                for (int i = 0; i < m_projectAuditionThresholds.Count; i++)
                {
                    if (m_projectAuditionThresholds[i].level == auditionThreshold.level)
                        m_projectAuditionThresholds[i] = auditionThreshold;
                }
                return;
            }

            m_projectAuditionThresholds.Add(auditionThreshold);
        }

        public void AddProjectPrefix(SProjectPrefix projectPrefix)
        {
            // Prefixes are keyed by name here, even though lookups elsewhere use prefix.id.
            if (m_projectPrefixes.Find(pp => pp.name == projectPrefix.name) != null)
            {
                for (int i = 0; i < m_projectPrefixes.Count; i++)
                {
                    if (m_projectPrefixes[i].name == projectPrefix.name)
                        m_projectPrefixes[i] = projectPrefix;
                }
                return;
            }
            m_projectPrefixes.Add(projectPrefix);
        }

        /// <summary>
        /// Compares by name hash, so any job built from that template counts.
        /// </summary>
        public bool IsActiveProject(string projectName)
        {
            if (m_currActiveProject == null)
                return false;

            return m_currActiveProject.projectDef.nameHash == gtHelpers.Hash(projectName);
        }
        
        /// <summary>
        /// Called when a scene loads. It clears the project flags, finds the job that belongs to
        /// the scene, makes it the current job and sets the scene variables for it. Without a job,
        /// only the counts are refreshed.
        /// </summary>
        public void LoadedNewScene(string sceneName, int projectId = 0)
        {
            // Reset current project vars.
            gtVariableTable.SetValue(gtHelpers.Hash("has_project"),         0);
            gtVariableTable.SetValue(gtHelpers.Hash("has_date"),            0);
            gtVariableTable.SetValue(gtHelpers.Hash("has_hangout"),         0);
            gtVariableTable.RemoveString("project_name");

            ProjectInstance projectInstance = null;
            
            // hide_project is a one-shot flag: it skips the lookup for this load and is reset to 0
            // right away, so the next scene load looks up a job normally.
            bool hideProj = (gtVariableTable.GetValue(gtHelpers.Hash("hide_project")) != 0);

            if (!hideProj)
                projectInstance = GetProjectInstanceForScene(sceneName, projectId);

            gtVariableTable.SetValue(gtHelpers.Hash("hide_project"), 0);

            // The previous current job is kept even when the new scene has no job.
            m_lastActiveProject = m_currActiveProject;
            m_currActiveProject = projectInstance;

            // Defaults
            gtVariableTable.SetValue(gtHelpers.Hash("is_audition"), 0);
            gtVariableTable.SetValue(gtHelpers.Hash("is_working"), 0);

            if (projectInstance == null)
            {
                RefreshProjectVars();
                return;
            }


            // The result is null for any stage other than Audition and Working.
            SProjectStage projectStage = GetProjectStage(projectInstance.projectDef, (EProjectStage)projectInstance.basicData.stage);

            // Audition points are worked out again on every load of an audition scene.
            if (projectInstance.basicData.stage == (int)EProjectStage.Audition)
            {
                m_projectController.CalculateTotalPoints(projectInstance);
            }

            // Activate npcs in this project.
            m_projectController.HandlePlacedNpcs(projectInstance, projectStage);

            // Set sceneVars.
            gtVariableTable.SetValue(gtHelpers.Hash("is_audition"),  (projectInstance.basicData.stage == (int)EProjectStage.Audition) ? 1 : 0);
            // above_style is 1 when the player's current style is at or above the job's bonus
            // threshold, the same test SucceedProjectStage uses to grant the bonus.
            gtVariableTable.SetValue(gtHelpers.Hash("above_style"), (projectInstance.basicData.auditionBonusThreshold > StarPlayerInfo.Instance.m_CurStyle) ? 0 : 1);

            gtVariableTable.SetValue(gtHelpers.Hash("is_working"),   (projectInstance.basicData.stage == (int)EProjectStage.Working) ? 1 : 0);

            // Working? Set up our anchors.
            if (projectInstance.basicData.stage == (int)EProjectStage.Working)
            {
                // Initialize the task groups.
                SetTaskAnchors(projectInstance, gtHelpers.Hash(sceneName));
            }    

            // Runs after the task anchors are set, so the controller sees the job's final scene
            // flags.
            m_projectController.SetSceneVariablesForProject(projectInstance);

            RefreshProjectVars();
        }

        /// <summary>
        /// Asks the controller to load the first scene of the job's current stage; jobs in any
        /// other stage are ignored.
        /// </summary>
        public void LoadProjectLocation(ProjectInstance projectInstance)
        {
            if ( projectInstance == null)
            {
                return;
            }

            SProjectStageScene stageScene = null;

            if(projectInstance.basicData.stage == (int)EProjectStage.Audition)
            {    
                stageScene = projectInstance.projectDef.auditionStage.scenes[0];
            }
            else if(projectInstance.basicData.stage == (int)EProjectStage.Working)
            {
                stageScene = projectInstance.projectDef.workingStage.scenes[0];
            }

            if ( stageScene != null )
            {
                m_projectController.LoadProjectLocation ( projectInstance, stageScene );
            }
        }

        /// <summary>
        /// Looks through the placed NPCs of the current job's current stage. Each placed entry
        /// points into the template's pNpcs list by npcIndex, and that entry's type name is
        /// compared.
        /// </summary>
        public bool IsNpcInActiveProject(string npcName)
        {
            ProjectInstance projectInstance = (CurrActiveProject);

            if(projectInstance == null)
                return false;

            SProjectStage projectStage = GetProjectStage(projectInstance.projectDef, (EProjectStage)projectInstance.basicData.stage);

            for(int i = 0; i < projectStage.pPlacedNpcs.Count; i++)
            {
                if(projectInstance.projectDef.pNpcs[projectStage.pPlacedNpcs[i].npcIndex].npcTypeName == npcName)
                    return true;
            }

            return false;
        }

        // --------- Querying ------------------------------------------------------------------

        public bool ProjectUsesScene(SProjectDef projectDef, int sceneName, EProjectStage stage)
        {
            // Only the first numScenes entries are checked, and only the Audition and Working
            // stages can use a scene.
            if (stage == EProjectStage.Audition)
            {
                for (int i = 0; i < projectDef.auditionStage.numScenes; i++)
                {
                    if (projectDef.auditionStage.scenes[i].hashName == sceneName)
                        return true;
                }
            }
            else if (stage == EProjectStage.Working)
            {
                for (int i = 0; i < projectDef.workingStage.numScenes; i++)
                {
                    if (projectDef.workingStage.scenes[i].hashName == sceneName)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks at every job in the list, whatever its stage, but only at the first working scene,
        /// and matches dates and hangouts by platform string.
        /// </summary>
        public bool SceneHasActiveDateOrHangout(string sceneName)
        {
            foreach (ProjectInstance pi in ProjectInstanceList)
            {
                if (pi.projectDef.workingStage.scenes[0].name == sceneName)
                {
                    if (pi.projectDef.platform == "date" || pi.projectDef.platform == "hangout")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Moves a job to its next stage. An audition becomes Working. A working job may get its
        /// rewards and is then ended. Stages without a case are passed to the controller.
        /// numWorkingSeconds is not read.
        /// </summary>
        public void SucceedProjectStage( ProjectInstance projectInstance, int numWorkingSeconds = 0 )
        {
            if ( projectInstance == null ) 
            {
                return;
            }

            // Flags the save data because every branch below changes the job's state.
            m_saveData.markForSave = true;

            // Taken before the stage changes, so the Working case passes the working stage
            // definition to ProjectCompleted.
            SProjectStage projectStage = GetProjectStage(projectInstance.projectDef, (EProjectStage)projectInstance.basicData.stage);

            // Resets the stage clock for every branch, so the Working timer in OnUpdate counts
            // from the moment the audition was passed.
            projectInstance.basicData.stageStartedTime = gtHelpers.GetCurrentTimeSeconds();

            switch ((EProjectStage)projectInstance.basicData.stage)
            {
                case EProjectStage.Audition:
                    {
                        // Scene variables are set while the job is still in Audition, before the
                        // stage is changed.
                        m_projectController.SetSceneVariablesForProject(projectInstance);

                        projectInstance.basicData.stage = (int)EProjectStage.Working;

                        // send analytics 
                        string projectType = string.Empty;
                        StarPlayerInfo.SongInfo currentSong = StarPlayerInfo.Instance.GetCurrentSong();
                        if (currentSong != null && currentSong.GetProjectName().Equals(projectInstance.projectDef.name))
                        {
                            projectType = "PROMOTIONAL";
                        }
                        else if ( projectInstance.projectDef.name.Contains ( "date" ) )
                        {
                            projectType = "DATE";
                        }
                        else if ( projectInstance.projectDef.name.Contains ( "hangout" ) )
                        {
                            projectType = "HANGOUT";
                        } 
                        else
                        {
                            projectType = "PROFESSIONAL";
                        }

                        // Only a player whose style meets the threshold gets the bonus points and
                        // has the job set as current; both cases are reported as started, with the
                        // pass result.
                        if ( StarPlayerInfo.Instance.m_CurStyle >= projectInstance.basicData.auditionBonusThreshold)
                        {
                            StarAnalyticsEvents.MissionStartedEvent ( projectInstance.projectDef.name, true, projectInstance.projectDef.platform );
       
                            m_projectController.PresentAuditionBonusPoints(projectInstance, projectStage);

                            m_currActiveProject = projectInstance;
                        }
                        else
                        {
                            StarAnalyticsEvents.MissionStartedEvent ( projectInstance.projectDef.name, false , projectInstance.projectDef.platform);
                        }
                    }
                    break;


                case EProjectStage.Working:
                    {
                        m_projectController.SetSceneVariablesForProject(projectInstance);

                        // When the controller allows rewards, the job's stage becomes Rewards and
                        // completion is reported; otherwise it goes straight to deletion.
                        if ( PresentProjectRewards (projectInstance) )
                        {
                            m_projectController.ProjectCompleted ( projectInstance, projectInstance.projectDef.projectType, projectStage );
                        }
                        // Ends the task categories opened by SetTaskAnchors, which are keyed by
                        // the same group name and project name hash.
                        for(int i = 0; i < projectInstance.projectDef.pTaskGroups.Count; i++)
                        {
                            gtStaticComponent<gtTaskManager>.Instance.EndCategory(projectInstance.projectDef.pTaskGroups[i].groupName, projectInstance.projectDef.nameHash);
                        }


                        // The job is removed from the list here, and a save is forced afterwards
                        // so the removal is stored at once.
                        FinishProject ( projectInstance );

                        StarGameManager.Instance.DemandSave();
                    }
                    break;
                case EProjectStage.WaitForWorkingFinished:
                    {
                        FinishProject ( projectInstance );
                    }
                    break;

                default:
                    {
                        // Stages such as WaitForOpening reach this point; if the controller does
                        // not claim the stage, an exception with the stage number is thrown.
                        if(!m_projectController.HandleUnknownStage(projectInstance, projectInstance.basicData.stage))
                            throw new gtProjectException(projectInstance, string.Format("Bad project stage {0}", projectInstance.basicData.stage), BlErrorCode.kBadOperation);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns false with the stage left unchanged when the controller refuses; otherwise sets
        /// the Rewards stage before asking the controller to show the rewards.
        /// </summary>
        protected bool PresentProjectRewards(ProjectInstance projectInstance)
        {
            if (m_projectController.CanPresentProjectRewards(projectInstance) == false)
            {
                return false;
            }

            m_projectController.SetSceneVariablesForProject(projectInstance);

            projectInstance.basicData.stage = (int)EProjectStage.Rewards;

            m_projectController.PresentProjectRewards ( projectInstance );

            return true;
        }

        // Kill the project
        public void FinishProject(ProjectInstance projectInstance )
        {

            // The completed-projects counter goes up before the null check, so it also counts a
            // call made with null.
            StarPlayerInfo.Instance.m_ProjectsComplete++;

            if (projectInstance == null)
                return;

            // Procedural jobs add helper NPCs to their shared template; they are stripped out here
            // so a later copy of the template starts without them.
            if (projectInstance.isProcedural)
            {
                RemoveProcedurallyPlacedNPC(projectInstance);
            }

            // The completion event is raised while the job is still in the list and not yet
            // marked.
            EventHandler.Raise(new gtEvent(EProjectComplete_Type.ProjectComplete, projectInstance));
            if (StarEventManager.Instance != null)
            {
                StarEventManager.Instance.OnProjectComplete(projectInstance);
            }

            // Only dates refresh the count variables here.
            if (projectInstance.projectDef.projectType == EProjectType.Date)
                RefreshProjectVars();

            // Marks the job and then sweeps at once, so the job has left the list when this method
            // returns.
            DeleteProjectInstance(projectInstance);

            SweepDeadProjects();
        }

        /// <summary>
        /// Marks a job and queues it for SweepDeadProjects. A job already in the queue is not added
        /// twice.
        /// </summary>
        protected void DeleteProjectInstance(ProjectInstance projectInstance)
        {
            projectInstance.markedForDeletion = true;

            // Prevent double-deletion.
            for (int i = 0; i < m_numProjectsMarkedForDelete; i++)
            {
                if (projectInstance == m_deadInstances[i])
                    return;
            }

            // Past 256 queued jobs the flag is still set, so lookups that skip marked jobs ignore
            // it, but it stays in the list until deleted again after a sweep.
            if (m_numProjectsMarkedForDelete < kProjectManager_MaxInstances)
            {
                m_deadInstances.Add(projectInstance);
                m_numProjectsMarkedForDelete++;
            }
        }

        /// <summary>
        /// Compares references and includes jobs already marked for deletion.
        /// </summary>
        public bool InstanceIsInPool(ProjectInstance projectInstance)
        {
            for (int i = 0; i < ProjectInstanceList.Count; i++)
            {
                ProjectInstance curProjInst = ProjectInstanceList[i];
                if (curProjInst == projectInstance)
                    return true;
            }
            return false;
        }

        // --------- Access ------------------------------------------------------------------

        protected int NextUniqueProjectInstanceId()
        {
            // Returns the current counter and then raises it; with a stored 7, this call returns 7
            // and leaves 8 in the save data.
            return m_nextUniqueInstanceId++;
        }

        /// <summary>
        /// Opens one task category per displayed task group, but only when the scene is one of the
        /// job's working scenes. Groups with display type None are skipped.
        /// </summary>
        protected void SetTaskAnchors(ProjectInstance projectInstance, int sceneName)
        {
            if (ProjectUsesScene(projectInstance.projectDef, sceneName, EProjectStage.Working) == false)
                return;

            for (int i = 0; i < projectInstance.projectDef.numTaskGroups; i++)
            {
                SProjectTaskGroup taskGroup = projectInstance.projectDef.pTaskGroups[i];

                if (taskGroup.displayType == TaskDisplayType.kTaskDisplayType_None)
                    continue;

                // Categories are keyed by group name and project name hash; SucceedProjectStage
                // ends them with the same key.
                gtStaticComponent<gtTaskManager>.Instance.StartCategory(TaskTypes.Project, taskGroup.groupName, projectInstance.projectDef.nameHash, taskGroup.displayAmt);
            }
        }

        /// <summary>
        /// Puts a new job into Audition and tells the controller. Always returns success.
        /// </summary>
        public BlErrorCode BeginProject(ProjectInstance projectInstance)
        {
            // Flush out dead projects before we start anything new we don't want to kill off later.
            SweepDeadProjects();

            // The stage start time is not reset here; it keeps the value from creation.
            projectInstance.basicData.stage = (int)EProjectStage.Audition;
            m_projectController.SetSceneVariablesForProject(projectInstance);

            m_projectController.ProjectStarted(projectInstance);

            return BlErrorCode.kSuccess;
        }

        // --------------- PRIVATE ---------------------------------------

        private SProjectStage GetProjectStage(SProjectDef projectDef, EProjectStage stage)
        {
            // Only Audition and Working have stage definitions; every other stage gives null,
            // which callers must handle.
            switch (stage)
            {
                case EProjectStage.Audition:
                    return projectDef.auditionStage;
                case EProjectStage.Working:
                    return projectDef.workingStage;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the next Audition or Working job that uses the target scene and comes after
        /// prevProj in list order, or the first one when prevProj is null. Marked jobs are skipped.
        /// </summary>
        public ProjectInstance GetProjectInstanceForEntrance(int targetSceneName, ProjectInstance prevProj)
        {
            bool retSwitch = true;

            if (prevProj != null)
            {
                // With a previous job given, jobs are passed over until that job is found; the
                // next eligible one is then returned. Example: eligible A, B, C with prevProj B
                // returns C; with C, or with a job not in the list, it returns null.
                retSwitch = false;
            }

            for (int i = 0; i < ProjectInstanceList.Count; i++)
            {
                ProjectInstance projectInstance = ProjectInstanceList[i];
                SProjectDef projectDef = projectInstance.projectDef;

                if (projectInstance.markedForDeletion)
                    continue;

                // Jobs in any other stage are never offered at an entrance.
                if (projectInstance.basicData.stage == (int)EProjectStage.Working)
                {
                    if (!ProjectUsesScene(projectDef, targetSceneName, EProjectStage.Working))
                        continue;
                }
                else if (projectInstance.basicData.stage == (int)EProjectStage.Audition)
                {
                    if (!ProjectUsesScene(projectDef, targetSceneName, EProjectStage.Audition))
                        continue;
                }
                else
                {
                    continue;
                }
                if (retSwitch == false)
                {
                    if (prevProj == projectInstance)
                    {
                        retSwitch = true;
                    }
                    
                }
                else
                {
                    if (!retSwitch)
                        continue;

                    // A genre other than pro, date or hangout also sets has_project.
                    if (projectInstance.projectDef.genre == "pro")
                    {
                        gtVariableTable.SetValue(gtHelpers.Hash("has_project"), 1);
                    }
                    else if (projectInstance.projectDef.genre == "date")
                    {
                        gtVariableTable.SetValue(gtHelpers.Hash("has_date"), 1);
                    }
                    else if (projectInstance.projectDef.genre == "hangout")
                    {
                        gtVariableTable.SetValue(gtHelpers.Hash("has_hangout"), 1);
                    }
                    else
                    {
                        gtVariableTable.SetValue(gtHelpers.Hash("has_project"), 1);
                    }

                    gtVariableTable.SetString(gtHelpers.Hash("project_name"), projectDef.nameDesc);
                    return projectInstance;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the first live job whose template is listed in the scene's location data and whose
        /// current stage uses the scene, then publishes it to the variable table. A scene with no
        /// listed projects always gives null.
        /// </summary>
        public ProjectInstance GetProjectInstanceForScene(string sceneName, int uniqueId = 0)
        {
            LocationData location = gtGameManager.GetLocationDataFromSceneName(sceneName);

            // Location data that is missing or lists no projects means the scene hosts no jobs.
            if (location == null || location.locationProjects == null || location.locationProjects.Length < 1)
            {
                return null;
            }


            int targetSceneName = 0;
            targetSceneName = gtHelpers.Hash(sceneName);


            for (int i = 0; i < ProjectInstanceList.Count; i++)
            {
                ProjectInstance projectInstance = ProjectInstanceList[i];

                if (projectInstance.markedForDeletion)
                    continue;

                SProjectDef projectDef = projectInstance.projectDef;

                bool matchesNames = false;

                //check project found hash list from level
                for(int j = 0; j < location.locationProjects.Length; j++)
                {
                    // Location entries are plain names, so each is hashed and compared with the
                    // template's name hash.
                    if(gtHelpers.Hash(location.locationProjects[j]) == projectDef.nameHash)
                    {
                        matchesNames = true;
                        break;
                    }
                }
                
                if(!matchesNames)
                    continue;

                // Doesn't use the target scene?
                if (ProjectUsesScene(projectDef, targetSceneName, (EProjectStage)projectInstance.basicData.stage) == false)
                    continue;

                // A nonzero uniqueId is compared with the template's name hash, not with
                // basicData.uniqueId.
                if (uniqueId != 0)
                {
                    if (uniqueId != projectInstance.projectDef.nameHash)
                        continue;
                }

                // has_project is set for every match, so a date or hangout sets both has_project
                // and its own flag.
                gtVariableTable.SetValue(gtHelpers.Hash("has_project"), 1);
                if (projectInstance.projectDef.genre == "pro")
                {
                    gtVariableTable.SetValue(gtHelpers.Hash("has_project"), 1);
                }
                else if (projectInstance.projectDef.genre == "date")
                {
                    gtVariableTable.SetValue(gtHelpers.Hash("has_date"), 1);
                }
                else if (projectInstance.projectDef.genre == "hangout")
                {
                    gtVariableTable.SetValue(gtHelpers.Hash("has_hangout"), 1);
                }

                gtVariableTable.SetString(gtHelpers.Hash("project_name"), projectDef.nameDesc);
                // Records which scene and which instance id are active.
                gtVariableTable.SetValue(gtHelpers.Hash("active_project_scene"), gtHelpers.Hash(sceneName));
                gtVariableTable.SetValue(gtHelpers.Hash("active_project_id"), projectInstance.basicData.uniqueId );

                return projectInstance;
            }

            return null;
        }

        /// <summary>
        /// Linear search; returns the first template with the hash, or null.
        /// </summary>
        public SProjectDef GetProjectDefByName(int projectName)
        {
            for (int i = 0; i < m_projectDefs.Count; i++)
            {
                if (m_projectDefs[i].nameHash == projectName)
                    return m_projectDefs[i];
            }

            return null;
        }

        /// <summary>
        /// Returns the first live job built from the given template; jobs marked for deletion are
        /// skipped.
        /// </summary>
        public ProjectInstance GetProjectInstanceByName(int projectName)
        {

            for (int i = 0; i < ProjectInstanceList.Count; i++)
            {
                ProjectInstance projectInstance = ProjectInstanceList[i];

                if (projectInstance.markedForDeletion)
                    continue;

                if (projectInstance.projectDef.nameHash == projectName)
                    return projectInstance;
            }

            return null;
        }
        /// <summary>
        /// Same search by plain template name instead of its hash.
        /// </summary>
        public ProjectInstance GetProjectInstanceByName(string projectName)
        {

            for (int i = 0; i < ProjectInstanceList.Count; i++)
            {
                ProjectInstance projectInstance = ProjectInstanceList[i];

                if (projectInstance.markedForDeletion)
                    continue;

                if (projectInstance.projectDef.name == projectName)
                    return projectInstance;
            }

            return null;
        }

        /// <summary>
        /// Returns Photoshoot for every id.
        /// </summary>
        public static EPlatform GetPlatfromFromId ( int platformId ) {
            return EPlatform.Photoshoot;
        }



        public SProjectRole GetRoleById(int id)
        {
            for (int i = 0; i < m_projectRoles.Count; i++)
            {
                if (m_projectRoles[i].id == id)
                    return m_projectRoles[i];
            }
            
            return null;
        }
        /// <summary>
        /// Gathers the roles the controller accepts for minTime and fameModifier and picks one at
        /// random; returns null when none are accepted.
        /// </summary>
        public SProjectRole GetRandomRole( int minTime, float fameModifier )
        {
            if (m_projectRoles.Count == 0)
                return null;

            // Sized to hold every role, so the candidates always fit.
            SProjectRole[] foundProjectRoles = new SProjectRole[m_projectRoles.Count];
            int count = 0;
            for (int i = 0; i < m_projectRoles.Count; i++)
            {
                SProjectRole projectRole = m_projectRoles[i];

                if ( m_projectController.SelectRandomRole(projectRole, minTime, fameModifier) )
                {
                    foundProjectRoles[count] = projectRole;
                    count++;
                }
            }      

            if (count < 1)
                return null;

            // The random index is taken over the range 0 to count - 1 of the accepted roles.
            SProjectRole selectedRole = foundProjectRoles[(int)(gtHelpers.Random_NextInt(0, count - 1))];
          

            return selectedRole;
        }

        /// <summary>
        /// Linear search by id; null for an unknown id or an empty list.
        /// </summary>
        public SProjectPrefix GetPrefixById(int id)
        {
            if (m_projectPrefixes.Count == 0)
                return null;

            for (int i = 0; i < m_projectPrefixes.Count; i++)
            {
                SProjectPrefix prefix = m_projectPrefixes[i];

                if (prefix.id == id)
                    return prefix;
            }

            return null;
        }

        /// <summary>
        /// Picks a random prefix from the ids the template lists. ignoreReqs skips the controller's
        /// check but not the unlock check. Returns null when the template lists none or none
        /// qualify.
        /// </summary>
        public SProjectPrefix GetRandomPrefix(SProjectDef projectDef, bool ignoreReqs, float fameModifier)
        {
            if (m_projectPrefixes.Count == 0)
                return null;

            if (projectDef.prefixNames == null)
                return null;

            int maxPrefixes = m_projectPrefixes.Count;
            SProjectPrefix[] compatiblePrefixes = new SProjectPrefix[maxPrefixes];

            int count = 0;


            for (int i = 0; i < projectDef.prefixNames.Length; i++)
            {
                // Ids with no imported prefix are skipped.
                SProjectPrefix prefix = GetPrefixById(projectDef.prefixNames[i]);

                if (prefix == null)
                    continue;

                if (ignoreReqs || m_projectController.SelectRandomPrefix(prefix, fameModifier))
                {
                    // A prefix whose unlockHash is 5381 is accepted without a lookup; any other
                    // prefix needs its unlock variable set to exactly 1.
                    if (prefix.unlockHash == 5381 || gtVariableTable.GetValue(prefix.unlockHash) == 1)
                    {
                        compatiblePrefixes[count] = prefix;
                        count++;
                    }
                }
            }

            // Couldn't find a prefix all by ourselves?
            if (count < 1)
                return null;

            // Same random pick over the candidates as in GetRandomRole.
            int prefixIndex = (int)(gtHelpers.Random_NextInt(0, count - 1));
            return compatiblePrefixes[prefixIndex];
        }

        /// <summary>
        /// Builds, starts and links an evergreen social job. The template is found by name from the
        /// audition type and scene, its role may be changed, and the invited NPC is added as a
        /// guest tied to the new job's id.
        /// </summary>
        public void StartProceduralSocialAudition(int npcIndex, string auditionTypename, string sceneName, string roleName)
        {
            // For example, type date and scene park look up the template evgn_date_park.
            SProjectDef projectDef = GetProjectDefByName(gtHelpers.Hash("evgn_" + auditionTypename + "_" + sceneName));

            if (roleName != null && roleName.Length > 0)
            {
                // This changes the shared template, so the role stays for later jobs built from
                // it.
                projectDef.roleName = gtHelpers.Hash(roleName);
            }

            ProjectInstance projectInstance = CreateProjectInstance(projectDef, null);
            projectInstance.isProcedural = true;
            // A relationship bonus is copied only when evgn_index exists and is zero or more; it
            // indexes the evergreen manager's chat options.
            if (gtVariableTable.ValueExists("evgn_index"))
            {
                int eIndex = gtVariableTable.GetValue("evgn_index");
                if (eIndex >= 0)
                {
                    StarEvergreenManager evergreenManager = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
                    if (evergreenManager != null)
                    {
                        projectInstance.relationshipBonus = evergreenManager.evergreenChatOptions[eIndex].relationshipBonus;
                    }
                }
            }

            BeginProject(projectInstance);

            // Stored so scripts can find this job's id later.
            gtVariableTable.SetValue("evgn_project_id", projectInstance.basicData.uniqueId);

            // The guest entry holds the job's unique id, which setTalkedTo and RemoveGuests use to
            // match it.
            StarPlayerInfo.Instance.AddGuest(new StarPlayerInfo.InvitedGuest("npc_specific_" + npcIndex, gtHelpers.Hash(sceneName), "invite_date", projectInstance.basicData.uniqueId));
        }

        /// <summary>
        /// Rewrites a shared template as a pro job on the given platform with the given role. The
        /// first task group is renamed to the platform hash, so the template must have at least one
        /// task group.
        /// </summary>
        protected void ModifyEvergreenProProjectDef(SProjectDef projectDef, string platformType, int roleNameHash)
        {
            projectDef.genre = "pro";
            projectDef.platform = platformType;
            projectDef.roleName = roleNameHash;

            projectDef.pTaskGroups[0].groupName = gtHelpers.Hash(platformType);

        }

        /// <summary>
        /// Adds one helper NPC to the working stage when the platform is listed as needing one; an
        /// interviewer is checked first, so a platform in both lists gets only the interviewer.
        /// </summary>
        protected void ModifyEvergreenProProjectInstance(ProjectInstance project, string sceneName, string platformType)
        {
            if (gtVariableTable.ListManager.Find("evergreen_data:requires_interviewer", platformType) >= 0)
            {
                // The new NPC goes to the end of pNpcs and numNpcs is synced to the list size.
                project.projectDef.pNpcs.Add(new SProjectNpc(gtHelpers.Hash("interviewer"), gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:interviewer_npc", 0)));
                project.projectDef.numNpcs = project.projectDef.pNpcs.Count;

                // The placed entry points at the NPC just added, the last index of pNpcs, and uses
                // the char_interviewer anchor that RemoveProcedurallyPlacedNPC searches for.
                SProjectPlacedNpc placedNpc = new SProjectPlacedNpc("char_interviewer", gtHelpers.Hash(sceneName), project.projectDef.pNpcs.Count - 1, false);
                project.projectDef.workingStage.pPlacedNpcs.Add(placedNpc);
                project.projectDef.workingStage.numPlacedNpcs = project.projectDef.workingStage.pPlacedNpcs.Count;
            }
            else if (gtVariableTable.ListManager.Find("evergreen_data:requires_cameraman", platformType) >= 0)
            {
                project.projectDef.pNpcs.Add(new SProjectNpc(gtHelpers.Hash("cameraman"), gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:cameraman_npc", 0)));
                project.projectDef.numNpcs = project.projectDef.pNpcs.Count;

                SProjectPlacedNpc placedNpc = new SProjectPlacedNpc("char_cameraman", gtHelpers.Hash(sceneName), project.projectDef.pNpcs.Count - 1, false);
                project.projectDef.workingStage.pPlacedNpcs.Add(placedNpc);
                project.projectDef.workingStage.numPlacedNpcs = project.projectDef.workingStage.pPlacedNpcs.Count;
            }
        }

        /// <summary>
        /// Starts an evergreen pro job in a scene. The template is edited before the job is
        /// created, so role and prefix choice see the new role; the helper NPC is added after
        /// BeginProject.
        /// </summary>
        public void StartProceduralProfessionalAudition ( string sceneName, string platformType, string roleName )
        {
            // The template name is evgn_pro_ followed by the scene name.
            SProjectDef projectDef = GetProjectDefByName(gtHelpers.Hash("evgn_pro_" + sceneName));

            ModifyEvergreenProProjectDef(projectDef, platformType, gtHelpers.Hash(roleName));

            ProjectInstance projectInstance = CreateProjectInstance(projectDef);
            projectInstance.isProcedural = true;


            BeginProject(projectInstance);

            ModifyEvergreenProProjectInstance(projectInstance, sceneName, platformType);
            

        }

        /// <summary>
        /// Removes the guests linked to the id, then the first procedural job with that unique id.
        /// The job is taken out of the list directly instead of going through the dead list.
        /// </summary>
        public void RemoveProceduralProject(int projectId)
        {
            StarPlayerInfo.Instance.RemoveGuests(projectId);

            for (int i = 0; i < ProjectInstanceList.Count; i++)
            {
                if (ProjectInstanceList[i].basicData.uniqueId == projectId && ProjectInstanceList[i].isProcedural)
                {
                    RemoveProcedurallyPlacedNPC(ProjectInstanceList[i]);
                    // The loop stops here at once, so removing from the list while iterating does
                    // not shift a later index.
                    ProjectInstanceListRemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the cameraman or interviewer helper a procedural job added to its template. The
        /// index of the NPC found in the audition stage decides which working entry and which pNpcs
        /// entry go too.
        /// </summary>
        private void RemoveProcedurallyPlacedNPC (ProjectInstance proj)
        {
            if (!proj.isProcedural)
                return;

            int NPCtoRemove = -1;
            //stage 1 removal
            for (int pPlacedNPCs = 0; pPlacedNPCs < proj.projectDef.auditionStage.pPlacedNpcs.Count; pPlacedNPCs++)
            {
                // Only the first helper found in the audition stage is removed, and its NPC index
                // is kept.
                if(proj.projectDef.auditionStage.pPlacedNpcs[pPlacedNPCs].anchorNodeName == "char_cameraman" || proj.projectDef.auditionStage.pPlacedNpcs[pPlacedNPCs].anchorNodeName == "char_interviewer")
                {
                    NPCtoRemove = proj.projectDef.auditionStage.pPlacedNpcs[pPlacedNPCs].npcIndex;
                    proj.projectDef.auditionStage.pPlacedNpcs.RemoveAt(pPlacedNPCs);                    
                    proj.projectDef.auditionStage.numPlacedNpcs = proj.projectDef.auditionStage.pPlacedNpcs.Count;
                    break;
                }
            }

            //stage 2 removal
            for(int pPlacedNPCs = 0; pPlacedNPCs < proj.projectDef.workingStage.pPlacedNpcs.Count; pPlacedNPCs++)
            {
                // When the audition stage had a helper, the working entry with the same NPC index
                // is removed.
                if(NPCtoRemove >= 0)
                {
                    if(proj.projectDef.workingStage.pPlacedNpcs[pPlacedNPCs].npcIndex == NPCtoRemove)
                    {
                        proj.projectDef.workingStage.pPlacedNpcs.RemoveAt(pPlacedNPCs);
                        proj.projectDef.workingStage.numPlacedNpcs = proj.projectDef.workingStage.pPlacedNpcs.Count;
                        break;
                        
                    }
                }
                else
                {
                    // Otherwise the first working entry with a helper anchor is removed, and its
                    // NPC index is kept so the pNpcs entry is removed below.
                    if(proj.projectDef.workingStage.pPlacedNpcs[pPlacedNPCs].anchorNodeName == "char_cameraman" || proj.projectDef.workingStage.pPlacedNpcs[pPlacedNPCs].anchorNodeName == "char_interviewer")
                    {
                        NPCtoRemove = proj.projectDef.workingStage.pPlacedNpcs[pPlacedNPCs].npcIndex;
                        proj.projectDef.workingStage.pPlacedNpcs.RemoveAt(pPlacedNPCs);
                        proj.projectDef.workingStage.numPlacedNpcs = proj.projectDef.workingStage.pPlacedNpcs.Count;
                        break;
                    }
                }
                
            }

            //remove NPC from use pool
            if(NPCtoRemove >= 0 && NPCtoRemove < proj.projectDef.pNpcs.Count)
            {
                proj.projectDef.pNpcs.RemoveAt(NPCtoRemove);
                proj.projectDef.numNpcs = proj.projectDef.pNpcs.Count;
            }
            

        }

        /// <summary>
        /// Counts active jobs, meaning those in Audition or Working, by type and publishes the
        /// three totals to the variable table for scripts.
        /// </summary>
        private void RefreshProjectVars()
        {
            int numDates = 0;
            int numProfessional = 0;
            int numStarbeans = 0;

            for (int i = 0; i < ProjectInstanceList.Count; i++)
            {
                ProjectInstance projectInstance = ProjectInstanceList[i];

                // Jobs in None, Rewards or a waiting stage are not counted.
                if (projectInstance.basicData.stage != (int)EProjectStage.Working && projectInstance.basicData.stage != (int)EProjectStage.Audition)
                    continue;

                if (projectInstance.projectDef.projectType == EProjectType.Professional)
                    numProfessional++;

                if (projectInstance.projectDef.projectType == EProjectType.Date)
                    numDates++;

                if (projectInstance.projectDef.projectType == EProjectType.Starbeans)
                    numStarbeans++;
            }

            gtVariableTable.SetValue(gtHelpers.Hash("num_dates"),            numDates);
            gtVariableTable.SetValue(gtHelpers.Hash("num_professional"),     numProfessional);
            gtVariableTable.SetValue(gtHelpers.Hash("num_starbeansshifts"),  numStarbeans);
        }


        /// <summary>
        /// Rebuilds a saved job into the given empty instance. Returns null when the template is
        /// gone, the list manager is missing or the controller skips it.
        /// </summary>
        private ProjectInstance CreateProjectFromSerializedData(ProjectInstance instance, ProjectInstanceSerializeData serializedData)
        {
            // Can't allocate memory ourselves, please create the instance ourselves.
            if (instance == null)
            {
                gtLogger.LogError("managers", BlErrorCode.kBadData);
                return null;
            }

            // Saved jobs refer to their template by name hash, so templates must be imported
            // before a load.
            SProjectDef projectDef = GetProjectDefByName(serializedData.projectDefName);

            if (projectDef == null)
            {
                gtLogger.LogError("managers", BlErrorCode.kItemNotFound);
                return null;
            }
            if ( gtVariableTable.ListManager == null )
            {
                gtLogger.LogError("managers", "List manager is null when creating projects!" );
                return null;
            }

            // A true result from the controller means this saved job is not loaded.
            if (m_projectController.ProjectShouldBeLoaded(serializedData.projectDefName))
                return null;


            // Re-applies the evergreen pro edits to the template from saved variables, since those
            // edits are not stored in the template itself.
            if (projectDef.isProcedural && ( gtVariableTable.GetValue("evergreen_pro_active") == 1))
            {
                int platformHash = gtVariableTable.GetValue("evergreen_pro_platform");
                string platformType = StarEvergreenManager.GetScenePlatformFromIndex ( projectDef.workingStage.scenes[0].name , platformHash);
                int roleNameHash = gtVariableTable.GetValue("evergreen_pro_role");

                ModifyEvergreenProProjectDef(projectDef, platformType, roleNameHash);
            }

            // A new basic data object is built from the saved form, keeping stage, times and
            // rating.
            instance.basicData              = new ProjectInstanceBasicData(serializedData.basicData);
            instance.projectDef             = projectDef;
            instance.taskManagerSlot        = -1;
            instance.markedForDeletion      = false;


            // The prefix and role are declared as ids, resolve their pointers
            instance.role                   = GetRoleById(serializedData.roleId);

            if (projectDef.isProcedural)
            {
                instance.isProcedural = true;

                // Re-adds the helper NPC that was put on the template when the job started.
                ModifyEvergreenProProjectInstance(instance, projectDef.workingStage.scenes[0].name, projectDef.platform);
            }
            
            // Cannot access a prefix, or this project should not set the prefix that was serialized 
            SProjectPrefix prefix = GetPrefixById(serializedData.prefixId);

            // The controller may reject the saved prefix, leaving the instance's prefix unset.
            if (m_projectController.ShouldProjectSetPrefix(instance, prefix))
                instance.prefix = prefix;

            // Make sure we load the placed npcs etc if the project was in progress.
            if (instance.basicData.stage != (int)EProjectStage.None)
            {
                m_projectController.SetSceneVariablesForProject(instance);

                // Jobs saved in the Rewards stage are handed to the controller to finish their
                // completion.
                if (instance.basicData.stage == (int)EProjectStage.Rewards && instance.basicData.stage != (int)EProjectStage.Working)
                {
                    m_projectController.CompletedProjectSerializedIn( instance );
                }
            }



            // The same creation hook as a new job gets, run last so it sees the restored state.
            m_projectController.ProjectInstanceCreated(instance);
            
            return instance;
        }

        /* search for dead projects and remove them from main project list (swap main list with dead project at one at a time)
         * assumes a gauranteed continuous array (no holes in our map)
         */
        private void SweepDeadProjects()
        {
            // Removes each queued job by reference; a job no longer in the list is simply not
            // found.
            for (int i = 0; i < m_numProjectsMarkedForDelete; i++)
            {
                ProjectInstance deadInst = m_deadInstances[i];
                ProjectInstanceListRemove(deadInst);
            }

            // need to clear this list each time we're done
            if (m_deadInstances != null)
                m_deadInstances.Clear();
            // The dead list and its count are reset together so DeleteProjectInstance's duplicate
            // check starts empty.
            m_numProjectsMarkedForDelete = 0;
        }

        private void CreateProjectController()
        {
            // Uses a ProjectController already on this GameObject; otherwise a
            // DefaultProjectController is added and an error is logged.
            m_projectController = GetComponent<ProjectController>();
            
            if (m_projectController == null)
            {
                // We don't have one, so create the default project controller too.
                m_projectController = gameObject.AddComponent <DefaultProjectController>();
                gtLogger.LogError("managers", "Missing stProjectController, creating default controller");
            }
            
            // The back reference is set before StartController so the controller can call into the
            // manager while it starts.
            m_projectController.ProjectManager = this;
            m_projectController.StartController();
        }


        /// <summary>
        /// Creates the save data once and registers it with the protobuf serializer, which also
        /// loads any stored data into it. Until this runs, OnUpdate does nothing and the instance
        /// list cannot be used.
        /// </summary>
        public void ProjectSaveInit()
        {
            // Already initiailzed.
            if (m_saveData != null)
                return;

            // If the serializer is not there yet, m_saveData stays null and a later call can try
            // again.
            if (StarProtoBufSerialization.Exists())
            {
                m_saveData = new SSaveData();
                StarProtoBufSerialization.Instance.RegisterAndLoadSaveData ( "PMSD", "PROJECT_MANAGER_DATA", m_saveData );
            }
        }

        /// <summary>
        /// Quest handler: eventParams[0] is an anchor name. The first guest of the current job with
        /// that anchor is marked as talked to, and &lt;anchor&gt;_is_talked_to is set to 1.
        /// </summary>
        public static void setTalkedTo(QuestEventData eventData)
        {
            
            for (int i = 0; i < StarPlayerInfo.Instance.m_Guests.Count; i++)
            {
                if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.uniqueId == StarPlayerInfo.Instance.m_Guests[i].projectId && eventData.eventParams[0] == StarPlayerInfo.Instance.m_Guests[i].anchor)
                {
                    StarPlayerInfo.Instance.m_Guests[i].hasTalked = true;
                    gtVariableTable.SetValue(eventData.eventParams[0] + "_is_talked_to", 1);
                    return;
                }
            }
        }

        /// <summary>
        /// Quest handler: creates a job from the template named in eventParams[0], using its first
        /// listed prefix if it has one. The job is begun and succeeded at once, so it goes straight
        /// from Audition to Working.
        /// </summary>
        public static void startProject(QuestEventData eventData)
        {
            //start projects that have been unlocked through quests
            SProjectDef projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash(eventData.eventParams[0]));
            SProjectPrefix prefix = null;
            
            if (projectDef.numPrefixes > 0)
            {
                prefix = gtStaticComponent<ProjectManager>.Instance.GetPrefixById(projectDef.prefixNames[0]);
            }

            ProjectInstance CreatedProject = gtStaticComponent<ProjectManager>.Instance.CreateProjectInstance(projectDef, prefix);
            gtStaticComponent<ProjectManager>.Instance.BeginProject(CreatedProject);
            gtStaticComponent<ProjectManager>.Instance.SucceedProjectStage(CreatedProject);
            pellaNo.GameSystems.NavigationButton.RefreshAllNavButtons();
        }

        /// <summary>
        /// Quest handler: creates and begins a job in Audition. An optional second parameter sets
        /// the template's role, which changes the shared template.
        /// </summary>
        public static void startAudition(QuestEventData eventData)
        {
            //start projects that have been unlocked through quests
            SProjectDef projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash(eventData.eventParams[0]));

            if (eventData.eventParams.Count > 1)
            {
                projectDef.roleName = gtHelpers.Hash(eventData.eventParams[1]);
            }


            ProjectInstance CreatedProject = gtStaticComponent<ProjectManager>.Instance.CreateProjectInstance(projectDef);
            gtStaticComponent<ProjectManager>.Instance.BeginProject(CreatedProject);
            pellaNo.GameSystems.NavigationButton.RefreshAllNavButtons();
        }

        /// <summary>
        /// Quest handler: hands promo setup to the evergreen manager.
        /// </summary>
        public static void startProceduralPromoAudition(QuestEventData eventData)
        {
            StarGameManager.Instance.GetComponent<StarEvergreenManager>().SetupPromoProject();

        }

        /// <summary>
        /// Quest handler that ends the current audition, but only when the scene variables say
        /// there is a job.
        /// </summary>
        public static void finishAudition(QuestEventData eventData)
        {

            if (gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0)
            {
                ProjectInstance projectInstance = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;


                // Recording jobs do not advance here; the song creation window opens instead.
                if (projectInstance.projectDef.platform == "recording")
                {
                    GameObject.Find("SongCreateHudObject").GetComponent<StarSongCreationPopup>().OpenWindow();
                }
                else
                {
                    // Procedural social jobs have their evergreen fail timer turned off before
                    // they advance.
                    if (projectInstance.isProcedural && projectInstance.isSocial)
                    {
                        StarGameManager.Instance.GetComponent<StarEvergreenManager>().DisableEvergreenFailTimer(projectInstance);
                    }

                    // Advances to Working, then moves to the first working scene.
                    gtStaticComponent<ProjectManager>.Instance.SucceedProjectStage(projectInstance);
                    gtGameManager.StartSceneTransition(projectInstance.projectDef.workingStage.scenes[0].name);
                }
            }
        }

        /// <summary>
        /// Fails the linked quest for procedural jobs, removes linked guests, and deletes the job.
        /// The counts are refreshed before the sweep removes it from the list.
        /// </summary>
        public static void cancelProject(ProjectInstance ProjectToCancel)
        {
            if (ProjectToCancel.isProcedural)
            {
                gtSingleton<QuestDataManager>.Instance.FailQuestAssociatedWithProject(ProjectToCancel.projectDef.name);
            }
            StarPlayerInfo.Instance.RemoveGuests(ProjectToCancel.basicData.uniqueId);
            gtStaticComponent<ProjectManager>.Instance.DeleteProjectInstance(ProjectToCancel);
            gtStaticComponent<ProjectManager>.Instance.RefreshProjectVars();
            gtStaticComponent<ProjectManager>.Instance.SweepDeadProjects();
        }

        public static void cancelProjectByName(QuestEventData eventData)
        {
            ProjectInstance ProjectToCancel = gtStaticComponent<ProjectManager>.Instance.GetProjectInstanceByName(eventData.eventParams[0]);

            // Jobs in the Working stage are never canceled by name, and an unknown name does
            // nothing.
            if (ProjectToCancel == null || ProjectToCancel.basicData.stage == (int)EProjectStage.Working)
            {
                return;
            }

            cancelProject(ProjectToCancel);

        }

        /// <summary>
        /// Cancels the current job and reloads the scene so nothing from the job stays in it.
        /// </summary>
        public static void cancelCurProject(QuestEventData eventData)
        {
            ProjectInstance ProjectToCancel = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;

            cancelProject(ProjectToCancel);
            StarGameManager.reloadScene(null);
        }

        // ------------ ProjectSaveData  -------------------

        public class SSaveData : StarSaveManager.ProtoSave
        {
            /// <summary>
            /// Serializable form that is written and read by the serializer; the fields below are
            /// the live form used during play.
            /// </summary>
            public ProjectSaveData saveData = new ProjectSaveData();

            public List<ProjectInstance> projectInstanceList = null;

            public int  uniqueInstanceId;

            /// <summary>
            /// The evergreen promo strings start empty rather than null.
            /// </summary>
            public SSaveData()
            {
                projectInstanceList                  = new List<ProjectInstance>();
                saveData.evergreenPromo              = new EvergreenPromo();
                saveData.evergreenPromo.currentProjectLocation = string.Empty;
                saveData.evergreenPromo.currentProjectName     = string.Empty;
                saveData.evergreenPromo.currentProjectType     = string.Empty;
                saveData.evergreenPromo.currentRole            = string.Empty;
                saveData.evergreenPromo.currentTemplate        = string.Empty;
            }

            /// <summary>
            /// Rebuilds the saved form from the live list and templates before writing it. Each job
            /// is stored as basic data plus template hash, role id and prefix id, with 0 for none.
            /// Every template flagged isModified is stored too.
            /// </summary>
            public override void Save(ref MemoryStream m)
            {
                // The table is cleared first so jobs removed since the last save are not written.
                saveData.projectTable.Clear();
                
                for (int i = 0; i < projectInstanceList.Count; i++)
                {
                    ProjectInstanceSerializeData data = new ProjectInstanceSerializeData();

                    data.basicData              = projectInstanceList[i].basicData.ToProtoForm();
                    data.projectDefName         = projectInstanceList[i].projectDef.nameHash;
                    data.roleId                 = projectInstanceList[i].role   != null ? projectInstanceList[i].role.id    : 0;
                    data.prefixId               = projectInstanceList[i].prefix != null ? projectInstanceList[i].prefix.id  : 0;

                    saveData.projectTable.Add(data);
                }

                saveData.modifiedProjectDefs.Clear();

                // Templates are read from the manager instance, so a save needs the manager to
                // exist.
                for(int i = 0; i < gtStaticComponent<ProjectManager>.Instance.m_projectDefs.Count; i++)
                {
                    SProjectDef    currProjDef = gtStaticComponent<ProjectManager>.Instance.m_projectDefs[i];

                    if(currProjDef.isModified)
                    {
                        ProjectDef newProjDef = new ProjectDef();

                        newProjDef.name = currProjDef.name;
                        newProjDef.id = currProjDef.nameHash;
                        newProjDef.nameDesc = currProjDef.nameDesc;
                        newProjDef.genre = currProjDef.genre;
                        newProjDef.genreId = currProjDef.genreId;
                        newProjDef.roleName = currProjDef.roleName;
                        newProjDef.platform = currProjDef.platform;

                        ProjectStage newAudStage = new ProjectStage();
                        // Only the first scene of each stage is stored for a modified template.
                        newAudStage.sceneName = currProjDef.auditionStage.scenes[0].name;
                        for(int j = 0; j < currProjDef.auditionStage.pPlacedNpcs.Count; j++)
                        {
                            ProjectPlacedNpc newPlacedNpc = new ProjectPlacedNpc();

                            newPlacedNpc.anchorNodeName = currProjDef.auditionStage.pPlacedNpcs[j].anchorNodeName;
                            newPlacedNpc.flipped = currProjDef.auditionStage.pPlacedNpcs[j].flipped;
                            newPlacedNpc.location = currProjDef.auditionStage.pPlacedNpcs[j].location;
                            newPlacedNpc.npcIndex = currProjDef.auditionStage.pPlacedNpcs[j].npcIndex;

                            newAudStage.placedNpcs.Add(newPlacedNpc);
                        }

                        newProjDef.auditionStage = newAudStage;

                        ProjectStage newWrkStage = new ProjectStage();
                        newWrkStage.sceneName = currProjDef.workingStage.scenes[0].name;

                        for(int j = 0; j < currProjDef.workingStage.pPlacedNpcs.Count; j++)
                        {
                            ProjectPlacedNpc newPlacedNpc = new ProjectPlacedNpc();

                            newPlacedNpc.anchorNodeName = currProjDef.workingStage.pPlacedNpcs[j].anchorNodeName;
                            newPlacedNpc.flipped = currProjDef.workingStage.pPlacedNpcs[j].flipped;
                            newPlacedNpc.location = currProjDef.workingStage.pPlacedNpcs[j].location;
                            newPlacedNpc.npcIndex = currProjDef.workingStage.pPlacedNpcs[j].npcIndex;

                            newWrkStage.placedNpcs.Add(newPlacedNpc);
                        }

                        newProjDef.workingStage = newWrkStage;

                        if(currProjDef.pNpcs != null)
                        {
                            for(int j = 0; j < currProjDef.pNpcs.Count; j++)
                            {
                                ProjectNpc currProjNpc = new ProjectNpc();

                                currProjNpc.npcTypeName = currProjDef.pNpcs[j].npcTypeName;
                                currProjNpc.uniqueId = currProjDef.pNpcs[j].uniqueId;
                                newProjDef.pNpcs.Add(currProjNpc);
                            }
                        }

                        saveData.modifiedProjectDefs.Add(newProjDef);
                    }
                }
                
                // The id counter is saved so ids stay unique after a reload.
                saveData.uniqueInstanceId = uniqueInstanceId;
                
                StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);



                // The base save runs after this data has been written to the stream.
                base.Save(ref m);
            }

            /// <summary>
            /// Reads the saved form, rebuilds each job, then re-applies the stored template edits
            /// onto the live templates.
            /// </summary>
            public override void Load(MemoryStream m)
            {
                saveData = (ProjectSaveData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(ProjectSaveData));

                for (int i = 0; i < saveData.projectTable.Count; i++)
                {
                    ProjectInstance serializedProjectInstance = new ProjectInstance();

                    // Each job is rebuilt through the manager, so templates and roles must already
                    // be imported.
                    serializedProjectInstance = gtStaticComponent<ProjectManager>.Instance.CreateProjectFromSerializedData(serializedProjectInstance, saveData.projectTable[i]);

                    if (serializedProjectInstance != null)
                        projectInstanceList.Add(serializedProjectInstance);
                }

                // Runs after the jobs are rebuilt; jobs hold references to the same template
                // objects, so these edits also reach them.
                for(int i = 0; i < saveData.modifiedProjectDefs.Count; i++)
                {
                    // The template is looked up by saved hash, so a template removed from the
                    // import gives null here.
                    SProjectDef currDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(saveData.modifiedProjectDefs[i].id);
                    if (currDef == null)
                        continue;

                    currDef.name = saveData.modifiedProjectDefs[i].name;
                    currDef.nameDesc = saveData.modifiedProjectDefs[i].nameDesc;
                    currDef.genre = saveData.modifiedProjectDefs[i].genre;
                    currDef.genreId = saveData.modifiedProjectDefs[i].genreId;
                    currDef.roleName = saveData.modifiedProjectDefs[i].roleName;
                    currDef.platform = saveData.modifiedProjectDefs[i].platform;

                    currDef.auditionStage.scenes[0].name = saveData.modifiedProjectDefs[i].auditionStage.sceneName;
                    currDef.auditionStage.scenes[0].hashName = gtHelpers.Hash(saveData.modifiedProjectDefs[i].auditionStage.sceneName);

                    // The template's placed NPCs are replaced by the saved ones, and the count
                    // is synced after the loop.
                    currDef.auditionStage.pPlacedNpcs.Clear();
                    for(int j = 0; j < saveData.modifiedProjectDefs[i].auditionStage.placedNpcs.Count; j++)
                    {
                        SProjectPlacedNpc newPlacedNpc = new SProjectPlacedNpc();

                        newPlacedNpc.anchorNodeName = saveData.modifiedProjectDefs[i].auditionStage.placedNpcs[j].anchorNodeName;
                        newPlacedNpc.flipped = saveData.modifiedProjectDefs[i].auditionStage.placedNpcs[j].flipped;
                        newPlacedNpc.location = saveData.modifiedProjectDefs[i].auditionStage.placedNpcs[j].location;
                        newPlacedNpc.npcIndex = saveData.modifiedProjectDefs[i].auditionStage.placedNpcs[j].npcIndex;

                        currDef.auditionStage.pPlacedNpcs.Add(newPlacedNpc);
                    }
                    currDef.auditionStage.numPlacedNpcs = currDef.auditionStage.pPlacedNpcs.Count;

                    currDef.workingStage.scenes[0].name = saveData.modifiedProjectDefs[i].workingStage.sceneName;
                    currDef.workingStage.scenes[0].hashName = gtHelpers.Hash(saveData.modifiedProjectDefs[i].workingStage.sceneName);

                    currDef.workingStage.pPlacedNpcs.Clear();

                    for(int j = 0; j < saveData.modifiedProjectDefs[i].workingStage.placedNpcs.Count; j++)
                    {
                        SProjectPlacedNpc newPlacedNpc = new SProjectPlacedNpc();

                        newPlacedNpc.anchorNodeName = saveData.modifiedProjectDefs[i].workingStage.placedNpcs[j].anchorNodeName;
                        newPlacedNpc.flipped = saveData.modifiedProjectDefs[i].workingStage.placedNpcs[j].flipped;
                        newPlacedNpc.location = saveData.modifiedProjectDefs[i].workingStage.placedNpcs[j].location;
                        newPlacedNpc.npcIndex = saveData.modifiedProjectDefs[i].workingStage.placedNpcs[j].npcIndex;

                        currDef.workingStage.pPlacedNpcs.Add(newPlacedNpc);
                    }
                    currDef.workingStage.numPlacedNpcs = currDef.workingStage.pPlacedNpcs.Count;

                    // pNpcs is replaced rather than added to, so the saved indices match the list
                    // again.
                    currDef.pNpcs = new List<SProjectNpc>();
                    for(int j = 0; j < saveData.modifiedProjectDefs[i].pNpcs.Count; j++)
                    {
                        SProjectNpc newApc = new SProjectNpc();

                        newApc.npcTypeName = saveData.modifiedProjectDefs[i].pNpcs[j].npcTypeName;
                        newApc.uniqueId = saveData.modifiedProjectDefs[i].pNpcs[j].uniqueId;
                        currDef.pNpcs.Add(newApc);
                    }
                    currDef.numNpcs = currDef.pNpcs.Count;

                    // Flagged again so the next save keeps writing the edited template.
                    currDef.isModified = true;
                }

                // Restores the counter that NextUniqueProjectInstanceId continues from.
                uniqueInstanceId = saveData.uniqueInstanceId;
            }
        }
    }
}
