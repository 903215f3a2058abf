using pellaNo.UI;
using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Represents an in-game component for displaying the goals of a particular quest.
/// </summary>
[System.Serializable]
public class StarGoalUIObject : gtUIObject
{
    /// <summary>
    /// The container holding the UI components.
    /// </summary>
    public gtUIObject background;

    /// <summary>
    /// The arrow to be displayed on the background container.
    /// </summary>
    public gtImage goalArrow;

    /// <summary>
    /// The title of the quest.
    /// </summary>
    public gtUIText titleText;

    /// <summary>
    /// The checkbox prefab.
    /// </summary>
    public gtImage checkbox;

    /// <summary>
    /// The checkmark prefab.
    /// </summary>
    public gtImage checkmark;

    /// <summary>
    /// The text of each goal.
    /// </summary>
    public gtUIText goalText;

    /// <summary>
    /// The total height of this particular StarGoalUIObject.
    /// </summary>
    float m_height;

    /// <summary>
    /// The current visibility state of the UI component.
    /// </summary>
    GoalUIState m_currentState;

    // Storage locations for goals on the board

    /// <summary>
    /// The list of checkboxes corresponding to each goal.
    /// </summary>
    List<gtImage> m_goalCheckboxes = new List<gtImage>();

    /// <summary>
    /// The list of checkmarks corresponding to each goal.
    /// </summary>
    List<gtImage> m_goalCheckmarks = new List<gtImage>();

    /// <summary>
    /// The list of text corrersponding to each goal.
    /// </summary>
    List<gtUIText> m_goalTexts = new List<gtUIText>();

    /// <summary>
    /// Holds whether each goal has been completed.
    /// </summary>
    List<bool> m_goalCompleted = new List<bool>();

    /// <summary>
    /// Gets the total height of the goal component.
    /// </summary>
    public float Height
    {
        get
        {
            return m_height;
        }
    }

    /// <summary>
    /// Gets the current visibility state of the goal component.
    /// </summary>
    public GoalUIState CurrentState
    {
        get
        {
            return m_currentState;
        }
    }

    /// <summary>
    /// Loads in all the goals from a given quest and positions all the required UI components accordingly.
    /// </summary>
    /// <param name="quest">The quest to default the component on.</param>
    public void StartUp(ActiveQuest quest)
    {
        background.Start();
        goalArrow.Start();
        titleText.Start();

        titleText.text.text = quest.linkedQuest.questName;

        for (int i = 0; i < quest.activeGoals.Count; ++i)
        {
            GameObject checkboxObject = GameObject.Instantiate(checkbox.gameObject);
            checkboxObject.transform.SetParent(background.transform);
            checkboxObject.transform.localScale = Vector3.one;
            gtImage checkboxComponent = checkboxObject.GetComponent<gtImage>();
            checkboxComponent.Start();
            m_goalCheckboxes.Add(checkboxComponent);

            GameObject checkmarkObject = GameObject.Instantiate(checkmark.gameObject);
            checkmarkObject.transform.SetParent(background.transform);
            checkmarkObject.transform.localScale = Vector3.one;
            gtImage checkmarkComponent = checkmarkObject.GetComponent<gtImage>();
            checkmarkComponent.Start();
            m_goalCheckmarks.Add(checkmarkComponent);

            GameObject goalTextObject = GameObject.Instantiate(goalText.gameObject);
            goalTextObject.transform.SetParent(background.transform);
            goalTextObject.transform.localScale = Vector3.one;
            gtUIText goalTextComponent = goalTextObject.GetComponent<gtUIText>();
            goalTextComponent.Start();
            goalTextComponent.text.text = quest.activeGoals[i].linkedGoal.goalName;
            m_goalTexts.Add(goalTextComponent);

            m_goalCompleted.Add(false);
        }

        // Position the goal text
        float currentY = -35f;
        for (int i = 0; i < m_goalCheckboxes.Count; ++i)
        {
            // Position of the checkbox along with adjusting the container height
            m_goalTexts[i].transform.localPosition = new Vector2(50f, currentY);
            currentY -= (m_goalTexts[i].text.preferredHeight * .5f);
            m_goalCheckboxes[i].transform.localPosition = new Vector2(25f, currentY);
            m_goalCheckmarks[i].transform.localPosition = new Vector2(25f, currentY);
            currentY -= (m_goalTexts[i].text.preferredHeight * .5f) + 15f; // Additional offset controls the spacing between names

            m_goalTexts[i].gameObject.SetActive(false);
            m_goalCheckboxes[i].gameObject.SetActive(false);
            m_goalCheckmarks[i].gameObject.SetActive(false);
        }

        m_height = currentY * -1f;
    }

    /// <summary>
    /// Destroys all the components created from the prefabs.
    /// </summary>
    public void Destroy()
    {
        for (int i = 0; i < m_goalCheckboxes.Count; ++i)
        {
            GameObject.Destroy(m_goalCheckboxes[i].gameObject);
        }

        for (int i = 0; i < m_goalCheckmarks.Count; ++i)
        {
            GameObject.Destroy(m_goalCheckmarks[i].gameObject);
        }

        for (int i = 0; i < m_goalTexts.Count; ++i)
        {
            GameObject.Destroy(m_goalTexts[i].gameObject);
        }
    }

