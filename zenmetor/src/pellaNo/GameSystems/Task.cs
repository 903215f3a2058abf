/*
 * Runs a tappable task over repeated taps. Each tap calls Progress, which checks the first-time
 * and per-click costs and asks the player info to spend them. When the purchase succeeds,
 * OnPurchaseCallback adds one click and runs the caller's callback. The caller then calls
 * Progressed, which completes the task once enough clicks are counted: it grants rewards, applies
 * variable changes, fires events, sets a cooldown, resets the clicks and notifies the task
 * manager. Start registers the task with the manager and OnDestroy unregisters it. Definition and
 * SaveData must be assigned before use, since nearly every method reads them.
 */
namespace pellaNo.GameSystems {
using System.Collections.Generic;
using gtDebug;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;

using UnityEngine;

public class Task : MonoBehaviour {
    TaskDefinition taskDefinition;
    TaskSaveData saveData;
    /// <summary>
    /// Returned by RegisterTask in Start and called with no null check at the end of CompleteTask,
    /// so completion needs the task manager to have existed at Start.
    /// </summary>
    gtTaskManager.TaskCompletedCallback taskCompleteCallback;
    TaskUIObject taskUIObject;
    public string TaskDefinitionId;
    public gtCanvas taskCanvas;

    const string taskTableTypeId = "TKSD";
    const string taskTableNamePrefix = "task_data";
    const int variableTableVersion = 1;
    
    public TaskDefinition Definition {
        get { return taskDefinition; }
        set { taskDefinition = value; }
    }

    public TaskSaveData SaveData {
        get { return saveData; }
        set { saveData = value; }
    }

    // Use this for initialization
    public virtual void Start() {
        // this should NEVER happen since we should always have one from the LevelBuilder but just in case
        if (taskCanvas == null) {
            // The fallback canvas is parented to the task with unit scale and zero offset, so the
            // marker sits on the task. Sorting is overridden onto the "Hud" layer.
            taskCanvas = gtCanvas.CreateUICanvas();
            taskCanvas.transform.SetParent(transform);
            taskCanvas.transform.localScale = Vector3.one;
            taskCanvas.transform.localPosition = Vector3.zero;
            taskCanvas.canvas.overrideSorting = true;
            taskCanvas.canvas.sortingLayerName = "Hud";
        }
        if (Application.isPlaying) {
            if (gtStaticComponent<gtTaskManager>.Exists()) {
                // With no active project the task is registered under key 0 instead of a project
                // name hash.
                if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null) {
                    taskCompleteCallback = gtStaticComponent<gtTaskManager>.Instance.RegisterTask(this, gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.projectDef.nameHash);
                }
                else {
                    taskCompleteCallback = gtStaticComponent<gtTaskManager>.Instance.RegisterTask(this, 0);
                }

                gtStaticComponent<gtTaskManager>.Instance.LoadTaskFile("shared_tasks", "shared_tasks");

            }

            // This shouldn't happen EVER, but here it is just in case.
            // Keeping it in will at least prevent it from crashing (but if it's broken, tasks won't work and game will be semi-broken).
            if (taskDefinition == null || saveData == null) return;

            // The marker does not exist yet here, so SetActive(false) only stores the flag and
            // builds nothing.
            if (!saveData.isActive) {
                SetActive(false);
            }
        }
    }

    void CreateTaskUIObject() {
        if (taskUIObject != null) {
            return;
        }

        GameObject taskObject = Resources.Load<GameObject>("Prefabs/Markers/task_object");
        taskUIObject = TaskUIObject.CreateObject<TaskUIObject>(taskObject.GetComponent<StarTaskUIObject>(), "task_object");
        taskUIObject.transform.SetParent(taskCanvas.transform);
        taskUIObject.transform.localScale = Vector3.one;
        taskUIObject.transform.localPosition = Vector3.zero;

        // Start is called directly so the marker is set up now, before SetTaskReference and
        // ShowTask use it.
        taskUIObject.Start();
        taskUIObject.SetTaskReference(this);
    }

