/*
 * Builds and drives one quest card: CreateCard makes a task bar for each active goal under
 * m_Container, stores each bar with its goal in m_TaskVerify, and shows the first goal on the
 * focus background. Update then rewrites the text of "time" goals every frame with their remaining
 * time, using the index to match m_TaskVerify entries with activeGoals. SetCardFocus switches the
 * highlight, the bar buttons and the bar backgrounds, and OnCardSelect passes the quest to
 * StarGoalsHud unless the card already has focus. CreateCard must run first: Update does nothing
 * until m_ActiveQuest is set, and CardAnimation and GetId read it without a null check.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using pellaNo.GameSystems;
using pellaNo.UI;
using System;
using pellaNo.Objects;
using System.Collections.Generic;

public class StarGoalsCard : MonoBehaviour
{
    public GameObject m_TaskPrefab;
    public GameObject m_FocusHighlight;
    public GameObject m_FocusBackground;
    public GameObject m_Container;
    /// <summary>
    /// Pairs an instantiated task bar with the goal it shows; entries are appended in goal order,
    /// so entry i belongs to activeGoals[i].
    /// </summary>
    public struct GoalVerify
    {
        public GoalVerify(GameObject p_TaskBar, Goal p_Task)
        {
            taskbar = p_TaskBar;
            task = p_Task;
        }
        public GameObject taskbar;
        public Goal task;
    }

    /// <summary>
    /// Fixed gap that GetSize adds after the card's height.
    /// </summary>
    private const int m_Space = 8;

    private List<GoalVerify> m_TaskVerify = new List<GoalVerify>();
    private float m_Size = 0f;
    private ActiveQuest m_ActiveQuest;
    private int lastIndex;
    private bool m_InFocus = false;

    public static int invalidValue = 999;
	
	void Update()
    {
        if (m_ActiveQuest == null) return;
        
        for (int i = 0; i < m_ActiveQuest.activeGoals.Count; ++i)
        {
            // Bars exist only for goals handled in CreateCard, and none are made when the quest
            // already had a completed goal, so the count check keeps the index inside
            // m_TaskVerify.
            if (i < m_TaskVerify.Count && m_ActiveQuest.activeGoals[i].linkedGoal.goalTypeName == "time")
            {
                // The remaining time is worked out from the quest's startTime and appended to the
                // goal text after a space.
                uint timeleft = gtSingleton<QuestDataManager>.Instance.GetGoalTimeRemaining(m_ActiveQuest.activeGoals[i], m_ActiveQuest.startTime);                
                m_TaskVerify[i].taskbar.GetComponent<StarGoalCategory>().goalText.SetText(StarGoalCategory.GetGoalText(m_ActiveQuest.activeGoals[i].linkedGoal) + " " + StarUtilities.GetTime(timeleft));
            }
        }
	}

    public void CardAnimation()
    {
        // The clip name takes the goal count minus one as its suffix, so three goals play
        // GoalCardChange2; with five or more goals nothing plays.
        if (5 > m_ActiveQuest.activeGoals.Count)
        {
            Animation anim = gameObject.GetComponent<Animation>();
            anim.clip = anim.GetClip("GoalCardChange" + (m_ActiveQuest.activeGoals.Count - 1));
            anim.Play();
        }
    }

	public void OnCardDeselect()
	{
	}

	public void OnCardSelect()
	{
		// A focused card ignores the press, so the HUD is not told again about the quest it is
		// already showing.
		if (m_InFocus)
			return;

		StarGoalsHud.Instance.TaskSelected(m_ActiveQuest);
	}

	public void SetCardFocus(bool p_State)
	{
		m_InFocus = p_State;
        m_FocusHighlight.SetActive(p_State);
        // The focus background is fully opaque while focused and fully transparent otherwise.
        m_FocusBackground.GetComponent<gtImage>().SetAlpha(p_State == true ? 1.0f : 0.0f);

        if (m_FocusBackground.GetComponent<StarGoalCategory>().goalButton != null)
            m_FocusBackground.GetComponent<StarGoalCategory>().goalButton.Clickable(!p_State);
		
		if (m_TaskVerify == null)
			return;

		for (int i = 0; i < m_TaskVerify.Count; ++i)
		{
            if (m_TaskVerify[i].taskbar.GetComponent<StarGoalCategory>().goalButton != null)
                m_TaskVerify[i].taskbar.GetComponent<StarGoalCategory>().goalButton.Clickable(!p_State);
			
            // Bar backgrounds are hidden while the card has focus and shown again when it loses
            // it.
            if (m_InFocus)
            {
                m_TaskVerify[i].taskbar.GetComponent<StarGoalCategory>().goalBackground.SetActive(false);
            }
			else
			{
				m_TaskVerify[i].taskbar.GetComponent<StarGoalCategory>().goalBackground.SetActive(true);
			}
		}

        m_FocusBackground.GetComponent<StarGoalCategory>().SetFocus(m_InFocus);
	}

    public void CreateCard(ActiveQuest p_GoalData, ref Vector2 p_Size)
    {
        if (pellaNo.Objects.gtSingleton<QuestUIManager>.Instance == null)
        {
            Debug.Log("why create?");
            return;
        }

        int cardSize = 93;
        float barSizeInc = 0f;
        float barDownYPos = 0f;
        m_ActiveQuest = p_GoalData;
        gtTextureLoader gTexLoad = m_FocusBackground.GetComponent<gtTextureLoader>();
        if (gTexLoad != null)
        {
            gTexLoad.Load(p_GoalData.iconTexturePath);
        }
        // If any goal is already complete, no bars are built and m_TaskVerify stays empty.
        if (p_GoalData.hasCompletedGoal() == false)
        {
            for (int i = 0; i < p_GoalData.activeGoals.Count; i++)
            {
                // The first goal gets a fixed spot and also fills the focus background, whose
                // button is wired to OnCardDeselect rather than OnCardSelect.
                if (i == 0)
                {
                    GameObject taskBar = Instantiate(m_TaskPrefab) as GameObject;
                    taskBar.transform.SetParent(m_Container.transform);
                    taskBar.transform.localScale = Vector3.one;
                    taskBar.transform.localPosition = Vector3.zero;
                    taskBar.transform.localPosition = new Vector3(-137, -39, 0);
                    taskBar.GetComponent<StarGoalCategory>().goalText.SetText(StarGoalCategory.GetGoalText(p_GoalData.activeGoals[i].linkedGoal));
                    taskBar.GetComponent<StarGoalCategory>().goalButton.OnPress += OnCardSelect;
                    taskBar.GetComponent<StarGoalCategory>().SetGoal(p_GoalData.activeGoals[i], p_GoalData.idHash);
                    m_TaskVerify.Add(new GoalVerify(taskBar, p_GoalData.activeGoals[i].linkedGoal));

                    m_FocusBackground.GetComponent<StarGoalCategory>().goalText.SetText(StarGoalCategory.GetGoalText(p_GoalData.activeGoals[i].linkedGoal));
                    m_FocusBackground.GetComponent<StarGoalCategory>().goalButton.OnPress += OnCardDeselect;
                    m_FocusBackground.GetComponent<StarGoalCategory>().SetGoal(p_GoalData.activeGoals[i], p_GoalData.idHash);
                    lastIndex = i;
                }
                else
                {
                    GameObject taskBar = Instantiate(m_TaskPrefab) as GameObject;
                    taskBar.transform.SetParent(m_Container.transform);
                    taskBar.transform.localScale = Vector3.one;
                    taskBar.transform.localPosition = Vector3.zero;
                    // Later bars step down 24 units each: i = 1 gives y = -44 + (-12 - 24) = -80,
                    // and i = 2 gives -104.
                    taskBar.transform.localPosition = new Vector3(-137, -44 + (-12 + -24 * i), 0);
                    taskBar.GetComponent<StarGoalCategory>().goalText.SetText(StarGoalCategory.GetGoalText(p_GoalData.activeGoals[i].linkedGoal));
                    taskBar.GetComponent<StarGoalCategory>().goalButton.OnPress += OnCardSelect;
                    taskBar.GetComponent<StarGoalCategory>().SetGoal(p_GoalData.activeGoals[i], p_GoalData.idHash);
                    m_TaskVerify.Add(new GoalVerify(taskBar, p_GoalData.activeGoals[i].linkedGoal));
                    barSizeInc += -22f;
                    barDownYPos = -12 + -24 * i;
                    lastIndex = i;
                }
            }
        }
        m_ActiveQuest = p_GoalData;
        // Only the height is written, and it is 155 whatever the number of goals.
        p_Size.y = 155;
         m_FocusHighlight.SetActive(false);
    }

    public float GetSize()
    {
        // The height is m_Size plus the focus background collider's height plus m_Space (8).
        return m_Size + m_FocusBackground.GetComponent<BoxCollider>().size.y + m_Space;
    }

    public int GetId()
    {
        // The same idHash is passed to SetGoal on each bar in CreateCard.
        return m_ActiveQuest.idHash;
    }
}
