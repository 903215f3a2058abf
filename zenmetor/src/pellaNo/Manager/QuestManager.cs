using UnityEngine;
using System;
using System.Collections.Generic;

namespace pellaNo.Manager
{
	//used as part of the data structure to define rewards for quests, their goals, etc
	[Serializable]
	public class QuestRewardData
	{
		//the identifier that determines the type of reward, such as cash or gems
		[Tooltip("The identifier for the type of reward, such as 'cash' or 'gems'.")]
		public string rewardId = string.Empty;
		//the amount of the reward
		[Tooltip("The value of the reward.")]
		public int rewardAmount;
		
		public QuestRewardData()
		{
			rewardId = string.Empty;
			rewardAmount = 0;
		}
		
		public QuestRewardData(string reward_id, int reward_amt)
		{
			rewardId = reward_id;
			rewardAmount = reward_amt;
		}
		
		//convert a serialized reward data object into a quest reward data object
		public QuestRewardData(PlayerSave.QuestRewardData qrd)
		{
			rewardId = qrd.rewardId;
			rewardAmount = qrd.rewardAmount;
		}
		
		//convert the reward data to a form that can be serialized
		public PlayerSave.QuestRewardData ToProtoForm()
		{
			return new PlayerSave.QuestRewardData()
			{
				rewardId = this.rewardId,
				rewardAmount = this.rewardAmount
			};
		}
	}
	
	[Serializable]
	public class QuestVarChangeData
	{
		//the name of the PC variable to change
		[Tooltip("The name of the variable to be changed.")]
		public string variableName = string.Empty;
		//the value to change it to or by
		[Tooltip("The amount that the variable should be set/changed by.")]
		public int variableValue;
		//is the change a set or a change
		[Tooltip("Whether the variable should be Set (have its value become the amount you specify) or chaged (have the amount you specify added to the variable's value).")]
		public VarChangeType changeType;
		
		public QuestVarChangeData()
		{
			variableName = string.Empty;
			changeType = VarChangeType.Set;
			variableValue = 0;
		}
		
		public QuestVarChangeData(string varName, int varValue,
			VarChangeType varChangeType)
		{
			variableName = varName;
			variableValue = varValue;
			changeType = varChangeType;
		}
		
		public QuestVarChangeData(PlayerSave.QuestVarChangeData qvcd)
		{
			variableName = qvcd.variableName;
			variableValue = qvcd.variableValue;
			changeType = (VarChangeType)qvcd.changeType;
		}
		
		public PlayerSave.QuestVarChangeData ToProtoForm()
		{
			return new PlayerSave.QuestVarChangeData()
			{
				variableName = variableName,
				variableValue = variableValue,
				changeType = (int)changeType
			};
		}
	}
	
	[Serializable]
	public class QuestEventData
	{
		//the event type to trigger
		[Tooltip("The name of the type of event that should be triggered.")]
		public string eventType = string.Empty;
		//the list of params to pass to the event
		[Tooltip("The list of parameters that provide the data for the event.")]
		public List<string> eventParams = new List<string>();
		
		public QuestEventData()
		{
		}
		
		public QuestEventData(string evtType, List<string> evtParams)
		{
			eventType = evtType;
			eventParams = evtParams;
		}
		
		public QuestEventData(string evtType)
		{
			eventType = evtType;
		}
		
		public QuestEventData(string evtType, string param0)
		{
			eventType = evtType;
			eventParams.Add(param0);
		}
		public QuestEventData(string evtType, string param0, string param1)
		{
			eventType = evtType;
			eventParams.Add(param0);
			eventParams.Add(param1);
		}
		public QuestEventData(string evtType, string param0, string param1, string param2)
		{
			eventType = evtType;
			eventParams.Add(param0);
			eventParams.Add(param1);
			eventParams.Add(param2);
		}
		
		public QuestEventData(PlayerSave.QuestEventData qed)
		{
			eventType = qed.eventType;
			for(int i = 0; i < qed.eventParams.Count; i++)
			{
				eventParams.Add(qed.eventParams[i]);
			}
		}
		
		public PlayerSave.QuestEventData ToProtoForm()
		{
			PlayerSave.QuestEventData qed = new PlayerSave.QuestEventData();
			qed.eventType = eventType;
			for(int i = 0; i < eventParams.Count; i++)
			{
				qed.eventParams.Add(eventParams[i]);
			}
			return qed;
		}
	}
	