    public void OnDestroy() {
        if (gtStaticComponent<gtTaskManager>.Exists()) {
            gtStaticComponent<gtTaskManager>.Instance.UnRegisterTask(this);
        }
    }

    /// <summary>
    /// Marks the manager's save data on every tap, even a refused one. The return value of
    /// CheckAndSpendCosts is ignored, so true means a spend was attempted, not that it succeeded.
    /// The callback is stored first so it is in place when OnPurchaseCallback runs.
    /// </summary>
    public virtual bool Progress(progressSuccessCallback progressAnimationCallback) {
        gtStaticComponent<gtTaskManager>.Instance.saveData.markForSave = true;
        _progressSuccessCallback = progressAnimationCallback;
        if (!IsTaskCompleted()) {
            CheckAndSpendCosts();
            return true;
        }
        else {
            return false;
        }
    }
    
    /// <summary>
    /// For example, with TotalClicks 3, the third successful purchase makes totalClicks 3. This
    /// call then completes the task, which resets the count to 0.
    /// </summary>
    public virtual bool Progressed() {
        if (IsTaskCompleted()) {
            CompleteTask();
            return true;
        }
        else {
            return false;
        }
    }

    public delegate void progressSuccessCallback();
    progressSuccessCallback _progressSuccessCallback;

    /// <summary>
    /// The marker is built only when activating. Deactivating with no marker just stores the flag.
    /// HideTask is a coroutine, so it is started rather than called.
    /// </summary>
    public virtual void SetActive(bool isActive) {
        if (isActive && taskUIObject == null) {
            CreateTaskUIObject();
        }

        saveData.isActive = isActive;
        if (isActive) {
            taskUIObject.ShowTask();
        } else if (taskUIObject != null) {
            StartCoroutine(taskUIObject.HideTask());
        }
    }

    public virtual bool IsAvailable() {
        // cooldownLeft holds an absolute time in seconds, not a remaining duration. At exactly
        // that time the task already counts as available.
        return (CheckVarReqs() && !(saveData.cooldownLeft > gtHelpers.GetCurrentTimeSeconds()));
    }

    public virtual bool IsActive() {
        return saveData.isActive;
    }

    public virtual bool IsDisabled() {
        // A task that has a PrevTaskId stays disabled until it is made active.
        return (saveData.isDisabled || (!string.IsNullOrEmpty(Definition.PrevTaskId) && !IsActive()));
    }

    public virtual void SetDisabled(bool disabled) {
        saveData.isDisabled = disabled;
    }

    public virtual bool IsTaskCompleted()
    {
        // Because the test is >=, a TotalClicks of 0 or less counts as already completed, and
        // Progress then returns false without spending.
        return (saveData.totalClicks >= Definition.TotalClicks);    
    }

