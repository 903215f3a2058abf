/*
 * Defines plain data holders for tasks. TaskDefinition groups identifiers, text, cooldown and
 * click counts with lists of TaskCurrency costs and rewards, TaskVarReq requirements,
 * TaskVarChange changes and TaskEvent events. The hash properties call gtHelpers.Hash on the
 * current string on every read instead of storing a value, so they follow later changes to the
 * names. TaskSaveData holds a task's saved progress and converts to and from
 * PlayerSave.TaskSaveData by copying its four fields.
 */
using System;
using System.Collections.Generic;
using PlayerSave;

namespace pellaNo.GameSystems
{
	public class TaskCurrency
	{
		public TaskCurrency() { }

		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		
		private int amount;
		public int Amount
		{
			get { return amount; }
			set { amount = value; }
		}
	}

	public class TaskEvent
	{
		public TaskEvent() { }

		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Parameters are held as object, so a list may mix values of any type.
		/// </summary>
		private List<object> eventParams;
		public List<object> EventParams
		{
			get { return eventParams; }
			set { eventParams = value; }
		}
	}

	public class TaskVarChange
	{
		public TaskVarChange() { }

		private string name;
		public string Name
		{ 
			get { return name; }
			set { name = value; }
		}

		public int NameHash
		{
			// Recomputed from name on every read, so it always matches the current Name.
			get { return gtHelpers.Hash( name ); }
		}

		private string type;
		public string Type
		{ 
			get { return type; }
			set { type = value; }
		}

		private int amount;
		public int Amount
		{ 
			get { return amount; }
			set { amount = value; }
		}
	}

	public class TaskVarReq
	{
		public TaskVarReq() { }

		private string name;
		public string Name
		{ 
			get { return name; }
			set { name = value; }
		}

		public int NameHash
		{ 
			get { return gtHelpers.Hash( name ); }
		}

		private int min;
		public int Min
		{ 
			get { return min; }
			set { min = value; }
		}

		private int max;
		public int Max
		{ 
			get { return max; }
			set { max = value; }
		}
	}

	public class TaskDefinition
	{
		#region Data
		public TaskDefinition() { }
		
		private string sceneName;
		public string SceneName
		{
			get { return sceneName; }
			set { sceneName = value; }
		}

		private string taskId;
		public string TaskId 
		{ 
			get { return taskId; } 
			set { taskId = value; }
		}

		public int TaskIdHash
		{
			get { return gtHelpers.Hash( TaskId ); }
		}

		/// <summary>
		/// Combines scene and task id: SceneName "Farm" and TaskId "Well" give "Farm_Well".
		/// UniqueIdHash hashes this combined string, so the same TaskId in two scenes is hashed
		/// from different strings.
		/// </summary>
		public string UniqueId
		{ 
			get { return SceneName + "_" + TaskId; }
		}

		public int UniqueIdHash
		{ 
			get { return gtHelpers.Hash( UniqueId ); }
		}

		private string categoryId;
		public string CategoryId 
		{ 
			get { return categoryId; }
			set { categoryId = value; }
		}

		public int CategoryIdHash
		{ 
			get { return gtHelpers.Hash( CategoryId ); }
		}

		private string prevTaskId;
		public string PrevTaskId 
		{ 
			get { return prevTaskId; }
			set { prevTaskId = value; }
		}

		public int PrevTaskIdHash
		{
			get { return gtHelpers.Hash( PrevTaskId ); }
		}

		private string text;
		public string Text 
		{ 
			get { return text; }
			set { text = value; }
		}

		private int cooldown;
		public int Cooldown 
		{ 
			get { return cooldown; }
			set { cooldown = value; }
		}

		private int totalClicks;
		public int TotalClicks 
		{ 
			get { return totalClicks; }
			set { totalClicks = value; }
		}

		private List<TaskCurrency> perClickCosts;
		public List<TaskCurrency> PerClickCosts 
		{
			get { return perClickCosts; }
			set { perClickCosts = value; }
		}

		private List<TaskCurrency> firstTimeCosts;
		public List<TaskCurrency> FirstTimeCosts 
		{ 
			get { return firstTimeCosts; }
			set { firstTimeCosts = value; }
		}

		private List<TaskVarReq> varReqs;
		public List<TaskVarReq> VarReqs
		{
			get { return varReqs; }
			set { varReqs = value; }
		}

		private List<TaskVarChange> varChanges;
		public List<TaskVarChange> VarChanges
		{
			get { return varChanges; }
			set { varChanges = value; }
		}

		private List<TaskCurrency> rewards;
		public List<TaskCurrency> Rewards 
		{ 
			get { return rewards; }
			set { rewards = value; }
		}

		private List<TaskEvent> events;
		public List<TaskEvent> Events 
		{ 
			get { return events; }
			set { events = value; }
		}
		#endregion
	}

	/// <summary>
	/// The constructor and ToProtoForm copy the same four fields each way, so a field added here
	/// and not to both would be lost on conversion.
	/// </summary>
	[System.Serializable]
	public class TaskSaveData
	{
		public int totalClicks;
		public uint cooldownLeft;
		public bool isActive;
		public bool isDisabled;

		public TaskSaveData()
		{
		}

		public TaskSaveData( PlayerSave.TaskSaveData tsd )
		{
			totalClicks = tsd.totalClicks;
			cooldownLeft = tsd.cooldownLeft;
			isActive = tsd.isActive;
			isDisabled = tsd.isDisabled;
		}

		/// <summary>
		/// Builds a new PlayerSave.TaskSaveData on each call rather than reusing one.
		/// </summary>
		public PlayerSave.TaskSaveData ToProtoForm()
		{
			return new PlayerSave.TaskSaveData() {
				totalClicks = totalClicks,
				cooldownLeft = cooldownLeft,
				isActive = isActive,
				isDisabled = isDisabled
			};
		}
	}
}
