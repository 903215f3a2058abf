/*
 * A ProjectController whose gate checks for loading, rewards and prefixes always pass, while its
 * random role and prefix selection, unknown-stage and audition-threshold hooks always return
 * false. Most other hooks have empty bodies. The only override with behaviour is OnPreSceneChange,
 * which passes the scene name and the next project ID to the ProjectManager.
 */
using pellaNo.GameSystems;
using System.CodeDom;
using UnityEngine;

namespace pellaNo.Manager
{
    public class DefaultProjectController : ProjectController
    {
        public DefaultProjectController() { }

        public override bool ProjectShouldBeLoaded(int projectDefName)
        {
            // Every project definition ID is accepted, so no project is filtered out at load time.
            return true;
        }

        public override bool CanPresentProjectRewards(ProjectInstance projectInstance)
        {
            return true;
        }

        public override void CompletedProjectSerializedIn(ProjectInstance projectInstance)
        {

        }

        public override bool ShouldProjectSetPrefix(ProjectInstance projectInstance,
            SProjectPrefix prefix)
        {
            // Neither argument is inspected, so any prefix is accepted for any project instance,
            // even when either is null.
            return true;
        }

        public override void OnPreSceneChange(string sceneName)
        {
            // The ID is fetched at call time, just before the scene switch, and passed along with
            // the scene name.
            this.ProjectManager.LoadedNewScene(sceneName, this.ProjectManager.GetNextProjectID());
        }

        public override void StartController()
        {

        }

        public override void PresentProjectRewards(ProjectInstance projectInstance)
        {

        }

        public override void PresentAuditionBonusPoints(ProjectInstance projectInstance,
            SProjectStage stage)
        {
        }

        public override bool HandleUnknownStage(ProjectInstance projectInstance, int stageID)
        {
            // Returns false for every stage ID without reading the project instance.
            return false;
        }

        public override void HandleTutorialProjectsCreation(ProjectInstance projectInstance)
        {

        }

        public override void LoadProjectLocation(ProjectInstance projectInstance,
            SProjectStageScene loc)
        {

        }

        public override void ProjectInstanceCreated(ProjectInstance projectInstance)
        {

        }

        public override void ProjectStarted(ProjectInstance projectInstance)
        {
        }

        public override void ProjectCompleted(ProjectInstance newProjectInstance, EProjectType project,
            SProjectStage stage)
        {

        }

        public override void ShowStarnewItem(ProjectInstance projectInstance, SProjectStage stage)
        {

        }

        public override void EmotionateRoom(ProjectInstance projectInstance, int emotion,
            bool includePc)
        {

        }

        public override void CalculateTotalPoints(ProjectInstance activeProject)
        {

        }

        public override void HandlePlacedNpcs(ProjectInstance activeProject, SProjectStage stage)
        {
        }

        public override void SetSceneVariablesForProject(ProjectInstance projectInstance)
        {
        }

        public override bool SelectRandomRole(SProjectRole role, int minTime, float fameModifier)
        {
            // Returns false without reading role, minTime or fameModifier.
            return false;
        }

        public override bool SelectRandomPrefix(SProjectPrefix prefix, float fameModifier)
        {
            // Returns false without reading the prefix or fameModifier.
            return false;
        }

        public override bool HandleAuditionThreshold(
            SAuditionThreshold auditionThreshold,
            SProjectDef projectDef,
            ref int minProficiency,
            ref int maxProficiency)
        {
            // minProficiency and maxProficiency are never assigned, so callers get back the values
            // they passed in.
            return false;
        }

        public override void SetupFakeTweet(ProjectInstance projectInstance)
        {
        }

        public override void HandleProjectVariable(ProjectInstance projectInstance,
            int varName, string varValue)
        {
        }

        public override void ShowStarnewWaitForOpening(ProjectInstance projectInstance)
        {
        }
    }
}