    protected virtual void CompleteTask() {

        if (gtVariableTable.GetValue("save_logging") == 1) Debug.Log("*******ITEM******* task save");

        StarGameManager.Instance.DemandSave(false);

        // Each reward spawns at the task's position and is reported as an analytics source.
        for (int i = 0; i < Definition.Rewards.Count; ++i) {
            gtStaticComponent<gtRewardManager>.Instance.GenerateReward(gameObject.transform.position, Definition.Rewards[i].Name, Definition.Rewards[i].Amount);
            StarAnalyticsEvents.SourceEvent(Definition.Rewards[i].Name, "Task", Definition.TaskId, Definition.Rewards[i].Amount);
        }

        // small chance to balance out the task balancing scheme
        if (Random.Range(0.0f,1.0f) < 0.05f)
            gtStaticComponent<gtRewardManager>.Instance.GenerateReward(gameObject.transform.position, "energy", 1);

        for (int i = 0; i < Definition.VarChanges.Count; ++i) {
            TaskVarChange varChange = Definition.VarChanges[i];
            int val = gtVariableTable.GetValue(varChange.NameHash);
            // "set" overwrites the value and "change" adds to it. Any other type writes the
            // current value back unchanged. For example, a value of 2 with change 3 becomes 5.
            switch (varChange.Type) {
                case "set":
                    val = varChange.Amount;
                    break;
                case "change":
                    val += varChange.Amount;
                    break;
                default:
                    break;
            }
            gtVariableTable.SetValue(varChange.NameHash, val);
            gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
        }

        for (int i = 0; i < Definition.Events.Count; ++i) {
            gtGameManager.instance.HandledGameEvent(Definition.Events[i].Name, Definition.Events[i].EventParams);
        }

        // The cooldown is stored as current time plus Cooldown seconds, which IsAvailable compares
        // against the clock.
        saveData.cooldownLeft = gtHelpers.GetCurrentTimeSeconds() + (uint)Definition.Cooldown;

        // reset back to 0 total clicks for now
        saveData.totalClicks = 0;

        if(gtSingleton<QuestDataManager>.Exists())
        {
            gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("task"), Definition.TaskIdHash, 0, 0);
        }

        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTaskBubbleComplete);

        // The manager is notified last, after clicks and cooldown are already updated.
        taskCompleteCallback(this);
    }

    /// <summary>
    /// Each value must lie in the inclusive range [Min, Max]. For example, with Min 1 and Max 3, a
    /// value of 0 fails. An empty list passes.
    /// </summary>
    bool CheckVarReqs() {
        for (int i = 0; i < Definition.VarReqs.Count; ++i) {
            int val = gtVariableTable.GetValue(Definition.VarReqs[i].NameHash);
            //It's fine we should never have vars reqs around 0
            if (val < Definition.VarReqs[i].Min || val > Definition.VarReqs[i].Max) {
                return false;
            }
        }

        return true;
    }

    bool CheckAndSpendCosts() {
        bool check = true;

        // First-time costs apply only while totalClicks is 0, which is the first tap of each cycle
        // because CompleteTask resets the count.
        if (saveData.totalClicks == 0) {
            for (int i = 0; i < Definition.FirstTimeCosts.Count; ++i) {
                // The && short-circuits, so once one cost fails, the later CheckCost calls are
                // skipped.
                check = (check && StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash(Definition.FirstTimeCosts[i].Name), Definition.FirstTimeCosts[i].Amount, true));
            }
        }

        for (int i = 0; i < Definition.PerClickCosts.Count; ++i) {
            check = (check && StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash(Definition.PerClickCosts[i].Name), Definition.PerClickCosts[i].Amount, true));
        }

        if(check) {
            SpendCosts();
        }

        return check;
    }

    /// <summary>
    /// Builds the same cost set as hashed id and amount pairs. It must run before totalClicks
    /// increments, because the same zero test chooses the first-time costs. Only the first-time
    /// costs are logged as analytics sinks.
    /// </summary>
    void SpendCosts() {
        List<Pair<int, int>> costs = new List<Pair<int, int>>();

        if (saveData.totalClicks == 0) {
            for (int i = 0; i < Definition.FirstTimeCosts.Count; ++i) {
                costs.Add(new Pair<int, int>(gtHelpers.Hash(Definition.FirstTimeCosts[i].Name), Definition.FirstTimeCosts[i].Amount));
                StarAnalyticsEvents.SinkEvent(Definition.FirstTimeCosts[i].Name, "task", Definition.TaskId, "task", Definition.FirstTimeCosts[i].Amount, "self");
            }
        }

        for (int i = 0; i < Definition.PerClickCosts.Count; ++i) {
            costs.Add(new Pair<int, int>(gtHelpers.Hash(Definition.PerClickCosts[i].Name), Definition.PerClickCosts[i].Amount));
        }

        StarPlayerInfo.Instance.SpendCost(costs, OnPurchaseCallback);
    }

    void OnPurchaseCallback(bool successful, object callbackData) {
        // A failed purchase leaves the clicks unchanged and skips the progress callback.
        if(successful) {
            saveData.totalClicks++;
            _progressSuccessCallback();
        }
    }

}

}