	[Serializable]
	public class QuestOutcome
	{
		//the list of things that should be given to the player
		[Tooltip("The list of rewards to be given upon this outcome being triggered.")]
		public List<QuestRewardData> outcomeRewards = new List<QuestRewardData>();
		//the list of PC variable changes that should happen
		[Tooltip("The list of variable changes to make upon this outcome being triggered.")]
		public List<QuestVarChangeData> outcomeVarChanges = new List<QuestVarChangeData>();
		//the list of events that should be triggered
		[Tooltip("The list of events to trigger upon this outcome being triggered.")]
		public List<QuestEventData> outcomeEvents = new List<QuestEventData>();
		
		public QuestOutcome()
		{
		}
		
		public QuestOutcome(PlayerSave.QuestOutcome qo)
		{
			for(int i = 0; i < qo.outcomeRewards.Count; i++)
			{
				QuestRewardData qrd = new QuestRewardData(qo.outcomeRewards[i]);
				outcomeRewards.Add(qrd);
			}
			
			for(int j = 0; j < qo.outcomeVarChanges.Count; j++)
			{
				QuestVarChangeData qvcd = new QuestVarChangeData(qo.outcomeVarChanges[j]);
				outcomeVarChanges.Add(qvcd);
			}
			
			for(int k = 0; k < qo.outcomeEvents.Count; k++)
			{
				QuestEventData qed = new QuestEventData(qo.outcomeEvents[k]);
				outcomeEvents.Add(qed);
			}
		}
		
		public PlayerSave.QuestOutcome ToProtoForm()
		{
			PlayerSave.QuestOutcome qo = new PlayerSave.QuestOutcome();
			for(int i = 0; i < this.outcomeRewards.Count; i++)
			{
				PlayerSave.QuestRewardData qrd = this.outcomeRewards[i].ToProtoForm();
				qo.outcomeRewards.Add(qrd);
			}
			for(int j = 0; j < this.outcomeVarChanges.Count; j++)
			{
				PlayerSave.QuestVarChangeData qvcd = this.outcomeVarChanges[j].ToProtoForm();
				qo.outcomeVarChanges.Add(qvcd);
			}
			for(int k = 0; k < this.outcomeEvents.Count; k++)
			{
				PlayerSave.QuestEventData qed = this.outcomeEvents[k].ToProtoForm();
				qo.outcomeEvents.Add(qed);
			}
			return qo;
		}
	}
	
	[Serializable]
	public class QuestGoalData
	{
		//data for what happens when the goal is completed
		[Tooltip("The outcome data for what happens when the goal is completed.")]
		public QuestOutcome goalCompletionOutcome;

		//the description text for the quest goal
		[Tooltip("The description text for the quest goal.")]
		public string goalName = string.Empty;
		public string localizedName = string.Empty;
		public string goalShortHand = string.Empty;
		//the name of the type, i.e location or equip_item
		[Tooltip("The name of the type for the goal, i.e. something like location or equip_item.")]
		public string goalTypeName = string.Empty;
		//the amount of times that the goal requirement must be fulfilled before the goal is satisfied
		[Tooltip("The number of times the goal's conditions must be fulfilled in order to complete the goal.")]
		public int goalCompletionRequirement = 1;
		//a number to store whatever the variable/hash value the goal is actually looking for identify instantly, 
		//i.e. if your quest goal was to enter a particular location, this would be the hash id of the location to enter.
		[Tooltip("The main identifier for goal's condition; the specific thing of a type the goal is looking for for completion. i.e. if the goal type is location, this would be the specific location that needs to be entered.")]
		public string goalHashValue1 = string.Empty;
		//very few goals will need a second hash value to store a second variable ,i.e. an item to be equipped
		//and the amount of it
		[Tooltip("Most goals will only need a single identifier, but a few may need a second.")]
		public string goalHashValue2 = string.Empty;
		[Tooltip("Some goals require a value to be within a range in order to be complete (i.e. player's level be within 5 and 10), if the goal requires a range, this would be the minimum value of the range. If 0, the goal does not care about a minimum value.")]
		public int goalValueRangeMin;
		[Tooltip("As above, if the goal has a value range, this is the max value in order to complete the goal. If 0, does not care about a max value.")]
		public int goalValueRangeMax;
		
		/// <summary>
		/// The index of the goal in its parent quest that must be completed
		/// before this goal appears on the quest's TODO list. If -1, the goal
		/// will always be visible once its associated quest begins.
		/// </summary>
		[Tooltip("The index of the goal in the parent quest that must be completed before this goal appears in the quest's TODO box. If negative, the goal is always visible.")]
		public int goalRevealIndex = -1;

		public QuestGoalData()
		{
			
		}
		
