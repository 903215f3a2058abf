/*
 * Loads task definitions from JSON files and keeps every registered task in at most one of three
 * lists: active, available or unavailable. Tasks are matched to a definition when registered. Once
 * their category has been started, they are sorted into a list by their own IsActive and
 * IsDisabled state. Each frame, unavailable tasks that report themselves available are promoted.
 * Promotion respects each category's cap on active tasks and allows only one active task per game
 * object. Completion runs the registered callbacks, then moves along prev_task_id chains. Category
 * progress is saved through the protobuf save system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using MiniJSON;
using ProtoBuf;
using pellaNo.GameSystems;
using pellaNo.Collections;
using pellaNo.Utilities;
using pellaNo.Objects;
using pellaNo.UI;

namespace pellaNo.Manager
{
	public class gtTaskManager : gtStaticComponent<gtTaskManager>
	{
		/// <summary>
		/// Signature of the listeners run by TaskCompleted, in the order they were added, before
		/// any chain or list handling happens.
		/// </summary>
		public delegate void TaskCompletedCallback(Task task);

		/// <summary>
		/// One parsed task JSON file. OnPreSceneChange matches it against scene names by Filename.
		/// </summary>
		public class LoadedTaskFile
		{
			private string filename;
			private List<TaskDefinition> definitions;

			/// <summary>
			/// The filename of the task file without the extension.
			/// </summary>
			public string Filename
			{
				get { return filename; }
				set { filename = value; }
			}
			/// <summary>
			/// Returns the TaskDefinitions of tasks from the file.
			/// </summary>
			public List<TaskDefinition> Definitions
			{
				get { return definitions; }
				set { definitions = value; }
			}
		}

		/// <summary>
		/// A started category, optionally tied to a project. It owns the per-task save records for
		/// its tasks, keyed by TaskIdHash.
		/// </summary>
		public class ActiveCategory
		{
			public int maxActiveTasks;
			public int activeCategoryId;
			public int activeProjectId;
			public TaskTypes activeCategoryType;
			
			public gtHashTable<TaskSaveData> taskSaveData; // TaskName compressed to an int -> TaskSaveData.

			public ActiveCategory()
			{
				taskSaveData = new gtHashTable<TaskSaveData>();
			}

			/// <summary>
			/// Rebuilds the runtime form from a loaded protobuf record. Every key/value pair
			/// becomes a fresh TaskSaveData in the hash table.
			/// </summary>
			public ActiveCategory(PlayerSave.ActiveCategory ac)
			{
				taskSaveData = new gtHashTable<TaskSaveData>();
				maxActiveTasks = ac.maxActiveTasks;
				activeCategoryId = ac.activeCategoryId;
				activeProjectId = ac.activeProjectId;
				activeCategoryType = (TaskTypes)ac.activeCategoryType;

				for (int i = 0; i < ac.taskSaveData.Count; i++)
				{
					TaskSaveData t = new TaskSaveData(ac.taskSaveData[i].value);
					taskSaveData.Add(ac.taskSaveData[i].key, t);
				}
			}

			/// <summary>
			/// Reverse of the proto constructor. Each table entry is flattened into an
			/// IntTaskSaveDataPair so it can be serialized.
			/// </summary>
			public PlayerSave.ActiveCategory ToProtoForm()
			{
				PlayerSave.ActiveCategory ac = new PlayerSave.ActiveCategory();
				ac.maxActiveTasks = maxActiveTasks;
				ac.activeCategoryId = activeCategoryId;
				ac.activeProjectId = activeProjectId;
				ac.activeCategoryType = (int)activeCategoryType;

				foreach (int key in taskSaveData.Keys)
				{
					PlayerSave.TaskSaveData t = taskSaveData[key].ToProtoForm();
					PlayerSave.IntTaskSaveDataPair p = new PlayerSave.IntTaskSaveDataPair();
					p.key = key;
					p.value = t;
					ac.taskSaveData.Add(p);
				}

				return ac;
			}
		}

		/// <summary>
		/// Bridges the list of ActiveCategory objects to the protobuf record written by the save
		/// system.
		/// </summary>
		public class TaskManagerSaveData : StarSaveManager.ProtoSave
		{
			PlayerSave.TaskManagerSaveData saveData = new PlayerSave.TaskManagerSaveData();
			public List<ActiveCategory> activeCategories;

			public TaskManagerSaveData()
			{
				activeCategories = new List<ActiveCategory>();
			}

			public override void Save (ref MemoryStream m)
			{
				// The proto list is rebuilt from scratch on every save, so repeated saves do not
				// accumulate duplicate categories.
				saveData.activeCategories.Clear();
				for (int i = 0; i < activeCategories.Count; i++)
				{
					PlayerSave.ActiveCategory ac = activeCategories[i].ToProtoForm();
					saveData.activeCategories.Add(ac);

				}
				StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
				base.Save (ref m);
			}
			
			/// <summary>
			/// Loaded categories are appended to activeCategories rather than replacing them.
			/// </summary>
			public override void Load (MemoryStream m)
			{
				saveData = (PlayerSave.TaskManagerSaveData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.TaskManagerSaveData));
				for (int i = 0; i < saveData.activeCategories.Count; i++)
				{
					ActiveCategory ac = new ActiveCategory(saveData.activeCategories[i]);
					activeCategories.Add(ac);
				}
			}
		}

		/// <summary>
		/// Shared by StartCategory, EndCategory, GetActiveCategory and TaskCompleted; those methods
		/// set markForSave here to request a write.
		/// </summary>
		public TaskManagerSaveData saveData;

		/// <summary>
		/// Set as a side effect of LoadTaskFile, which OnPreSceneChange relies on to learn which
		/// file was just loaded.
		/// </summary>
		private LoadedTaskFile activeTaskFile;
		private LoadedTaskFile sharedTaskFile;
		public string TaskSrcFolder;
		private List<LoadedTaskFile> loadedTaskFiles = new List<LoadedTaskFile>();

		/// <summary>
		/// Every task in registeredTasks is in at most one of the three state lists; the Move
		/// methods remove a task from the other two before adding it.
		/// </summary>
		private List<Task> registeredTasks = new List<Task>();
		private List<Task> activeTasks = new List<Task>();
		private List<Task> availableTasks = new List<Task>();
		private List<Task> unavailableTasks = new List<Task>();

		private List<TaskCompletedCallback> taskCompleteCallbacks = new List<TaskCompletedCallback>();

		/// <summary>
		/// Picks the shared file and the file named after the new scene from those already loaded.
		/// Any that are missing are loaded now, so SetTaskDefinition can search both.
		/// </summary>
		public override void OnPreSceneChange(string sceneName)
		{
			activeTaskFile = null;
			for (int i = 0; i < loadedTaskFiles.Count; i++)
			{
				if ("shared_tasks" == loadedTaskFiles[i].Filename)
				{
					sharedTaskFile = loadedTaskFiles[i];
				}
				if (sceneName == loadedTaskFiles[i].Filename)
				{
					activeTaskFile = loadedTaskFiles[i];
				}
			}

			if (sharedTaskFile == null)
			{
				// LoadTaskFile stores its result in activeTaskFile, so the next two lines move
				// that result into sharedTaskFile and clear the slot for the scene file.
				LoadTaskFile("shared_tasks", "sharedtasks");

				sharedTaskFile = activeTaskFile;
				activeTaskFile = null;
			}
			
			if (activeTaskFile == null)
			{
				LoadTaskFile(sceneName, sceneName);
			}
		}

		/// <summary>
		/// Promotes unavailable tasks once they report themselves available.
		/// </summary>
		protected override void OnUpdate()
		{
			for (int i = 0; i < unavailableTasks.Count; i++)
			{
				Task t = unavailableTasks[i];
				if (t.IsAvailable())
				{
					if (TaskBecameAvailable(t))
					{
						// TaskBecameAvailable returned true, so the task has left unavailableTasks
						// and the list shifted left; stepping back keeps the next task from being
						// skipped.
						i--;
					}
				}
			}
		}

		/// <summary>
		/// Registering under a key hands the object to the save system, which fills it with any
		/// stored categories.
		/// </summary>
		protected override void OnAwake()
		{
			if (StarProtoBufSerialization.Exists())
			{
				saveData = new TaskManagerSaveData();
				StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("TMSD", "TASK_MANAGER_DATA", saveData);
			}
		}

		public void AddTaskCompleteCallback(TaskCompletedCallback callback)
		{
			taskCompleteCallbacks.Add(callback);
		}

		public void RemoveTaskCompleteCallback(TaskCompletedCallback callback)
		{
			taskCompleteCallbacks.Remove(callback);
		}

		/// <summary>
		/// Returns the completion callback the task should invoke, or null when no definition
		/// matches its TaskDefinitionId. A task whose category has not started stays registered but
		/// is in no list until StartCategory is called.
		/// </summary>
		public TaskCompletedCallback RegisterTask(Task task, int projectId)
		{
			bool success = SetTaskDefinition(task);
			if (!success)
			{
				return null;
			}

			registeredTasks.Add(task);

			ActiveCategory ac = GetActiveCategory(task.Definition.CategoryIdHash, projectId);
			if (ac != null)
			{
				SetTaskSaveData(task, ac);

				// Disabled tasks that are not active join no list, so OnUpdate never promotes
				// them.
				if (task.IsActive())
				{
					MoveTaskToActive(task);
				}
				else if (!task.IsDisabled())
				{
					MoveTaskToUnavailable(task);
				}
			}

			return new TaskCompletedCallback(TaskCompleted);
		}

		/// <summary>
		/// Searches the shared file first, then the scene file; when both hold the same TaskId, the
		/// scene file's definition wins.
		/// </summary>
		private bool SetTaskDefinition(Task task)
		{
			if (sharedTaskFile != null)
			{
				for (int i = 0; i < sharedTaskFile.Definitions.Count; i++)
				{
					if (sharedTaskFile.Definitions[i].TaskId == task.TaskDefinitionId)
					{
						task.Definition = sharedTaskFile.Definitions[i];
						break;
					}
				}
			}
			if (activeTaskFile != null)
			{
				for (int i = 0; i < activeTaskFile.Definitions.Count; i++)
				{
					if (activeTaskFile.Definitions[i].TaskId == task.TaskDefinitionId)
					{
						task.Definition = activeTaskFile.Definitions[i];
						break;
					}
				}
			}

			if (task.Definition == null)
			{
				gtLogger.LogError("manager", "Could not find a task definition with the id \"{0}\" in the task JSON file \"{1}\"", task.TaskDefinitionId, activeTaskFile != null ? activeTaskFile.Filename : null);
				return false;	
			}
			return true;
		}

		/// <summary>
		/// Reuses the category's stored record for this task if one exists, otherwise creates and
		/// stores an empty one. The task and the category then share the same object.
		/// </summary>
		private void SetTaskSaveData(Task task, ActiveCategory activeCategory)
		{
			TaskSaveData saveData = activeCategory.taskSaveData[task.Definition.TaskIdHash];
			if (saveData == null)
			{
				saveData = new TaskSaveData();
				activeCategory.taskSaveData.Add(task.Definition.TaskIdHash, saveData);
			}

			task.SaveData = saveData;
		}

		/// <summary>
		/// Drops the task from every list, so it is never promoted or completed through this
		/// manager again.
		/// </summary>
		public void UnRegisterTask(Task task)
		{
			registeredTasks.Remove(task);
			activeTasks.Remove(task);
			availableTasks.Remove(task);
			unavailableTasks.Remove(task);
		}

		/// <summary>
		/// Creates the category record and sorts its already registered tasks into lists. With the
		/// default maxActiveTasks of int.MaxValue, TaskBecameAvailable never caps promotion.
		/// </summary>
		public void StartCategory(TaskTypes categoryType, int categoryId, int projectId = 0, int maxActiveTasks = int.MaxValue)
		{
			// Marked for save even when the early return below fires.
			saveData.markForSave = true;

			// Don't start a task that has already started.
			if (GetActiveCategory(categoryId, projectId) != null) return;

			ActiveCategory activeCategory = new ActiveCategory();
			activeCategory.activeCategoryId = categoryId;
			activeCategory.activeProjectId = projectId;
			activeCategory.activeCategoryType = categoryType;
			activeCategory.maxActiveTasks = maxActiveTasks;
			saveData.activeCategories.Add(activeCategory);

			List<Task> list = GetTasksByCategory(categoryId);

			for (int i = 0; i < list.Count; i++)
			{
				Task t = list[i];
				SetTaskSaveData(t, activeCategory);

				if (t.IsActive())
				{
					MoveTaskToActive(t);
				}
				else if (!t.IsDisabled())
				{
					MoveTaskToUnavailable(t);
				}
			}
		}

		/// <summary>
		/// Tasks of the category leave all state lists but stay registered, so RegisterTask need
		/// not be called again if the category restarts.
		/// </summary>
		public void EndCategory(int categoryId, int projectId)
		{
			List<Task> bla = GetTasksByCategory(categoryId);
			for (int i = 0; i < bla.Count; i++)
			{
				RemoveTaskFromLists(bla[i]);
			}
			saveData.markForSave = true;

			saveData.activeCategories.Remove(GetActiveCategory(categoryId, projectId));
		}

		// Get All Tasks/Categories 

		public Task GetTaskById(string taskId)
		{
			for (int i = 0; i < registeredTasks.Count; i++)
			{
				Task t = registeredTasks[i];
				if (t.Definition.TaskId == taskId)
				{
					return t;
				}
			}

			return null;
		}

		public List<Task> GetTasksByCategory(int categoryId)
		{
			List<Task> list = new List<Task>();
			for (int i = 0; i < registeredTasks.Count; i++)
			{
				Task t = registeredTasks[i];
				if (t.Definition.CategoryIdHash == categoryId)
				{
					list.Add(t);
				}
			}
			
			return list;
		}

		/// <summary>
		/// Follows prev_task_id links backwards through registered tasks and returns the furthest
		/// one reached. Example: C←B←A yields A for C; a task with no registered predecessor yields
		/// null.
		/// </summary>
		public Task FindRootParent(Task task)
		{
			string prevId = task.Definition.PrevTaskId;
			Task prev = null;

			while (!string.IsNullOrEmpty(prevId))
			{
				Task found = GetTaskById(prevId);
				if (found == null) break;
				prev = found;
				prevId = prev.Definition.PrevTaskId;
			}

			return prev;
		}

		/// <summary>
		/// Returns the first registered task whose PrevTaskId names this task; only one successor
		/// per task is followed.
		/// </summary>
		private Task GetChildTask(Task parent)
		{
			for (int i = 0; i < registeredTasks.Count; i++)
			{
				Task t = registeredTasks[i];
				if (t.Definition.PrevTaskId == parent.Definition.TaskId)
				{
					return t;
				}
			}
			
			return null;
		}

		/// <summary>
		/// Matches on category id and returns the first match in list order. A category started
		/// with project 0 matches any projectId; one started with project 7 matches only 7.
		/// Example: with only (5, 7) stored, (5, 7) finds it but (5, 0) returns null.
		/// </summary>
		private ActiveCategory GetActiveCategory(int categoryId, int projectId)
		{
			for (int i = 0; i < saveData.activeCategories.Count; i++)
			{
				if (saveData.activeCategories[i].activeCategoryId == categoryId)
				{
					if (saveData.activeCategories[i].activeProjectId == projectId && saveData.activeCategories[i].activeProjectId != 0)
					{
						return saveData.activeCategories[i];
					}
					else if (saveData.activeCategories[i].activeProjectId == 0)
					{
						return saveData.activeCategories[i];
					}
				}
			}
			return null;
		}

		private List<Task> GetActiveCategoryTasks(int categoryId, List<Task> list)
		{
			List<Task> bla = new List<Task>();
			// Get activeTasks that are in activeCategory.
			for (int i = 0; i < list.Count; i++)
			{
				if (categoryId == list[i].Definition.CategoryIdHash)
				{
					bla.Add(list[i]);
				}
			}

			return bla;
		}

		/// <summary>
		/// Runs listeners, then advances along a chain if a successor exists. Otherwise it returns
		/// to the chain's root and files that task by its own availability.
		/// </summary>
		private void TaskCompleted(Task task)
		{
			saveData.markForSave = true;

			for (int i = 0; i < taskCompleteCallbacks.Count; i++)
			{
				taskCompleteCallbacks[i].Invoke(task);
			}

			Task child = GetChildTask(task); // Checks if there is any child tasks	
			if (child != null)
			{
				task.SetDisabled(true);
				child.SetDisabled(false);
				RemoveTaskFromLists(task);
				MoveTaskToActive(child);
				return;
			}

			Task parent = FindRootParent(task);
			if (parent != null)
			{
				task.SetDisabled(true);
				parent.SetDisabled(false);
				RemoveTaskFromLists(task);
				task = parent;
			}

			// Check if there is an active Project/Category.
			ActiveCategory activeCategory = null;

			// The category is looked up under the current project's name hash, or under project 0
			// when no project is active.
			if (ProjectManager.Instance.CurrActiveProject != null)
			{
				activeCategory = GetActiveCategory(task.Definition.CategoryIdHash, ProjectManager.Instance.CurrActiveProject.projectDef.nameHash);
			}
			else activeCategory = GetActiveCategory(task.Definition.CategoryIdHash, 0);

			if (activeCategory == null) return;

			// This task was a project that just got completed,
			// so we set a random quest from this project active.
			if (activeCategory.activeCategoryType == TaskTypes.Project)
			{
				// Runs while the completed task is still in activeTasks and absent from
				// availableTasks, so it cannot be the one picked.
				SetRandomTaskActive(task.Definition.CategoryIdHash);
			}

			// If this task has a cooldown
			// Move task active -> available/unavailable
			if (task.IsAvailable())
			{
				MoveTaskToAvailable(task);
			}
			else
			{
				MoveTaskToUnavailable(task);
			}
		}

		/// <summary>
		/// Picks a random available task of the category and activates it. A pick that fails
		/// because its game object already has an active task is dropped and another is drawn,
		/// until one succeeds or none remain.
		/// </summary>
		private void SetRandomTaskActive(int categoryId)
		{
			saveData.markForSave = true;

			List<Task> list = GetActiveCategoryTasks(categoryId, availableTasks);
			if (list.Count == 0)
			{
				return;
			}

			Task task = list[UnityEngine.Random.Range(0, list.Count)];
			while (!MoveTaskToActive(task))
			{
				list.Remove(task);
				if (list.Count == 0) return;
				task = list[UnityEngine.Random.Range(0, list.Count)];	
			}
		}

		/// <summary>
		/// Returns true when the task is active afterwards, including when it already was.
		/// </summary>
		private bool MoveTaskToActive(Task task)
		{
			if (activeTasks.Contains(task)) return true;

			// Check for active tasks that are the same 'object' but different task ids.
			// (Used for games like popout where objects in the scene have multiple tasks where only one is active at a time)
			for (int j = 0; j < activeTasks.Count; j++)
			{
				if (activeTasks[j].gameObject == task.gameObject)
				{
					return false;
				}
			}

			task.SetActive(true);
			availableTasks.Remove(task);
			unavailableTasks.Remove(task);
			activeTasks.Add(task);

			return true;
		}

		/// <summary>
		/// No-op if already available; otherwise it deactivates the task and clears it from the
		/// other lists.
		/// </summary>
		private void MoveTaskToAvailable(Task task)
		{
			if (availableTasks.Contains(task)) return;

			task.SetActive(false);
			activeTasks.Remove(task);
			unavailableTasks.Remove(task);
			availableTasks.Add(task);
		}

		/// <summary>
		/// Same pattern as MoveTaskToAvailable, targeting the unavailable list.
		/// </summary>
		private void MoveTaskToUnavailable(Task task)
		{
			if (unavailableTasks.Contains(task)) return;

			task.SetActive(false);
			availableTasks.Remove(task);
			activeTasks.Remove(task);
			unavailableTasks.Add(task);
		}

		private void RemoveTaskFromLists(Task task)
		{
			task.SetActive(false);
			activeTasks.Remove(task);
			availableTasks.Remove(task);
			unavailableTasks.Remove(task);
		}
		
		/// <summary>
		/// Returns false when the task stays in unavailableTasks, either because its category is
		/// not started for the current project or because MoveTaskToActive refused it.
		/// </summary>
		private bool TaskBecameAvailable(Task task)
		{
			saveData.markForSave = true;

			ActiveCategory activeCategory = null;
			
			if (ProjectManager.Instance.CurrActiveProject != null)
			{
				activeCategory = GetActiveCategory(task.Definition.CategoryIdHash, ProjectManager.Instance.CurrActiveProject.projectDef.nameHash);
			}
			else activeCategory = GetActiveCategory(task.Definition.CategoryIdHash, 0);
			if (activeCategory == null) return false;

			List<Task> activeTasksInCategory = GetActiveCategoryTasks(activeCategory.activeCategoryId, activeTasks);
			// Example: with maxActiveTasks 2 and two active tasks in the category, the task is
			// parked in availableTasks instead.
			if (activeTasksInCategory.Count < activeCategory.maxActiveTasks)
			{	
				return MoveTaskToActive(task);
			}
			else
			{
				MoveTaskToAvailable(task);
			}
			return true;
		}

		private void ClearRegisteredTasks()
		{	
			registeredTasks.Clear();
			activeTasks.Clear();
			availableTasks.Clear();
			unavailableTasks.Clear();
		}

		/// <summary>
		/// Adds a task JSON file to the list of loaded task files to be parsed by the TaskManager. This function should be called for each scene after loading.
		/// </summary>
		/// <param name="filename">The filename of the task file to be parsed.</param>
		public void LoadTaskFile(string filename, string bundleName)
		{
			// A file is only read once per filename; later calls keep the existing parse and leave
			// activeTaskFile unchanged.
			foreach (var loadedFile in loadedTaskFiles)
			{
				if (loadedFile.Filename == filename)
				{
					return;
				}
			}

			TextAsset file = null;

			// Tries the "tasks" asset bundle first and falls back to the TaskSrcFolder resource
			// folder. If both fail, it returns without logging here.
			file = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>("tasks", filename);
			if (file == null)
			{
				BlErrorCode error = gtFileManager.LoadTextFileFromResource(TaskSrcFolder, filename, out file);
				if (error != BlErrorCode.kSuccess) return;
			}

			Dictionary<string, object> dict = null;
			try
			{
				dict = (Dictionary<string, object>)Json.Deserialize(file.text);
			}
			catch (Exception e)
			{
				gtLogger.LogError("manager", "Failed to parse the task JSON file \"{0}\": {1}", filename, e.Message);
			}

			if (dict != null)
			{
				LoadedTaskFile ltf = new LoadedTaskFile();
				ltf.Filename = filename;
				ltf.Definitions = ParseTaskJson(dict, filename);
				loadedTaskFiles.Add(ltf);

				// Only a successful parse updates activeTaskFile; on failure the previous value is
				// kept.
				activeTaskFile = ltf;
			}
			else
			{
				gtLogger.LogError("manager", "The task JSON file \"{0}\" could not be parsed", filename);
			}
		}

		/// <summary>
		/// Each top-level key is a task id whose value is an object of fields. Optional sections
		/// absent from the JSON become empty lists, so callers never see null collections.
		/// </summary>
		private List<TaskDefinition> ParseTaskJson(Dictionary<string, object> json, string filename)
		{
			List<TaskDefinition> defs = new List<TaskDefinition>();

			// Go through tasks in JSON file
			foreach(KeyValuePair<string, object> p in json)
			{
				string taskName = p.Key;
				Dictionary<string, object> t = (Dictionary<string, object>)p.Value;
				TaskDefinition def = new TaskDefinition();

				def.SceneName = filename;
				def.TaskId = taskName;
				def.CategoryId = gtConvert.ConvertJsonValue<string>(t, "category_id", null);
				def.PrevTaskId = gtConvert.ConvertJsonValue<string>(t, "prev_task_id", null);
				def.Text = gtConvert.ConvertJsonValue<string>(t, "text", null);
				// The raw text value is treated as a localization key and replaced by its
				// localized string.
				def.Text = gtLocalizationManager.Instance.GetLocalizedString(def.Text);
				def.Cooldown = gtConvert.ConvertJsonValue<int>(t, "cooldown", 0);

				if (t.ContainsKey("var_reqs"))
				{
					def.VarReqs = ParseVarReqs((Dictionary <string, object>)t["var_reqs"]);
				}
				else
				{
					def.VarReqs = new List<TaskVarReq>();
				}

				if (t.ContainsKey("first_time_costs"))
				{
					def.FirstTimeCosts = ParseCurrency((Dictionary<string, object>)t["first_time_costs"]);
				}
				else
				{
					def.FirstTimeCosts = new List<TaskCurrency>();
				}

				if (t.ContainsKey("rewards"))
				{
					def.Rewards = ParseCurrency((Dictionary<string, object>)t["rewards"]);
				}
				else
				{
					def.Rewards = new List<TaskCurrency>();
				}

				if (t.ContainsKey("var_changes"))
				{
					def.VarChanges = ParseVarChanges((Dictionary<string, object>)t["var_changes"]);
				}
				else
				{
					def.VarChanges = new List<TaskVarChange>();
				}

				if (t.ContainsKey("events"))
				{
					def.Events = ParseEvents((Dictionary<string, object>)t["events"]);
				}
				else
				{
					def.Events = new List<TaskEvent>();
				}

				if (t.ContainsKey("per_click_costs"))
				{
					Dictionary<string,object> pccDict = (Dictionary<string,object>)t["per_click_costs"];

					// A missing total_clicks inside per_click_costs defaults to 1, the same as
					// when the whole section is absent.
					def.TotalClicks = gtConvert.ConvertJsonValue<int>(pccDict, "total_clicks", 1);
					if (pccDict.ContainsKey("costs"))
					{
						def.PerClickCosts = ParseCurrency((Dictionary<string, object>)pccDict["costs"]);
					}
					else
					{
						def.PerClickCosts = new List<TaskCurrency>();
					}
				}
				else
				{
					def.TotalClicks = 1;
					def.PerClickCosts = new List<TaskCurrency>();
				}

				defs.Add(def);
			}
			return defs;
		}

		/// <summary>
		/// Each key names a variable; a missing min or max reads as 0.
		/// </summary>
		private List<TaskVarReq> ParseVarReqs(Dictionary<string, object> varReqsJson)
		{
			List<TaskVarReq> varReqs = new List<TaskVarReq>();

			foreach (KeyValuePair<string, object> pair in varReqsJson)
			{
				string name = pair.Key;
				Dictionary<string, object> reqData = (Dictionary<string, object>)pair.Value;

				TaskVarReq varReq = new TaskVarReq();
				varReq.Name = name;
				varReq.Min = gtConvert.ConvertJsonValue<int>(reqData, "min", 0);
				varReq.Max = gtConvert.ConvertJsonValue<int>(reqData, "max", 0);
				varReqs.Add(varReq);
			}

			return varReqs;
		}

		/// <summary>
		/// Entries with neither "set" nor "change" are skipped. Example: {"gold": {"change": 5}}
		/// gives Name gold, Type change, Amount 5.
		/// </summary>
		private List<TaskVarChange> ParseVarChanges(Dictionary<string, object> varChangesJson)
		{
			List<TaskVarChange> varChanges = new List<TaskVarChange>();

			foreach (KeyValuePair<string, object> pair in varChangesJson)
			{
				Dictionary<string, object> changeData = (Dictionary<string, object>)pair.Value;
				TaskVarChange varChange = new TaskVarChange();

				string name = pair.Key;
				string type = String.Empty;

				// When both keys are present, "set" takes precedence.
				if (changeData.ContainsKey("set"))
				{
					type = "set";
				}
				else if (changeData.ContainsKey("change"))
				{
					type = "change";
				}
				else
				{
					continue;
				}

				varChange.Name = name;
				varChange.Type = type;
				varChange.Amount = Convert.ToInt32(changeData[type]);

				varChanges.Add(varChange);
			}

			return varChanges;
		}

		/// <summary>
		/// Each event value must be a JSON array; it is kept as the raw parsed list of parameters.
		/// </summary>
		private List<TaskEvent> ParseEvents(Dictionary<string, object> eventsJson)
		{
			List<TaskEvent> events = new List<TaskEvent>();

			foreach (var ev in eventsJson)
			{
				TaskEvent taskEvent = new TaskEvent();
				taskEvent.Name = ev.Key;
				taskEvent.EventParams = (List<object>)ev.Value;
				events.Add(taskEvent);
			}

			return events;
		}

		/// <summary>
		/// Maps currency names to integer amounts. Example: {"coins": 10} gives Name coins, Amount
		/// 10.
		/// </summary>
		private List<TaskCurrency> ParseCurrency(Dictionary<string, object> currencyJson)
		{
			List<TaskCurrency> currency = new List<TaskCurrency>();

			foreach (var cur in currencyJson)
			{
				TaskCurrency taskCurrency = new TaskCurrency();
				taskCurrency.Name = cur.Key;
				taskCurrency.Amount = Convert.ToInt32(cur.Value);
				currency.Add(taskCurrency);
			}

			return currency;
		}
	}
}
