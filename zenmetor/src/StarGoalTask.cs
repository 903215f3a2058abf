/*
 * Lays out and updates one quest goal row inside a goals card. SetTask places the row at a running
 * position, picks the checkbox sprite by status and fills in the text. It then sizes the three
 * backgrounds to the estimated wrapped line count and moves the position down by that height for
 * the next row. CompleteTask marks the row checked and draws strikethrough bars, and Update
 * refreshes the countdown beside the skip button while the button is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

public class StarGoalTask : MonoBehaviour
{

	public Text m_TaskText;
    public Text m_RushText;
    public string m_Uncheck;
    public string m_Checked;
    public ActiveQuest m_Quest;
    public ActiveGoal m_Goal;
    public bool m_Complete;
    public StarUIImage m_Status;
    public GameObject m_SkipButton;

    /// <summary>
    /// Set by SetTask; the skip button click forwards to it, so a click handled before SetTask has
    /// no parent to reach.
    /// </summary>
    private StarGoalsCard m_parent;

    public Image m_Background1;
    public Image m_Background2;
    public Image m_Background3;
    public Image currentBackground;

	void Start()
	{
		m_Complete = false;
	}

    void Update()
    {
        // The remaining time is refreshed every frame. UInt32.MaxValue means there is no time
        // limit, which hides the skip button and clears the label.
        if (m_SkipButton.activeSelf)
        {
            var time = gtSingleton<QuestDataManager>.Instance.GetGoalTimeRemaining(m_Goal, m_Quest.startTime);
            if (time == System.UInt32.MaxValue)
            {
                m_SkipButton.SetActive(false);
                m_RushText.text = string.Empty;
            }
            else
            {
                string displayTime = StarUtilities.GetTime(time);
                m_RushText.text = "(" + displayTime + ")";
            }
        }
    }

    /// <summary>
    /// Uses the same marker as Update: any value other than UInt32.MaxValue means a time limit
    /// applies.
    /// </summary>
    private bool SkippingAvailable()
    {
        var timeLimit = gtSingleton<QuestDataManager>.Instance.GetGoalTimeRemaining(m_Goal, m_Quest.startTime);

        return !(timeLimit == System.UInt32.MaxValue);
    }

    /// <summary>
    /// p_Pos is passed by reference so successive calls stack rows, each call lowering its y by
    /// this row's height.
    /// </summary>
    public void SetTask(StarGoalsCard parent, string p_TaskText, GoalStatus p_GoalStatus, ref Vector2 p_Pos)
	{
        m_parent = parent;
        // Hides the three backgrounds and shows currentBackground, whose size drives the height
        // calculation below.
        UpdateBackground();

        gameObject.GetComponent<RectTransform>().anchoredPosition = p_Pos;

        // Hidden rows are deactivated and return before any height is subtracted, so they take up
        // no vertical space.
        if (p_GoalStatus == GoalStatus.Hidden)
        {
            gameObject.SetActive(false);
            return;
        }

        if (p_GoalStatus == GoalStatus.Complete)
        {
			gameObject.SetActive (true);
			m_Status.SwapSprite(m_Checked);
        }

        if (p_GoalStatus == GoalStatus.Incomplete)
        {
            gameObject.SetActive(true);
            m_Status.SwapSprite(m_Uncheck);
        }
			
		m_TaskText.text = gtVariableTable.FillInString (p_TaskText);

        RectTransform rect = m_TaskText.gameObject.GetComponent<RectTransform>();

        // When a time limit applies, the text rect is narrowed by a fixed 173 units before the
        // line count below is computed.
        if (SkippingAvailable())
        {
            var skipButtonWithSpacing = 173f;
            rect.sizeDelta -= new Vector2(skipButtonWithSpacing, 0);
        }

        // CompleteTask runs after the narrowing, so its strikethrough count uses the narrowed
        // width.
        if (p_GoalStatus == GoalStatus.Complete)
        {
            CompleteTask();
        }

        // Estimates wrapped lines by integer division plus one. A preferred width of 500 in a
        // 300-wide rect gives 500/300 = 1, plus 1 = 2 lines, so the height is twice the current
        // background's height.
        int line = (int)(m_TaskText.preferredWidth / rect.sizeDelta.x) + 1;
        float height = line * currentBackground.gameObject.GetComponent<RectTransform>().sizeDelta.y;

        m_Background1.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(currentBackground.gameObject.GetComponent<RectTransform>().sizeDelta.x, height);
        m_Background2.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(currentBackground.gameObject.GetComponent<RectTransform>().sizeDelta.x, height);
        m_Background3.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(currentBackground.gameObject.GetComponent<RectTransform>().sizeDelta.x, height);
		
        p_Pos.y -= height;
	}

    public void CompleteTask()
	{
		// Repeated calls return here, which prevents duplicate strikethrough bars.
		if (m_Complete)
		{
			return;
		}
		else
		{
			m_Complete = true;
		}
        m_Status.SwapSprite(m_Checked);
        
        int line = (int)(m_TaskText.preferredWidth / m_TaskText.gameObject.GetComponent<RectTransform>().sizeDelta.x) + 1;
        // Adds one grey bar per estimated line, 2 units high, as wide as the text rect and pivoted
        // at its left edge; each bar's y offset scales with its line number.
        for (int i = 0; i < line; i++)
        {
            GameObject strikethrough = new GameObject("Strikethrough");
            strikethrough.transform.parent = transform;
            Image image = strikethrough.AddComponent<Image>();
            RectTransform rT = strikethrough.GetComponent<RectTransform>();
            strikethrough.transform.localScale = new Vector3(1f, 1f, 1f);
            rT.pivot = new Vector2(0.0f, .5f);
            rT.sizeDelta = new Vector2(m_TaskText.gameObject.GetComponent<RectTransform>().sizeDelta.x, 2f);
            rT.anchoredPosition = new Vector2(m_TaskText.GetComponent<RectTransform>().anchoredPosition.x, (int)(((m_TaskText.GetComponent<RectTransform>().anchoredPosition.y - 4) * 1.5f) * (i + 1)));
            image.color = new Color(200f / 255f, 200f / 255f, 200f / 255f);
        }
    }

    public void UpdateBackground()
    {
        m_Background1.gameObject.SetActive(false);
        m_Background2.gameObject.SetActive(false);
        m_Background3.gameObject.SetActive(false);
        currentBackground.gameObject.SetActive(true);
    }

    /// <summary>
    /// Replaces only the text; layout, backgrounds and position are not recomputed.
    /// </summary>
    public void SetString(string p_TaskText)
    {
        m_TaskText.text = gtVariableTable.FillInString(p_TaskText);
    }

    public void OnClickSkipButton()
    {
        m_parent.SkipTimeButton();
    }
}