		public QuestGoalData(PlayerSave.QuestGoalData qgd)
		{
			this.goalName = qgd.goalName;
			this.localizedName = qgd.localizedName;
			this.goalShortHand = qgd.goalShortHand;
			this.goalCompletionOutcome = new QuestOutcome(qgd.goalCompletionOutcome);
			this.goalTypeName = qgd.goalTypeName;
			this.goalCompletionRequirement = qgd.goalCompletionRequirement;
			this.goalHashValue1 = qgd.goalHashValue1;
			this.goalHashValue2 = qgd.goalHashValue2;
			this.goalValueRangeMin = qgd.goalValueRangeMin;
			this.goalValueRangeMax = qgd.goalValueRangeMax;
			this.goalRevealIndex = qgd.goalRevealIndex;
		}
		
		public PlayerSave.QuestGoalData ToProtoForm()
		{
			return new PlayerSave.QuestGoalData()
			{
				goalName = this.goalName,
				localizedName = this.localizedName,
				goalShortHand = this.goalShortHand,
				goalCompletionOutcome = this.goalCompletionOutcome.ToProtoForm(),
				goalTypeName = this.goalTypeName,
				goalCompletionRequirement = this.goalCompletionRequirement,
				goalHashValue1 = this.goalHashValue1,
				goalHashValue2 = this.goalHashValue2,
				goalValueRangeMin = this.goalValueRangeMin,
				goalValueRangeMax = this.goalValueRangeMax,
				goalRevealIndex = this.goalRevealIndex
			};
		}
	}
	
	[Serializable]
	public class QuestData
	{
		//the name of the quest
		[Tooltip("The name for the quest, both for displaying visually and the name that code will refer to for interacting with the quest.")]
		public string questName = string.Empty;
		public string localizedName = string.Empty;
		//the file name of the quest
		public string fileName = string.Empty;
		//the list of goals necessary to complete the quest
		[Tooltip("The list of quests that must be completed in order for the quest to be successfully completed.")]
		public List<QuestGoalData> questGoals = new List<QuestGoalData>();
		//what happens if this quest is successfully finished
		[Tooltip("The outcome data for what happens if the quest is successfully completed and collected.")]
		public QuestOutcome successOutcome;
		//the amount of time that the player has to finish this quest (in seconds)
		[Tooltip("The time (in seconds) for the quest after it starts until it fails. If 0, the quest can not fail.")]
		public int failTime;
		//if the fail_time refers to a particular unix timestamp rather than a duration
		//i.e. the number 100 could refer to 100 seconds after it's been started
		//or the timestamp for 100 seconds after unix epoch
		[Tooltip("If true, the fail time refers to a specific timestamp rather than a duration (i.e. 1 would refer to 1 second after epoch rather than 1 second after starting).")]
		public bool absoluteTime;
		
		[Tooltip("If false, it is intended that the time remaining for the quest (if it has one) be displayed somewhere in the UI. If true, the remaining time should not be displayed.")]
		public bool hideTimer;
		//what happens if you fail the quest
		[Tooltip("The outcome data for what happens if the quest is failed.")]
		public QuestOutcome failOutcome;
		//what order, if any, the quest should be put in the active quest list 
		//relative to other quests 
		[Tooltip("The priority of the quest. Smaller priority values mean a lower priority, with 0 as the lowest. 5 is the default priority if none is defined.")]
		public int priority = 5;


		public QuestData()
		{
		}
		
		public QuestData(PlayerSave.QuestData qd)
		{
			this.questName = qd.questName;
			this.localizedName = qd.localizedName;
			this.fileName = qd.fileName;
			this.successOutcome = new QuestOutcome(qd.successOutcome);
			this.failTime = qd.failTime;
			this.absoluteTime = qd.absoluteTime;
			this.hideTimer = qd.hideTimer;
			this.failOutcome = new QuestOutcome(qd.failOutcome);
			this.priority = qd.priority;
			
			for(int i = 0; i < qd.questGoals.Count; i++)
			{
				QuestGoalData qgd = new QuestGoalData(qd.questGoals[i]);
				this.questGoals.Add(qgd);
			}
		}
		
		public PlayerSave.QuestData ToProtoForm()
		{
			PlayerSave.QuestData qd = new PlayerSave.QuestData();
			qd.questName = this.questName;
			qd.localizedName = this.localizedName;
			qd.fileName = this.fileName;
			qd.successOutcome = this.successOutcome.ToProtoForm();
			qd.failTime = this.failTime;
			qd.absoluteTime = this.absoluteTime;
			qd.hideTimer = this.hideTimer;
			qd.failOutcome = this.failOutcome.ToProtoForm();
			qd.priority = this.priority;
			
			for(int i = 0; i < questGoals.Count; i++)
			{
				PlayerSave.QuestGoalData qgd = questGoals[i].ToProtoForm();
				qd.questGoals.Add(qgd);
			}
			return qd;
		}
	}

