/*
 * Builds and refreshes a quest card made of one task row per quest goal. CreateCard instantiates
 * the rows under the task container, gives them alternating backgrounds, highlights the first
 * incomplete goal when the card is focused, grows the card to fit and moves the caller's layout
 * position below it. FixedUpdate does nothing until CreateCard has stored a quest, then refreshes
 * each row's text and completion every physics tick. It restyles rows only after a goal has newly
 * become complete or after SetCardFocus has asked for it. Clicks and time skips are passed on to
 * StarGoalsHud and StarTimeSkip.
 */
using System;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using UnityEngine;
using UnityEngine.UI;

public class StarGoalsCard : MonoBehaviour
{
    public GameObject m_CardBG;
    public GameObject m_TaskContainer;
    public GameObject m_CardTask;
    public Text m_CardTitle;
    public Text m_CardLocation;
    public GameObject m_CardTitleBGSelected;
    public GameObject m_CardTitleBGUnselected;

    public Color m_Focus;
    public Color m_UnFocus;

    public bool m_Active;
    /// <summary>
    /// Set by SetCardFocus and cleared at the end of FixedUpdate, so a focus change restyles every
    /// row on exactly one tick.
    /// </summary>
    bool m_ShouldUpdate;

    private ActiveQuest m_ActiveQuest;
    /// <summary>
    /// Filled by CreateCard in goal order; FixedUpdate reads it by the same goal index.
    /// </summary>
    private List<GameObject> m_Tasks = new List<GameObject>();

    void Start()
    {
    }

    #region UI

    void FixedUpdate()
    {
        if (m_ActiveQuest == null)
        {
            return;
        }

        bool showMoreTasks = false;
        // Stays true only while each complete goal was already marked complete on its row before
        // this tick; a goal that completes now sets it false, so it and all later rows are
        // restyled.
        bool allPreviousTasksComplete = true;
        // Parity picks Background1 or Background2. For example, a complete row at 0 gets
        // Background1, a focused incomplete row at 1 is raised to 2 and gets Background3, the
        // trailing increment makes 3, and the next row gets Background2.
        int currentBGBitMask = 0;

        for (int i = 0; i < m_ActiveQuest.linkedQuest.questGoals.Count; ++i)
        {
            StarGoalsHud.Instance.SetGoalVariables(m_ActiveQuest, m_ActiveQuest.activeGoals[i]);

            StarGoalTask task = m_Tasks[i].GetComponent<StarGoalTask>();
            task.SetString(m_ActiveQuest.linkedQuest.questGoals[i].localizedName);

            if (m_ActiveQuest.activeGoals[i].currentStatus == GoalStatus.Complete)
            {
                if (task.m_Complete && allPreviousTasksComplete)
                {
                    allPreviousTasksComplete = true;
                }
                else
                {
                    allPreviousTasksComplete = false;
                }

                task.CompleteTask();
            }
            else if (m_ActiveQuest.activeGoals[i].currentStatus == GoalStatus.Hidden)
            {
                if (showMoreTasks)
                {
                    // Hidden goals after the first incomplete one cancel the trailing increment,
                    // so they do not shift the alternation.
                    --currentBGBitMask;
                }
            }

            if (!allPreviousTasksComplete || m_ShouldUpdate)
            {
                task.m_TaskText.color = m_UnFocus;

                if (currentBGBitMask % 2 == 0)
                {
                    task.currentBackground = task.m_Background1;
                }
                else
                {
                    task.currentBackground = task.m_Background2;
                }
                if (m_ActiveQuest.activeGoals[i].currentStatus == GoalStatus.Incomplete)
                {
                    // showMoreTasks marks that the first incomplete goal has been seen; only that
                    // goal can be highlighted.
                    if (showMoreTasks == false)
                    {
                        if (m_Active)
                        {
                            task.currentBackground = task.m_Background3;
                            task.m_TaskText.color = m_Focus;
                            if (currentBGBitMask % 2 == 1)
                            {
                                ++currentBGBitMask;
                            }
                        }
                        showMoreTasks = true;
                    }
                }

                task.UpdateBackground();
            }
            ++currentBGBitMask;
        }
        m_ShouldUpdate = false;
    }

    public void SetCardFocus(bool p_Active)
    {
        // Forces the next FixedUpdate to restyle all rows even if no goal changed. m_Active is
        // also read by CreateCard, so focus set before creation applies at once.
        m_ShouldUpdate = true;
        m_Active = p_Active;
        if (p_Active)
        {
            m_CardTitleBGSelected.SetActive(true);
            m_CardTitleBGUnselected.SetActive(false);
        }
        else
        {
            m_CardTitleBGSelected.SetActive(false);
            m_CardTitleBGUnselected.SetActive(true);
        }
    }