    public void OnTouchDown()
    {
        gtTouchEvent touchEvent = new gtTouchEvent(ETouchEvent_Type.Down, Vector3.zero, gameObject);
        Raise(touchEvent);
    }

    /// <summary>
    /// Marks a goal as complete or incomplete, updating the UI if it component currently open.
    /// </summary>
    /// <param name="index">The index of the goal to change.</param>
    /// <param name="complete">Whether or not the goal should be checked as complete.</param>
    public void SetGoalCompleted(int index, bool complete)
    {
        if (index < 0 || index >= m_goalCompleted.Count)
        {
            return;
        }

        m_goalCompleted[index] = complete;
        if (m_currentState == GoalUIState.Open)
        {
            m_goalCheckmarks[index].gameObject.SetActive(complete);
        }
    }

    /// <summary>
    /// Opens the goal component, revealing the UI components that are not displayed in the closed state.
    /// </summary>
    public void OpenBox()
    {
        if (m_currentState != GoalUIState.Closed)
        {
            return;
        }

        goalArrow.transform.localScale = new Vector3(1f, -1f, 1f);

        m_currentState = GoalUIState.Opening;

        titleText.gameObject.SetActive(true);

        for (int i = 0; i < m_goalCheckboxes.Count; ++i)
        {
            m_goalCheckboxes[i].gameObject.SetActive(true);
            if (m_goalCompleted[i])
            {
                m_goalCheckmarks[i].gameObject.SetActive(true);
            }
            m_goalTexts[i].gameObject.SetActive(true);
        }

        gtTweener.AddTween(background, 500d, gtTweener.EProgressStyle.EaseInOut).TweenDimensions(new Vector2(235f, m_height)).WithCallback(OpenBoxFinished);
        gtTweener.AddTween(titleText, 500d, gtTweener.EProgressStyle.EaseInOut).TweenAlpha(1f);
        for (int i = 0; i < m_goalCheckboxes.Count; ++i)
        {
            gtTweener.AddTween(m_goalCheckboxes[i], 500d, gtTweener.EProgressStyle.EaseInOut).TweenAlpha(1f);
            gtTweener.AddTween(m_goalCheckmarks[i], 500d, gtTweener.EProgressStyle.EaseInOut).TweenAlpha(1f);
            gtTweener.AddTween(m_goalTexts[i], 500d, gtTweener.EProgressStyle.EaseInOut).TweenAlpha(1f);
        }
    }

    /// <summary>
    /// Callback for when the animation for opening the goal component finished playing.
    /// </summary>
    /// <param name="pEvent"></param>
    public void OpenBoxFinished(gtTweenEvent pEvent)
    {
        m_currentState = GoalUIState.Open;

        // Unsuprisingly some of the goal components disable the visibilty of the components with tweening. Force
        // the visibility to true upon the completion of tweening for those that have been completed.
        for (int i = 0; i < m_goalCompleted.Count; ++i)
        {
            if (m_goalCompleted[i])
            {
                m_goalCheckmarks[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Closes the goal component, hiding all the UI components except the arrow background container.
    /// </summary>
    public void CloseBox()
    {
        if (m_currentState != GoalUIState.Open)
        {
            return;
        }

        goalArrow.transform.localScale = new Vector3(1f, 1f, 1f);

        m_currentState = GoalUIState.Closing;

        gtTweener.AddTween(background, 500d, gtTweener.EProgressStyle.EaseInOut).TweenDimensions(new Vector2(75f, 40f)).WithCallback(CloseBoxFinished);
        gtTweener.AddTween(titleText, 350d, gtTweener.EProgressStyle.EaseInOut).TweenAlpha(0f);
        for (int i = 0; i < m_goalCheckboxes.Count; ++i)
        {
            gtTweener.AddTween(m_goalCheckboxes[i], 350d, gtTweener.EProgressStyle.EaseInOut).TweenAlpha(0f);
            if (m_goalCompleted[i])
            {
                gtTweener.AddTween(m_goalCheckmarks[i], 350d, gtTweener.EProgressStyle.EaseInOut).TweenAlpha(0f);
            }
            gtTweener.AddTween(m_goalTexts[i], 350d, gtTweener.EProgressStyle.EaseInOut).TweenAlpha(0f);
        }
    }

    /// <summary>
    /// Callback for when the animation for closing the goal component finished playing.
    /// </summary>
    /// <param name="pEvent"></param>
    public void CloseBoxFinished(gtTweenEvent pEvent)
    {
        m_currentState = GoalUIState.Closed;

        titleText.gameObject.SetActive(false);
        for (int i = 0; i < m_goalCheckboxes.Count; ++i)
        {
            m_goalCheckboxes[i].gameObject.SetActive(false);
            m_goalCheckmarks[i].gameObject.SetActive(false);
            m_goalTexts[i].gameObject.SetActive(false);
        }
    }
}
