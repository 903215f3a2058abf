/*
 * Holds the runtime state of one project. ProjectInstanceBasicData carries per-instance values and
 * converts to and from the PlayerSave form. ProjectInstance pairs that data with the definition,
 * role and prefix it uses. ProjectInstanceSerializeData keeps the basic data beside integer
 * identifiers in place of those references. Copying between instances is shallow, so shared
 * objects stay shared.
 */
using System;
using UnityEngine;
using PlayerSave;
using pellaNo.Manager;
using pellaNo.Collections;

namespace pellaNo.GameSystems
{
	public class ProjectInstanceBasicData
	{
		public int uniqueId;
		public int stage;
		public int lastStartedStage;
		public string platformType;
		public double stageStartedTime;
		public uint workingStageDuration;
		
		public float performanceRating;
		public int energyUsed;
		
		// C++ Specific Values
		public string instantTweeterListInfo = string.Empty;
		public string delayTweeterListInfo = string.Empty;

		public float targetPerformanceRating;
		public int auditionBonusThreshold;
		
		// Results Form Stuff
		public string aboveStyleIntro = string.Empty;
		public string belowStyleIntro = string.Empty;
		
		//------------------------------
		// Constructors
		//------------------------------
        public ProjectInstanceBasicData() {} // Needed for Sharing with C++, don't clear the header, c++ will take care of that.
        /// <summary>
        /// Copies field by field from the PlayerSave form; ToProtoForm copies the same set back, so
        /// a field added to only one of the two is lost on a save round trip.
        /// </summary>
        public ProjectInstanceBasicData(PlayerSave.ProjectInstanceBasicData basicData)
        {
            aboveStyleIntro = basicData.aboveStyleIntro;
            auditionBonusThreshold = basicData.auditionBonusThreshold;
            belowStyleIntro = basicData.belowStyleIntro;
            instantTweeterListInfo = basicData.instantTweeterListInfo;
            lastStartedStage = basicData.lastStartedStage;
            performanceRating = basicData.performanceRating;
            platformType = basicData.platformType;
            stage = basicData.stage;
            stageStartedTime = basicData.stageStartedTime;
            targetPerformanceRating = basicData.targetPerformanceRating;
            uniqueId = basicData.uniqueId;
            workingStageDuration = basicData.workingStageDuration;
            energyUsed = basicData.energyUsed;
        }

        /// <summary>
        /// Builds a new PlayerSave object on each call, so later edits to the result do not reach
        /// this instance.
        /// </summary>
        public PlayerSave.ProjectInstanceBasicData  ToProtoForm()
        {
            PlayerSave.ProjectInstanceBasicData prt = new PlayerSave.ProjectInstanceBasicData();
            prt.aboveStyleIntro = aboveStyleIntro;
            prt.auditionBonusThreshold = auditionBonusThreshold;
            prt.belowStyleIntro = belowStyleIntro;
            prt.instantTweeterListInfo = instantTweeterListInfo;
            prt. lastStartedStage = lastStartedStage;
			prt.performanceRating = performanceRating;
            prt.platformType = platformType;
            prt.stage = stage;
            prt.stageStartedTime = stageStartedTime;
            prt.targetPerformanceRating = targetPerformanceRating;
            prt.uniqueId = uniqueId;
            prt.workingStageDuration = workingStageDuration;
            prt.energyUsed = energyUsed;
            return prt;
        }
	}
	
	public class ProjectInstance : ICloneable
	{
		public ProjectInstanceBasicData	basicData;
		
		public SProjectDef projectDef;
		public int taskManagerSlot;
		
		public SProjectRole role;
		public SProjectPrefix prefix;
		
		public bool markedForDeletion = false;
		public bool isProcedural;
		public float relationshipBonus;
		
		public StarConsumableManager.ConsumableType usedConsumable = StarConsumableManager.ConsumableType.None;
		public bool isSocial {
			get {
				// Reads projectDef.platform directly, so it throws NullReferenceException while
				// projectDef is null, as right after Clear.
				return projectDef.platform.Equals("date") || projectDef.platform.Equals("hangout") ;
			}
		}
		
		
		public ProjectInstance()
		{
			// basicData is created here and not in Clear, so Clear never replaces it.
			basicData = new ProjectInstanceBasicData();
			Clear();
		}
		
		/// <summary>
		/// Resets only the definition, slot, role, prefix and deletion flag; basicData,
		/// isProcedural, relationshipBonus and usedConsumable keep their values.
		/// </summary>
		public void Clear()
		{
			projectDef = null;
			taskManagerSlot = 0;
			
			role = null;
			prefix = null;
			
			markedForDeletion = false;
		}		
		
		#region ICloneable
		public object Clone()
		{
			// MemberwiseClone is shallow: the clone shares the basicData, projectDef, role and
			// prefix objects with the original.
			return MemberwiseClone();
		}

        /// <summary>
        /// Since Clone is shallow, after a.Copy(b) both share one basicData, so setting
        /// a.basicData.stage = 3 also changes b.basicData.stage.
        /// </summary>
        public void Copy(ProjectInstance other)
		{
			ProjectInstance otherClone = (ProjectInstance)other.Clone();
			this.projectDef = otherClone.projectDef;
			this.taskManagerSlot = otherClone.taskManagerSlot;
			this.markedForDeletion = otherClone.markedForDeletion;
			this.basicData = otherClone.basicData;
			this.role = otherClone.role;
			this.prefix = otherClone.prefix;
			this.isProcedural = otherClone.isProcedural;
			this.relationshipBonus = otherClone.relationshipBonus;
			this.usedConsumable = otherClone.usedConsumable;
		}
		#endregion
		
	}
	
	public class ProjectInstanceSerializeData
	{
		public ProjectInstanceBasicData basicData;
		public int projectDefName;
		public int roleId;
		public int prefixId;
		public int numSerializedTasks;
	}
}