    /// <summary>
    /// p_Pos is the card's anchored position on entry; on return it has moved down by the card's
    /// final height so the next card can be placed below. A second call adds a second set of rows
    /// to m_Tasks.
    /// </summary>
    public void CreateCard(ActiveQuest p_Quest, ref Vector2 p_Pos)
    {
        bool showMoreTasks = false;

        m_ActiveQuest = p_Quest;

        gameObject.GetComponent<RectTransform>().anchoredPosition = p_Pos;

        m_CardTitle.text = p_Quest.linkedQuest.localizedName;
        m_CardLocation.text = string.Empty;

        Vector2 newPos = Vector2.zero;

        int currentBGBitMask = 0;

        for (int i = 0; i < p_Quest.linkedQuest.questGoals.Count; ++i)
        {
            GameObject cardTask = GameObject.Instantiate(m_CardTask);
            cardTask.transform.SetParent(m_TaskContainer.transform);
            cardTask.transform.localScale = Vector3.one;
            StarGoalsHud.Instance.SetGoalVariables(p_Quest, p_Quest.activeGoals[i]);
            // A hidden goal before any incomplete one is promoted to Incomplete in the quest data
            // itself, so the card always reveals the next goal.
            if (p_Quest.activeGoals[i].currentStatus == GoalStatus.Hidden && !showMoreTasks)
            {
                p_Quest.activeGoals[i].currentStatus = GoalStatus.Incomplete;
            }
            else if (p_Quest.activeGoals[i].currentStatus == GoalStatus.Hidden)
            {
                --currentBGBitMask;
            }
            StarGoalTask task = cardTask.GetComponent<StarGoalTask>();
            task.m_Quest = p_Quest;
            task.m_Goal = p_Quest.activeGoals[i];
            task.m_TaskText.color = m_UnFocus;
            if (currentBGBitMask % 2 == 0)
            {
                task.currentBackground = task.m_Background1;
            }
            else
            {
                task.currentBackground = task.m_Background2;
            }
            if (p_Quest.activeGoals[i].currentStatus == GoalStatus.Incomplete)
            {
                if (showMoreTasks == false)
                {
                    if (m_Active)
                    {
                        task.currentBackground = task.m_Background3;
                        task.m_TaskText.color = m_Focus;
                        if (currentBGBitMask % 2 == 1)
                        {
                            ++currentBGBitMask;
                        }
                    }
                    var time = gtSingleton<QuestDataManager>.Instance.GetGoalTimeRemaining(p_Quest.activeGoals[i], p_Quest.startTime);
                    // The skip button appears only on the first incomplete goal, and only if it is
                    // a "time" goal whose remaining time is neither 0 nor UInt32.MaxValue.
                    if (p_Quest.activeGoals[i].linkedGoal.goalTypeName.Equals("time") && time != 0 && time != System.UInt32.MaxValue)
                    {
                        task.m_SkipButton.SetActive(true);
                    }
                    else
                    {
                        task.m_SkipButton.SetActive(false);
                    }

                    m_CardLocation.text = gtVariableTable.FillInString ("%quest_location_path%");
                    showMoreTasks = true;
                }
            }

            // SetTask receives newPos by reference; the offset it leaves there sets how much the
            // card grows.
            task.SetTask(this,
                         p_Quest.linkedQuest.questGoals[i].localizedName,
                         p_Quest.activeGoals[i].currentStatus,
                         ref newPos);

            m_Tasks.Add(cardTask);

            if (p_Quest.activeGoals[i].currentStatus == GoalStatus.Incomplete)
            {
                if (showMoreTasks == false)
                {
                    showMoreTasks = true;
					m_CardLocation.text = gtVariableTable.FillInString ("%quest_location_path%");
                }
            }
            ++currentBGBitMask;
        }

        // Example: a background 100 high with newPos.y at -120 grows to 220; if the location text
        // is empty and its label is 20 high, the tasks move up 20 and the card ends at 200, so
        // p_Pos.y drops by 200.
        Vector2 size = m_CardBG.gameObject.GetComponent<RectTransform>().sizeDelta;
        size.y += Math.Abs(newPos.y);

        if (m_CardLocation.text == string.Empty)
        {
            Vector2 tasksPos = m_TaskContainer.GetComponent<RectTransform>().anchoredPosition;
            tasksPos.y += m_CardLocation.gameObject.GetComponent<RectTransform>().sizeDelta.y;
            m_TaskContainer.GetComponent<RectTransform>().anchoredPosition = tasksPos;
            size.y -= m_CardLocation.gameObject.GetComponent<RectTransform>().sizeDelta.y;
        }

        m_CardBG.gameObject.GetComponent<RectTransform>().sizeDelta = size;

        p_Pos.y -= size.y;
    }
    #endregion

    #region Events
    public void TaskClicked()
    {
        // Uses TaskSelected when the goals panel is open and TaskSelectedWithoutClose otherwise.
        if (StarGoalsHud.Instance.IsGoalsOpen())
            StarGoalsHud.Instance.TaskSelected(m_ActiveQuest);
        else
            StarGoalsHud.Instance.TaskSelectedWithoutClose(m_ActiveQuest);
    }

    public int GetId()
    {
        return m_ActiveQuest.idHash;
    }

    /// <summary>
    /// Selects this quest first, then opens the skip dialog for the first incomplete goal only,
    /// passing its remaining time cast to int.
    /// </summary>
    public void SkipTimeButton()
    {
        TaskClicked();

        for (int i = 0; i < m_ActiveQuest.activeGoals.Count; ++i)
        {
            if (m_ActiveQuest.activeGoals[i].currentStatus == GoalStatus.Incomplete)
            {
                var time = gtSingleton<QuestDataManager>.Instance.GetGoalTimeRemaining(m_ActiveQuest.activeGoals[i], m_ActiveQuest.startTime);
                StarTimeSkip.Instance.SetupDialog(GetId(), (int)time);

                break;
            }
        }
    }
    #endregion

    /// <summary>
    /// Returns the background height that CreateCard set.
    /// </summary>
    public float GetSize()
    {
        return m_CardBG.GetComponent<RectTransform>().sizeDelta.y;
    }
}