	[Serializable]
	//from the player's perspective of having a copy of the goal in their data and maybe
	//having changed it and also being able to save it
	//does not include actions specified to take place on completion, that will come from the quest_goal_data it links to
	public class ActiveGoal
	{
		//the evergreen version of the goal, only non-null if this goal is not
		//"native" to the project but originally imported from another stage
		public QuestGoalData evergreenGoal;
		//the quest goal data within the QuestGoalHolder
		[NonSerialized]
		public QuestGoalData linkedGoal;
		//the current state of the goal
		public GoalStatus currentStatus;
		//the progress of the player to achieve the goal_count_max (if there is one) for the goal
		public int progressCount;
		
		public ActiveGoal()
		{
			
		}
		
		public ActiveGoal(PlayerSave.ActiveGoal ag)
		{
            currentStatus = (GoalStatus)ag.currentStatus;
			progressCount = ag.progressCount;

			evergreenGoal = ag.evergreenGoal == null ? null : new QuestGoalData(ag.evergreenGoal);
		}

		/// <summary>
		/// Convert this proto from this instance to a serializable version.
		/// </summary>
		public PlayerSave.ActiveGoal ToProtoForm()
		{
			PlayerSave.ActiveGoal ag = new PlayerSave.ActiveGoal();
			ag.evergreenGoal = (this.evergreenGoal == null) ? null : this.evergreenGoal.ToProtoForm();
			ag.currentStatus = (int)this.currentStatus;
			ag.progressCount = this.progressCount;
			return ag;
		}
	}
	
	//can access all of the data for a particular quest, including any changes made in the player's answers
	public class ActiveQuest
	{
		[NonSerialized]
		public QuestData linkedQuest;
		public QuestData evergreenQuest;
		public List<ActiveGoal> activeGoals = new List<ActiveGoal>();
		public int idHash;
		public uint startTime;
		public ActiveQuest()
		{
			
		}
		
		public ActiveQuest(PlayerSave.ActiveQuest aq)
		{
			this.idHash = aq.idHash;
			this.startTime = aq.startTime;
			for(int i = 0; i < aq.activeGoals.Count; i++)
			{
				this.activeGoals.Add(new ActiveGoal(aq.activeGoals[i]));
			}
			if (aq.evergreenQuest != null) {
				this.evergreenQuest = new QuestData(aq.evergreenQuest);
			}
		}

		/// <summary>
		/// An utility method to check if the quest has an active goal that
		/// has is the given status and goal type.
		/// </summary>
		/// <param name="goalType"></param>
		/// <returns></returns>
		public bool hasGoalType(GoalStatus status, string goalType)
		{
			foreach (ActiveGoal goal in this.activeGoals) {
				if (goal.currentStatus == status
                    && goal.linkedGoal.goalTypeName == goalType)
                {
					return true;
				}
			}
			return false;
		}
        
		public bool hasAvailableProjectGoal()
		{
			bool hasProject = false;
			for(int i = this.activeGoals.Count - 1; i >= 0; i--)
			{
				if(!hasProject) {
					GoalStatus goalStatus = this.activeGoals[i].currentStatus;
					if(this.activeGoals[i].linkedGoal.goalTypeName.Equals("project") &&
						goalStatus == GoalStatus.Incomplete) {
						hasProject = true;
					}
				} else {
					GoalStatus goalStatus = this.activeGoals[i].currentStatus;
					if(this.activeGoals[i].linkedGoal.goalTypeName.Equals("time") &&
						goalStatus == GoalStatus.Incomplete) {
						return false;
					}
				}
			}
			return hasProject;
		}

		public PlayerSave.ActiveQuest ToProtoForm()
		{
			PlayerSave.ActiveQuest aq = new PlayerSave.ActiveQuest();
			aq.idHash = this.idHash;
			aq.startTime = this.startTime;
			for(int i = 0; i < this.activeGoals.Count; i++)
			{
				PlayerSave.ActiveGoal ag = this.activeGoals[i].ToProtoForm();
				aq.activeGoals.Add(ag);
			}
			if (this.evergreenQuest != null) {
				aq.evergreenQuest = this.evergreenQuest.ToProtoForm();
			} else {
				aq.evergreenQuest = null;
			}
			return aq;
		}
		
	}
}
