/*
 * Shows quest progress on the HUD by listening to QuestDataManager callbacks and keeping its own
 * list of tracked quests. Initialize builds a persistent overlay canvas, registers the handlers
 * and replays every active quest and completed goal. SetQuestUiObject repeats that replay once,
 * provided Initialize has already run. Started quests become GoalItem entries, deduplicated by
 * quest file name; goal events are matched to entries by reference; completed quests with rewards
 * queue in m_completedQuests. Most handlers change quest state only through StarGoalsHud.Instance,
 * so they do nothing visible when the HUD is absent.
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;
using System.Collections.Generic;
using UnityEngine;

public class QuestUIManager : gtSingleton<QuestUIManager>
{
    /// <summary>
    /// Pairs a tracked quest with the scene object and display object that draw it; QuestGotStarted
    /// fills only goalData, so the other two may stay null.
    /// </summary>
    public class GoalItem
    {
        public GameObject goalItem;
        public StarGoalUIObject goalDisplayObject;
        public ActiveQuest goalData;
    }

    public const string CANVAS_NAME = "questUI";

    /// <summary>
    /// Tracked quests in display order; GoalNodeTouched and the reposition loop use this order to
    /// stack entries vertically.
    /// </summary>
    public List<GoalItem> m_goals = new List<GoalItem>();

    gtCanvas m_questUICanvas;
    bool m_initialized;

    /// <summary>
    /// Latches on the first non-null call to SetQuestUiObject, so its replay happens at most once.
    /// </summary>
    bool m_uiObjSet;

    /// <summary>
    /// Completed quests that carry rewards, oldest first; GetNextCompletedQuest reads the head
    /// without removing it.
    /// </summary>
    public List<ActiveQuest> m_completedQuests = new List<ActiveQuest>();
    public ActiveQuest m_savedQuest;
    public void SetQuestUiObject(GameObject objectForUi)
    {
        if (objectForUi == null)
            return;

        if (m_uiObjSet)
            return;

        m_uiObjSet = true;

        // Needs to be here instead of in Initialize,
        // Because a lot of quest UI stuff requires the UI to exist.
        // Since initialize is called from gtUtilities after it loads data,
        // It would be a problem because it would be before UI manager even is done with Awake.
        // Plus, the refresh won't even work unless UI is done with it's initializing.
        if (m_initialized && QuestDataManager.Exists())
        {
            // QuestGotStarted runs before any completions are replayed, so each quest entry exists
            // before QuestGoalCompleted looks its goals up by reference.
            List<ActiveQuest> activeQuests = QuestDataManager.Instance.GetActiveQuests();

            for (int i = 0; i < activeQuests.Count; i++)
            {
                QuestGotStarted(activeQuests[i]);

                for (int j = 0; j < activeQuests[i].activeGoals.Count; j++)
                {
                    if (activeQuests[i].activeGoals[j].currentStatus == GoalStatus.Complete)
                    {
                        QuestGoalCompleted(activeQuests[i].activeGoals[j]);
                    }
                }
            }
        }
    }

    public void Initialize()
    {
        // Guards against a second canvas and a second set of callback registrations.
        if (m_initialized)
            return;

        m_questUICanvas = gtCanvas.CreateUICanvas(CANVAS_NAME, RenderMode.WorldSpace);
        m_questUICanvas.keepOnSceneChange = true;
        m_questUICanvas.canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        m_questUICanvas.Start();

        if (QuestDataManager.Exists())
        {
            QuestDataManager.Instance.AddQuestStartCallback(QuestGotStarted);
            QuestDataManager.Instance.AddGoalCompleteCallback(QuestGoalCompleted);
            QuestDataManager.Instance.AddGoalResetCallback(QuestGoalReset);
            QuestDataManager.Instance.AddQuestCompleteCallback(QuestCompleted);
            QuestDataManager.Instance.AddQuestCollectedCallback(QuestCollected);
            QuestDataManager.Instance.AddQuestFailedCallback(QuestFailed);
            QuestDataManager.Instance.AddVariableAdjustCallback(QuestChangedVar);
            QuestDataManager.Instance.AddRewardCallback(QuestRewarded);
            QuestDataManager.Instance.AddEventCallback(QuestTriggeredEvent);
            QuestDataManager.Instance.AddSaveTriggerCallback(QuestTriggerSave);
        }

        // Set before the replay so that a later SetQuestUiObject call also replays.
        m_initialized = true;

        if (QuestDataManager.Exists())
        {
            List<ActiveQuest> activeQuests = QuestDataManager.Instance.GetActiveQuests();

            for (int i = 0; i < activeQuests.Count; i++)
            {
                QuestGotStarted(activeQuests[i]);

                for (int j = 0; j < activeQuests[i].activeGoals.Count; j++)
                {
                    if (activeQuests[i].activeGoals[j].currentStatus == GoalStatus.Complete)
                    {
                        QuestGoalCompleted(activeQuests[i].activeGoals[j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the oldest queued quest, or null when the queue is empty or its first slot is null;
    /// the queue is left unchanged.
    /// </summary>
    public ActiveQuest GetNextCompletedQuest()
    {
        if (m_completedQuests != null
            && m_completedQuests.Count > 0
            && m_completedQuests[0] != null)
        {
            return m_completedQuests[0];
        }

        return null;
    }

    /// <summary>
    /// Ignores a quest whose linkedQuest.fileName is already tracked, so replays from Initialize
    /// and SetQuestUiObject do not duplicate entries.
    /// </summary>
    private void AddQuest(GoalItem p_Item)
    {
        for (int i = 0; i < m_goals.Count; i++)
        {
            if(m_goals[i].goalData.linkedQuest.fileName == p_Item.goalData.linkedQuest.fileName)
                return;
        }

        m_goals.Add(p_Item);
    }

    private void QuestGotStarted(ActiveQuest quest)
    {
        GoalItem newItem = new GoalItem();

        newItem.goalData = quest;

        AddQuest(newItem);

        // The local list is updated even when there is no HUD; the HUD is told only when it
        // exists.
        if (StarGoalsHud.Instance != null)
        {
            StarGoalsHud.Instance.AddQuest(quest);
            StarGoalsHud.Instance.SetHighestPriorityQuest();
        }
    }

    /// <summary>
    /// Toggles the touched entry open or closed and slides every later entry by the height
    /// difference. For example, Height 200 gives an offset of 160: opening moves each following
    /// background down 160, and closing moves it back up 160.
    /// </summary>
    void GoalNodeTouched(gtEvent pEvent)
    {
        var argEvent = (gtTouchEvent)pEvent;

        for(int i = 0; i < m_goals.Count; i++)
        {
            if (object.ReferenceEquals(argEvent.Target, m_goals[i].goalItem))
            {
                float openOffset = (m_goals[i].goalDisplayObject.Height - 40f);

                if (m_goals[i].goalDisplayObject.CurrentState == GoalUIState.Closed)
                {
                    m_goals[i].goalDisplayObject.OpenBox();

                    for (int j = i + 1; j < m_goals.Count; j++)
                    {
                        gtTweener.AddTween(
                            m_goals[j].goalDisplayObject.background,
                            500,
                            gtTweener.EProgressStyle.EaseInOut,
                            true,
                            false).TweenY(m_goals[j].goalDisplayObject.background.transform.localPosition.y - openOffset);
                    }
                }
                else if(m_goals[i].goalDisplayObject.CurrentState == GoalUIState.Open)
                {
                    m_goals[i].goalDisplayObject.CloseBox();

                    for(int j = i+1; j < m_goals.Count; j++)
                    {
                        gtTweener.AddTween(
                            m_goals[j].goalDisplayObject.background,
                            500,
                            gtTweener.EProgressStyle.EaseInOut,
                            true,
                            false).TweenY(m_goals[j].goalDisplayObject.background.transform.localPosition.y + openOffset);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Manual temporary fix for getting the reveal logic correct
    /// </summary>
    private void UpdateHiddenGoals(int completedGoalIndex, ActiveQuest quest)
    {
        // Only goals after the completed one are checked, and only hidden goals whose
        // goalRevealIndex equals the completed index become Incomplete. For example, completing
        // goal 1 reveals a hidden goal 3 with reveal index 1 but not one with reveal index 2.
        for (int i = completedGoalIndex + 1; i < quest.activeGoals.Count; i++)
        {
            if (quest.activeGoals[i].currentStatus == GoalStatus.Hidden &&
                quest.activeGoals[i].linkedGoal.goalRevealIndex == completedGoalIndex)
            {
                quest.activeGoals[i].currentStatus = GoalStatus.Incomplete;
            }
        }
    }

    private void QuestGoalCompleted(ActiveGoal goal)
    {
        for (int i = 0; i < m_goals.Count; i++)
        {
            for (int j = 0; j < m_goals[i].goalData.activeGoals.Count; j++)
            {
                // Matched by reference, so the ActiveGoal must be the same instance held by the
                // tracked quest's activeGoals.
                if (object.ReferenceEquals(goal, m_goals[i].goalData.activeGoals[j]))
                {
                    if (StarGoalsHud.Instance != null)
                    {
                        // Status change, reveal pass and HUD update all happen only when the HUD
                        // exists.
                        m_goals[i].goalData.activeGoals[j].currentStatus = GoalStatus.Complete;

                        UpdateHiddenGoals(j, m_goals[i].goalData);

                        StarGoalsHud.Instance.TaskComplete(m_goals[i].goalData, m_goals[i].goalData.activeGoals[j]);
                    }
                }
            }
        }
    }

    private void QuestGoalReset(ActiveGoal goal)
    {
        for (int i = 0; i < m_goals.Count; i++)
        {
            for (int j = 0; j < m_goals[i].goalData.activeGoals.Count; j++)
            {
                if (object.ReferenceEquals(goal, m_goals[i].goalData.activeGoals[j]))
                {
                    // Entries created by QuestGotStarted have no display object, so this check
                    // skips them.
                    if (m_goals[i].goalDisplayObject != null)
                        m_goals[i].goalDisplayObject.SetGoalCompleted(j, false);
                }
            }
        }
    }

    private void QuestCompleted(ActiveQuest quest)
    {
        // A quest already queued under the same idHash is ignored.
        for (int i = 0; i < m_completedQuests.Count; i++)
        {
            if (m_completedQuests[i].idHash == quest.idHash)
                return;
        }

        // A quest with no success rewards goes to the HUD's empty-collect path and is never
        // queued.
        if (quest.linkedQuest.successOutcome.outcomeRewards.Count == 0)
        {
			if (StarGoalsHud.Instance != null)
				StarGoalsHud.Instance.OnEmptyCollect(quest);
            return;
        }

        if (StarGoalsHud.Instance != null)
            StarGoalsHud.Instance.OnClickCollect();

        m_completedQuests.Add(quest);
    }

    private void QuestCollected(ActiveQuest quest)
    {
    }

    /// <summary>
    /// Removes the first entry whose idHash matches, destroying its display and scene objects, and
    /// returns at once.
    /// </summary>
    private void QuestFailed(ActiveQuest quest)
    {
        for (int i = 0; i < m_goals.Count; i++)
        {
            if (quest.idHash == m_goals[i].goalData.idHash)
            {
                if (m_goals[i].goalDisplayObject != null)
                    m_goals[i].goalDisplayObject.Destroy();

                if (m_goals[i].goalItem != null)
                    GameObject.Destroy(m_goals[i].goalItem );

                m_goals.RemoveAt(i);

                return;
            }
        }

        // Reached only when no entry matched. Stacks entries from the top-left: each one moves
        // down 80, or down its full Height when open.
        Vector2 positionOffset = new Vector3(15, -80);

        for (int i = 0; i < m_goals.Count; i++)
        {
            if (m_goals[i].goalItem == null || m_goals[i].goalDisplayObject == null)
                continue;
            m_goals[i].goalItem.transform.localPosition = Reposition(positionOffset);
            positionOffset.y += (m_goals[i].goalDisplayObject.CurrentState == GoalUIState.Open) ? -1f * m_goals[i].goalDisplayObject.Height : -80f;
        }
    }

    private void QuestChangedVar(QuestVarChangeData varChange)
    {
        StarQuestEventHandler.VariableChange(varChange);
    }

    private void QuestRewarded(QuestRewardData reward)
    {
    }

    private void QuestTriggeredEvent(QuestEventData qEvent)
    {
        StarQuestEventHandler.QuestEvent(qEvent);
    }

    void QuestTriggerSave()
    {
        StarGameManager.Instance.DemandSave(false);
    }

    /// <summary>
    /// Converts a top-left-origin offset to canvas-centered coordinates. For a 1000x600 canvas,
    /// (15, -80) becomes (-485, 220).
    /// </summary>
    private Vector2 Reposition(Vector2 vector)
    {
        vector.x -= m_questUICanvas.Dimensions.x / 2f;
        vector.y += m_questUICanvas.Dimensions.y / 2f;

        return vector;
    }
}
