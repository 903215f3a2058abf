/*
 * Drives the goals HUD: a one-line summary of the focused quest's current goal, a collect button
 * for completed quests, a rush button for timed goals, and a slide-out list of quest cards. The
 * focused quest is held in m_ActiveQuestData and re-chosen by SetHighestPriorityQuest through a
 * fixed chain of selection rules. GetShortText writes goal variables such as quest_wait_time into
 * gtVariableTable, and Update reads that variable back each frame to show or hide the rush button.
 * Open and close are tweens whose shared callback UpdateHudBar records the open state, while
 * goalsTweening blocks overlapping requests.
 */
using pellaNo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.GameSystems;
using UnityEngine.UI;
using pellaNo.UI;

public class StarGoalsHud : MonoBehaviour 
{
    /// <summary>
    /// Activated and played by AddQuest when assigned; left untouched when null.
    /// </summary>
    public ParticleSystem newGoalParticles;

	public GameObject m_GoalCardContainer;
	public GameObject m_GoalCardContainerMask;
	public GameObject m_GoalCard;
    public GameObject m_TitleBackground;
    public gtImage m_GoalIcon;
    public gtImage m_GoalGlow;
    public ParticleSystem m_ParticleGlow;
    public GameObject m_CollectButton;
    public GameObject rushButton;
    public Text rushText;

    public gtUIText m_FocusQuest;

    public gtImage m_GoalWindow;
    /// <summary>
    /// Cards built by OpenQuestPage. TaskSelectedWithoutClose refocuses them. They are destroyed
    /// and the list cleared only when the close tween finishes in UpdateHudBar.
    /// </summary>
    private List<GameObject> m_QuestCards = new List<GameObject>();

	/// <summary>
	/// The quest the summary line and focused card describe; replaced by SetHighestPriorityQuest.
	/// </summary>
	private ActiveQuest m_ActiveQuestData = null;
    /// <summary>
    /// Last quest passed to AddQuest; GetTieBreaker passes over it when other tied candidates
    /// exist.
    /// </summary>
    private ActiveQuest m_NewlyAddedQuestData = null;

    /// <summary>
    /// Y the card mask tweens back to on close. Start records it, but GoalWindowOpen overwrites it
    /// with minus the total card height before any close can run.
    /// </summary>
    private float hudStartPos;
    /// <summary>
    /// Title and rush-button resting heights, stored with fixed offsets; close tweens return to
    /// these and open tweens move a further 50 and 100 below them.
    /// </summary>
    private float titleStartPos;
    private float rushButtonStartPos;

    private bool m_HudOpen = false;
    /// <summary>
    /// Latch that makes Update show the collect button and play its sound once; OnClickCollect
    /// resets it so the button can reappear for the next completed quest.
    /// </summary>
    private bool m_CollectOpen = false;

    /// <summary>
    /// Changes only when a tween's callback runs, so during a tween it still reports the previous
    /// state.
    /// </summary>
    private bool m_GoalsOpen = false;

    /// <summary>
    /// Held true during the first part of the completion animation so UpdateGoalBar cannot
    /// overwrite the completion text.
    /// </summary>
    private bool dontChangeText = false;

    /// <summary>
    /// Set by OnClickCollect when the collected quest is the focused one; the completion coroutine
    /// then re-picks the focus after its animation ends.
    /// </summary>
    private bool collectWasClickedDuringAnimation = false;

    /// <summary>
    /// True from the start of an open or close tween until UpdateHudBar runs; open and close both
    /// return early while it is set.
    /// </summary>
    private bool goalsTweening = false;

    /// <summary>
    /// idHash of the quest last chosen through SaveRushedQuestSelection, 0 meaning none. Being
    /// static, it is shared by every instance of the class.
    /// </summary>
    public static int lastRushedQuest = 0;

    protected static StarGoalsHud s_GHInstance = null;

    public static StarGoalsHud Instance
    {
        get
        {
            // Only warns; callers still receive null when no instance has run Awake.
            if (s_GHInstance == null)
            {
                gtLogger.LogWarning("objects", "Object never created: GoalsHub");
            }
            return s_GHInstance;
        }
    }

    /// <summary>
    /// Keeps the first instance as s_GHInstance; a later instance on a different GameObject
    /// destroys its own GameObject immediately.
    /// </summary>
    public void Awake()
    {
        if (s_GHInstance != null)
        {
            if (s_GHInstance.gameObject != gameObject)
            {
                UnityEngine.Object.DestroyImmediate(gameObject);
            }
            return;
        }
        else
        {
            s_GHInstance = this;
        }
    }

    void Start()
    {
        // The title and rush-button values are offset by fixed amounts before being stored as
        // close-tween targets.
        hudStartPos = m_GoalCardContainerMask.GetComponent<RectTransform>().anchoredPosition.y;
        titleStartPos = m_TitleBackground.GetComponent<RectTransform>().anchoredPosition.y - 30;
        rushButtonStartPos = rushButton.GetComponent<RectTransform>().anchoredPosition.y - 31;

        m_GoalsOpen = false;
        m_CollectButton.SetActive(false);
        m_FocusQuest.Start();
        m_GoalWindow.Start();

        m_ActiveQuestData = null;
        m_NewlyAddedQuestData = null;

        m_HudOpen = false;
        m_CollectOpen = false;

        // Replays existing goals through AddQuest, so m_NewlyAddedQuestData ends as the last goal
        // in m_goals and the particles play when any goal exists.
        for (int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_goals.Count; ++i)
        {
            AddQuest(gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData);
        }

        // Chooses the focus only after all goals are replayed, so the tie-breaker sees the final
        // newly-added quest.
        SetHighestPriorityQuest();

        gtSingleton<QuestDataManager>.Instance.CheckCompletedQuests();
    }

    void Update()
    {
        // Skips the whole frame when the quest UI manager is missing, since every later step reads
        // it.
        if (gtSingleton<QuestUIManager>.Instance == null)
        {
            return;
        }

        if (gtSingleton<QuestUIManager>.Instance.m_goals.Count == 0)
        {
            // With no goals the summary is forced to the no-quest text every frame.
            m_FocusQuest.text.text = gtVariableTable.GetString("goals_no_quest");
            rushButton.SetActive(false);
        }
        else
        {
            // quest_wait_time is written by SetGoalVariables for the focused quest's first
            // incomplete goal: empty for non-time goals, the done string when finished, otherwise
            // a formatted time. Only the last case shows the rush button.
            string time = string.Empty;
            if (gtVariableTable.StringExists("quest_wait_time") == true)
                time = gtVariableTable.GetString("quest_wait_time");
            if (time != null && time != gtVariableTable.GetString("general_done") && time != string.Empty)
            {
                rushButton.SetActive(true);
                rushText.text = "(" + time + ")";
            }
            else
            {
                rushButton.SetActive(false);
            }
        }

        // Fires once per latch: while completed quests remain and the button was already shown,
        // nothing repeats.
        if (gtSingleton<QuestUIManager>.Instance.m_completedQuests.Count > 0&& !m_CollectOpen)
        {
            m_CollectOpen = true;
            m_CollectButton.SetActive(true);
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnQuestComplete);
        }

        if (m_ActiveQuestData != null)
        {
            // Refreshes the summary once per incomplete time goal met before the first incomplete
            // non-time goal; a non-time incomplete goal ends the scan, so countdown text updates
            // only while such a time goal leads.
            for (int i = 0; i < m_ActiveQuestData.activeGoals.Count; ++i)
            {
                if (m_ActiveQuestData.activeGoals[i].currentStatus == GoalStatus.Incomplete)
                {
                    if (m_ActiveQuestData.activeGoals[i].linkedGoal.goalTypeName == "time")
                    {
                        UpdateGoalBar();
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
    }

    public void AddQuest(ActiveQuest quest)
    {
        // Only remembers the quest for tie-breaking and refreshes the bar; the quest lists
        // themselves are not changed here.
        m_NewlyAddedQuestData = quest;

        if (newGoalParticles == null)
        {
        }
        else
        {
            newGoalParticles.gameObject.SetActive(true);
            newGoalParticles.Play();
        }

        UpdateGoalBar();
    }

    public float OpenQuestPage()
    {
        // Sums each card's reported height. The same cardSize is passed by ref to every CreateCard
        // call.
        float size = 0;
        Vector2 cardSize = new Vector2();

        // The focused quest's card is created first, so it sits at the top of the container, and
        // the loop skips its idHash to avoid a duplicate.
        GameObject questCard = Instantiate(m_GoalCard) as GameObject;
        questCard.transform.SetParent(m_GoalCardContainer.transform);
        questCard.transform.localScale = Vector3.one;
        questCard.GetComponent<StarGoalsCard>().CreateCard(m_ActiveQuestData, ref cardSize);
        questCard.GetComponent<StarGoalsCard>().SetCardFocus(true);
        m_QuestCards.Add(questCard);
        size += questCard.GetComponent<StarGoalsCard>().GetSize();

        for (int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_goals.Count; ++i)
        {
            if (gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.idHash == m_ActiveQuestData.idHash)
                continue;

            questCard = Instantiate(m_GoalCard) as GameObject;
            questCard.transform.SetParent(m_GoalCardContainer.transform);
            questCard.transform.localScale = Vector3.one;
            questCard.GetComponent<StarGoalsCard>().CreateCard(gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData, ref cardSize);
            questCard.GetComponent<StarGoalsCard>().SetCardFocus(false);
            m_QuestCards.Add(questCard);
            size += questCard.GetComponent<StarGoalsCard>().GetSize();
        }
        return size;
    }

    public void GoalWindowOpen()
    {
        // Nothing opens with no goals or while a tween runs, so a double tap cannot stack tweens
        // or cards.
        if (gtSingleton<QuestUIManager>.Instance.m_goals.Count == 0)
            return;
        if (goalsTweening)
            return;

        GetComponent<StarInputHandlerWindow>().CloseOtherWindows();
        goalsTweening = true;
		Animator a = gameObject.GetComponent<Animator>();
        // The Animator is switched off before the tweens move the HUD; PlayTaskCompleteAnimation
        // turns it back on.
        a.enabled = false;

        float size = OpenQuestPage();

        float endPos = 0f;
        // Close target becomes minus the list height. Example: cards totalling 400 give a
        // container of 400, a mask of min(764, 400) = 400, an open tween to y 0 and a close tween
        // to y -400.
        hudStartPos = -size;
        m_GoalCardContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(m_GoalCardContainer.GetComponent<RectTransform>().sizeDelta.x, size);
        m_GoalCardContainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(m_GoalCardContainer.GetComponent<RectTransform>().anchoredPosition.x, 0f);
        // The mask height is capped at 764; with 1000 of cards the container is 1000 tall and the
        // mask shows 764 of it.
        m_GoalCardContainerMask.GetComponent<RectTransform>().sizeDelta = new Vector2(m_GoalCardContainerMask.GetComponent<RectTransform>().sizeDelta.x, Mathf.Min(764, size));

		gtTweener.AddTween(m_GoalCardContainerMask.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true)
			.TweenY(endPos)
			.WithCallback(UpdateHudBar, false);

		gtTweener.AddTween(m_TitleBackground.GetComponent<gtUIText>()
			, 500
			, gtTweener.EProgressStyle.EaseInOut, true).TweenY(titleStartPos - 50);

        gtTweener.AddTween(rushButton.GetComponent<gtImage>()
        , 500
        , gtTweener.EProgressStyle.EaseInOut, true).TweenY(rushButtonStartPos - 100);

        // Registers close with the back-key stack so the back key closes the list; GoalWindowClose
        // removes the entry.
        BackKeyManager.Instance.AddToStack(gameObject, GoalWindowClose);
    }

    public void GoalWindowClose()
    {
        // Does not check m_GoalsOpen; only the tween guard stops a repeated call.
        if (goalsTweening)
            return;
        goalsTweening = true;

		gtTweener.AddTween(m_GoalCardContainerMask.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true)
			.TweenY(hudStartPos)
			.WithCallback(UpdateHudBar, true);

		gtTweener.AddTween(m_TitleBackground.GetComponent<gtUIText>()
			, 500
			, gtTweener.EProgressStyle.EaseInOut, true).TweenY(titleStartPos);

        gtTweener.AddTween(rushButton.GetComponent<gtImage>()
            , 500
            , gtTweener.EProgressStyle.EaseInOut, true).TweenY(rushButtonStartPos);

        BackKeyManager.Instance.RemoveFromStack(gameObject);
    }

    public bool IsGoalsOpen()
    {
        return m_GoalsOpen;
    }

    public void ToggleGoalsWindow()
    {
        // Relies on m_GoalsOpen, which is updated only when a tween's callback runs; requests made
        // during a tween are dropped by the goalsTweening guards.
        if (m_GoalsOpen)
        {
            GoalWindowClose();
        }
        else
        {
            GoalWindowOpen();
        }
    }

	private void UpdateHudBar(pellaNo.gtEvent e)
	{
        // Clears the tween guard first so the next open or close is accepted.
        goalsTweening = false;
		m_GoalsOpen = !(bool)e.UserData;
        
		bool bClosing = (bool)e.UserData;

        m_HudOpen = !bClosing;

        if(bClosing)
        {
            // Cards are destroyed only after the slide-out ends, so they stay visible while
            // moving.
            for (int i = 0; i < m_QuestCards.Count; ++i)
            {
                Destroy(m_QuestCards[i]);
            }
            m_QuestCards.Clear();
		}
	}

	public void TaskSelected(ActiveQuest p_ActiveQuest)
	{
        // Saves and applies the choice before the close tween starts.
        TaskSelectedWithoutClose(p_ActiveQuest);
        GoalWindowClose();
	}
    public void TaskSelectedWithoutClose(ActiveQuest p_ActiveQuest)
    {
        // The saved selection outranks every rule in GetHighestPriorityQuest except a rushed
        // project quest, so the next line picks the chosen quest unless one exists.
        SaveQuestSelection(p_ActiveQuest);
        SetHighestPriorityQuest();

        for (int i = 0; i < m_QuestCards.Count; ++i)
        {
            // Matches cards by idHash against the focus re-picked above rather than the passed
            // quest, so a rushed project quest keeps focus over the selection.
            if (m_QuestCards[i].GetComponent<StarGoalsCard>().GetId() == m_ActiveQuestData.idHash)
            {
                m_QuestCards[i].GetComponent<StarGoalsCard>().SetCardFocus(true);
                UpdateGoalBar();
            }
            else
            {
                m_QuestCards[i].GetComponent<StarGoalsCard>().SetCardFocus(false);
            }
        }
    }

    public void TaskComplete(ActiveQuest p_Quest, ActiveGoal p_CompletedQuest)
	{
        // Stops any earlier completion animation so two coroutines never fight over the text,
        // Animator and dontChangeText.
        StopAllCoroutines();
		StartCoroutine(PlayTaskCompleteAnimation(p_Quest, p_CompletedQuest));
	}

    public IEnumerator PlayTaskCompleteAnimation(ActiveQuest p_Quest, ActiveGoal p_CompletedQuest)
    {
        // Initialises the text component on demand when this runs before Start.
        if (m_FocusQuest.text == null)
        {
            m_FocusQuest.Start();
        }
        m_FocusQuest.text.text = GetShortText(p_Quest, p_CompletedQuest);
        Animator anim = gameObject.GetComponent<Animator>();
        // Locks the text so Update's refreshes leave the completion text showing through part one.
        dontChangeText = true;
        anim.enabled = true;
        anim.Play("GoalAnimationPartOne");

        // 1.91 and 0 are the fallback lengths used when the controller has no clip with that name.
        float time1 = 1.91f;
        float time2 = 0f;
        foreach (var clip in anim.runtimeAnimatorController.animationClips)
        {
            if (clip.name == "GoalAnimationPartOne")
                time1 = clip.length;
            if (clip.name == "GoalAnimationPartTwo")
                time2 = clip.length;
        }
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnGoalComplete);
        yield return new WaitForSeconds(time1);
        dontChangeText = false;
        // Runs between the two parts: the text lock is released first so FinishComplete's
        // UpdateGoalBar can replace the completion text.
        FinishComplete(p_Quest);
        yield return new WaitForSeconds(time2);
        anim.enabled = false;
        // OnClickCollect already re-picked the focus, but the lock may have skipped the text
        // update, so both are repeated now the animation is over.
        if (collectWasClickedDuringAnimation)
        {
            collectWasClickedDuringAnimation = false;
            SetHighestPriorityQuest();
            UpdateGoalBar();
        }
    }

    public void OnDestroy()
    {
        StopAllCoroutines();
    }

    public void FinishComplete(ActiveQuest p_Quest)
    {
        // Only a completed quest that is also the saved selection can clear it; other completions
        // leave the selection alone.
        if(p_Quest == GetSavedQuestSelection() && p_Quest != null)
        {
            //keep the selection while the rushed quest still has an unfinished project goal
            bool shouldClear = true;
            if(lastRushedQuest != 0)
            {
                // With true, each incomplete project goal of any active quest gives one entry,
                // whatever its project's stage; a rushed quest still listed here keeps the
                // selection.
                List<Pair<ActiveQuest, ProjectInstance>> questProjectPairs = GetActiveQuestProjectPairs(true);
                foreach (Pair<ActiveQuest, ProjectInstance> pair in questProjectPairs)
                {
                    if (pair.First.idHash == lastRushedQuest)
                    {
                        shouldClear = false;
                        break;
                    }
                }
            }
            
            if(shouldClear)
                ClearQuestSelection();
        }
		if (m_ActiveQuestData != null)
		{
			UpdateGoalBar();
		}
	}

    public void UpdateGoalBar()
    {
        // Skipped while the completion animation holds the text.
        if (dontChangeText)
            return;
        if (m_ActiveQuestData != null)
        {
            SetShortHandFocus();
        }
    }

    public void SetShortHandFocus()
    {
        // Returns without writing before the text component exists.
        if (m_FocusQuest.text == null)
            return;

        if (m_ActiveQuestData != null)
        {
            // Shows the first incomplete goal; with no incomplete goal, or no focused quest, the
            // done text is shown.
            for (int i = 0; i < m_ActiveQuestData.activeGoals.Count; ++i)
            {
                if (m_ActiveQuestData.activeGoals[i].currentStatus == GoalStatus.Incomplete)
                {
                    m_FocusQuest.text.text = GetShortText(m_ActiveQuestData, m_ActiveQuestData.activeGoals[i]);
                    return;
                }
            }
        }
        m_FocusQuest.text.text = gtVariableTable.GetString("goals_done_quest");
    }

	public void SetGoalVariables(ActiveQuest p_Quest, ActiveGoal p_Goal)
	{
		string textValue = gtScriptableObject<gtStringManager>.Instance.GetLocalizedString(p_Goal.linkedGoal.goalShortHand);
		// The shorthand string is ';'-separated: entries containing '=' are variable assignments,
		// the others are display lines picked by GetShortText.
		string[] gotValue = textValue.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

		//set every variable assignment of the short hand text
		for (int currentStep = 0; currentStep < gotValue.Length; ++currentStep)
		{
			if (gotValue[currentStep].Contains("="))
			{
				// Name is the text before the first '=', value the text between the first and
				// second '=', filled in before storing. Example: "n=%x%" stores the filled-in
				// "%x%" under "n".
				gtVariableTable.SetString(gotValue[currentStep].Split('=')[0], gtVariableTable.FillInString(gotValue[currentStep].Split('=')[1]));
			}
		}

		gtVariableTable.SetString("quest_name".Hash(), p_Quest.linkedQuest.localizedName);
		gtVariableTable.SetString("goal_name".Hash(), p_Goal.linkedGoal.localizedName);

		// Reset each call so a path from an earlier goal cannot leak into this one.
		gtVariableTable.SetString("quest_location_path", string.Empty);

		if (p_Goal.linkedGoal.goalTypeName == "location")
		{
			string sceneLocation = gtGameManager.GetLocationDataFromSceneName(p_Goal.linkedGoal.goalHashValue1).GetUnitySceneName();
			// Builds a path variable from the scene name without "tut_": scene "tut_farm" becomes
			// "%farm_path%", which is then filled in.
			sceneLocation = sceneLocation.Replace("tut_", string.Empty);
			string locationVar = "%" + sceneLocation + "_path%";

			gtVariableTable.SetString("quest_location_path", gtVariableTable.FillInString(locationVar));
			gtVariableTable.SetString("quest_location".Hash(), gtGameManager.GetLocationDataFromSceneName(p_Goal.linkedGoal.goalHashValue1).LocationName);
		}

		if (p_Goal.linkedGoal.goalTypeName == "project")
		{
			SProjectDef projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(p_Goal.linkedGoal.goalHashValue1.Hash());
			if (projectDef == null)
			{
				gtLogger.LogError("unable to find project " + p_Goal.linkedGoal.goalHashValue1);
				// Returns before the quest_wait_time step, leaving that variable as it was.
				return;
			}
			// Uses the first scene of the project's working stage for both the path variable and
			// the location name.
			string sceneLocation = projectDef.workingStage.scenes[0].name;
			sceneLocation = sceneLocation.Replace("tut_", string.Empty);
			string locationVar = "%" + sceneLocation + "_path%";

			gtVariableTable.SetString("quest_location_path", gtVariableTable.FillInString(locationVar));
			gtVariableTable.SetString("quest_project".Hash(), projectDef.nameDesc);
			gtVariableTable.SetString("quest_location".Hash(), gtGameManager.GetLocationDataFromSceneName(projectDef.workingStage.scenes[0].name).LocationName);
		}

		if (m_ActiveQuestData != null)
		{
			ActiveGoal activeGoal = null;
			for (int i = 0; i < m_ActiveQuestData.activeGoals.Count; ++i)
			{
				if (m_ActiveQuestData.activeGoals[i].currentStatus == GoalStatus.Incomplete)
				{
					activeGoal = m_ActiveQuestData.activeGoals[i];
					break;
				}
			}
			// quest_wait_time and the rush button are touched only for the focused quest's first
			// incomplete goal, so text built for other goals or quests leaves them unchanged.
			if (p_Goal == activeGoal)
			{
				if (p_Goal.linkedGoal.goalTypeName == "time")
				{
					uint timeRemaining = gtSingleton<QuestDataManager>.Instance.GetGoalTimeRemaining(p_Goal, p_Quest.startTime);
					// A zero remaining time or a completed goal shows the done string, which
					// Update treats as hiding the rush button.
					if (timeRemaining == 0 || p_Goal.currentStatus == GoalStatus.Complete)
						gtVariableTable.SetString("quest_wait_time".Hash(), gtVariableTable.GetString("general_done"));
					else
						gtVariableTable.SetString("quest_wait_time".Hash(), StarUtilities.GetTime(timeRemaining));
				}
				else
				{
					// Non-time goals clear the wait time and hide the rush button at once.
					gtVariableTable.SetString("quest_wait_time".Hash(), string.Empty);
                    rushButton.SetActive(false);
				}
			}
		}
	}

	public string GetShortText(ActiveQuest p_Quest, ActiveGoal p_Goal)
	{
		// Variables are set first so FillInString below can resolve them.
		SetGoalVariables(p_Quest, p_Goal);
		string textValue = gtScriptableObject<gtStringManager>.Instance.GetLocalizedString(p_Goal.linkedGoal.goalShortHand);
		string[] gotValue = textValue.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
		string ret = string.Empty;
		//find the line we actually want
		for (int currentStep = 0; currentStep < gotValue.Length; ++currentStep)
		{
			// The last non-assignment entry wins. Example: "a=1;First;Second" yields "Second".
			if (!gotValue[currentStep].Contains("="))
			{
				ret = gotValue[currentStep];
			}
		}
		if (ret == string.Empty)
		{
			// Fallback when the shorthand has no display line: the goal's localized name, read
			// through the variable table when it names a variable, then filled in.
			string goalText = p_Goal.linkedGoal.localizedName;
			if (gtVariableTable.StringExists(goalText))
			{
				goalText = gtVariableTable.GetString(goalText);
			}
			return gtVariableTable.FillInString(goalText);
		}

		ret = gtVariableTable.FillInString(ret);
		return ret;
	}

	public void OnEmptyCollect(ActiveQuest awardQ)
	{
		// Collects a quest given directly, removes it by idHash from the completed and goal lists,
		// then re-picks the focus. The collect button and its latch are left as they are.
		if (awardQ != null && QuestDataManager.Exists())
		{
			gtSingleton<QuestDataManager>.Instance.CollectQuest(awardQ.idHash);
        }

        for (int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_completedQuests.Count; ++i)
        {
            if (awardQ != null && awardQ.idHash == gtSingleton<QuestUIManager>.Instance.m_completedQuests[i].idHash)
            {
                gtSingleton<QuestUIManager>.Instance.m_completedQuests.RemoveAt(i);
            }
        }

        for (int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_goals.Count; ++i)
        {
            if (awardQ != null && awardQ.idHash == gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.idHash)
            {
                gtSingleton<QuestUIManager>.Instance.m_goals.RemoveAt(i);
            }
        }

        SetHighestPriorityQuest();
        UpdateGoalBar();
        gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
    }

	public void OnClickSkipButton()
	{
		// Opens the time-skip dialog for the focused quest using the remaining time of its first
		// incomplete goal; later goals are not considered.
		for (int i=0; i<m_ActiveQuestData.activeGoals.Count;i++)
		{
			if (m_ActiveQuestData.activeGoals[i].currentStatus == GoalStatus.Incomplete)
			{
				uint timeRemaining = gtSingleton<QuestDataManager>.Instance.GetGoalTimeRemaining(m_ActiveQuestData.activeGoals[i],  m_ActiveQuestData.startTime);
				StarTimeSkip.Instance.SetupDialog(m_ActiveQuestData.idHash, (int)timeRemaining);
				return;
			}
		}
	}

    public void OnClickCollect()
    {
        // Collects one completed quest per click, in the order QuestUIManager hands them out.
        ActiveQuest awardQ = gtSingleton<QuestUIManager>.Instance.GetNextCompletedQuest();

        if(awardQ == null)
        {
            return;
        }

        if (awardQ != null && QuestDataManager.Exists())
        {
            gtSingleton<QuestDataManager>.Instance.CollectQuest(awardQ.idHash);
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnClickCollect);
        }

        // Resetting the latch lets Update reshow the button next frame if more remain. Example:
        // with two completed quests, after this click one remains, so the button and sound come
        // back.
        m_CollectOpen = false;

        if(m_CollectButton != null)
            m_CollectButton.SetActive(false);

        if (awardQ != null)
        {
            for (int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_completedQuests.Count; ++i)
            {
                if (awardQ.idHash == gtSingleton<QuestUIManager>.Instance.m_completedQuests[i].idHash)
                {
                    gtSingleton<QuestUIManager>.Instance.m_completedQuests.RemoveAt(i);
                }
            }
            for (int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_goals.Count; ++i)
            {
                if (awardQ.idHash == gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.idHash)
                {
                    gtSingleton<QuestUIManager>.Instance.m_goals.RemoveAt(i);
                }

            }
            
        }

        // Only when the collected quest was in focus: re-pick now and flag the completion
        // coroutine to re-pick again once its animation ends.
        if (m_ActiveQuestData != null && awardQ != null && m_ActiveQuestData.idHash == awardQ.idHash)
        {
            collectWasClickedDuringAnimation = true;
            SetHighestPriorityQuest();
            UpdateGoalBar();
        }
        gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
    }
    
    public void SaveQuestSelection(ActiveQuest quest)
    {
        if (QuestUIManager.Instance != null)
        {
            QuestUIManager.Instance.m_savedQuest = quest;
            // Choosing any other quest drops the rushed marker, so a normal pick replaces a rush.
            if(quest.idHash != lastRushedQuest)
                lastRushedQuest = 0;
        }

    }

    public void SaveRushedQuestSelection(ActiveQuest quest)
    {
        if (QuestUIManager.Instance != null)
        {
            QuestUIManager.Instance.m_savedQuest = quest;
            // Marks the quest as rushed; GetHighestPriorityQuest then ranks it first while it has
            // a project goal whose project stage is 3.
            lastRushedQuest = quest.idHash;
        }
    }

    private void ClearQuestSelection()
    {
        if (QuestUIManager.Instance != null)
        {
            // Clears both the saved quest and the rushed marker.
            QuestUIManager.Instance.m_savedQuest = null;
            lastRushedQuest = 0;
        }
    }

    public ActiveQuest GetSavedQuestSelection()
    {
        if (QuestUIManager.Instance != null)
        {
            return QuestUIManager.Instance.m_savedQuest;
        }
        return null;
    }

    //returns pairs of active quests and the projects of their incomplete project goals
    private List<Pair<ActiveQuest, ProjectInstance>> GetActiveQuestProjectPairs(bool getAllThatArentCompleted)
    {
        // With false, a missing project instance ends the scan of that quest's remaining goals,
        // and only projects whose stage value is 3 are paired.
        List<Pair<ActiveQuest, ProjectInstance>> questProjectPairs = new List<Pair<ActiveQuest, ProjectInstance>>();
        List<ActiveQuest> questsActive = gtSingleton<QuestDataManager>.Instance.GetActiveQuests();

        foreach (ActiveQuest quest in questsActive)
        {
            foreach (ActiveGoal goal in quest.activeGoals)
            {
                //check if goal is on project type
                if (goal.currentStatus == GoalStatus.Incomplete && goal.linkedGoal.goalTypeName.Equals("project"))
                {
                    if (getAllThatArentCompleted)
                    {
                        questProjectPairs.Add(new Pair<ActiveQuest, ProjectInstance>(quest, null));
                    }
                    else
                    {
                        ProjectInstance project = gtStaticComponent<ProjectManager>.Instance.GetProjectInstanceByName(goal.linkedGoal.goalHashValue1.Hash());
                        if (project == null)
                            break;

                        //check if project is on the correct stage
                        if (project.basicData.stage == 3)
                        {
                            questProjectPairs.Add(new Pair<ActiveQuest, ProjectInstance>(quest, project));
                        }
                    }
                }
            }
        }

        return questProjectPairs;
    }

    //returns the remaining time of the project instance
    private int RemainingTime(ProjectInstance P)
    {
        // Finish time is start plus working duration; the unsigned difference is cast to int.
        // Example: start 1000, duration 600, now 1300 gives 300; at now 1700 the wrap becomes -100
        // in the default unchecked context.
        uint finishTime = ((uint)P.basicData.stageStartedTime + P.basicData.workingStageDuration);
        return (int)(finishTime - gtHelpers.GetCurrentTimeSeconds());
    }

    //method used when priorities are equal
    //pick a random one, unless a quest was newly added
    private ActiveQuest GetTieBreaker(List<ActiveQuest> tiedQuests)
    {
        // Keeps only the quests with the highest linkedQuest.priority. Example: priorities 5, 7, 7
        // leave the two 7s. Every caller passes at least one quest.
        List<ActiveQuest> highestPriorityQuests = new List<ActiveQuest>();
        int maxPriority = int.MinValue;

        foreach (ActiveQuest quest in tiedQuests)
        {
            if (quest.linkedQuest.priority == maxPriority)
            {
                highestPriorityQuests.Add(quest);
            }
            else
            if (quest.linkedQuest.priority > maxPriority)
            {
                highestPriorityQuests.Clear();
                highestPriorityQuests.Add(quest);
                maxPriority = quest.linkedQuest.priority;
            }
        }

        if (highestPriorityQuests.Count == 1)
            return highestPriorityQuests[0];

        //null if no quest was added
        if (m_NewlyAddedQuestData == null)
            return highestPriorityQuests[UnityEngine.Random.Range(0, highestPriorityQuests.Count)];

        // Returns the first tied quest that is not the newly added one; the newly added quest is
        // returned only when it is the sole match.
        foreach (ActiveQuest A in highestPriorityQuests)
        {
            if (A == m_NewlyAddedQuestData)
                continue;
            return A;
        }
        return m_NewlyAddedQuestData;
    }

    //iterates through list of quest project pairs
    //find smallest remaining project time
    //if there are any ties, call GetTieBreaker()
    private ActiveQuest GetActiveProjectQuest(List<Pair<ActiveQuest, ProjectInstance>> activeQPpairs)
    {

        // Tracks indexes of every pair sharing the smallest remaining time. Example: times 300,
        // 120, 120 keep indexes 1 and 2 and send both quests to GetTieBreaker.
        if (activeQPpairs == null || activeQPpairs.Count == 0)
            return null;

        List<int> activeQPpairIdxList = new List<int>();
        activeQPpairIdxList.Add(0);

        int minTime = RemainingTime(activeQPpairs[0].Second);

        for (int i = 1; i < activeQPpairs.Count; ++i)
        {

            ProjectInstance project = activeQPpairs[i].Second;
            int remainingTime = RemainingTime(project);
            if (remainingTime == minTime)
            {
                activeQPpairIdxList.Add(i);
            }
            else
            if (remainingTime < minTime)
            {
                activeQPpairIdxList.Clear();
                activeQPpairIdxList.Add(i);
                minTime = remainingTime;
            }
        }

        if (activeQPpairIdxList.Count == 1)
            return activeQPpairs[activeQPpairIdxList[0]].First;
        else
        {
            List<ActiveQuest> activeQList = new List<ActiveQuest>(activeQPpairIdxList.Count);
            foreach (int idx in activeQPpairIdxList)
            {
                activeQList.Add(activeQPpairs[idx].First);
            }

            return GetTieBreaker(activeQList);
        }
    }

    //condition to disqualify a quest as an option to show in hud
    private bool HasCooldown(ActiveQuest Q)
    {
        // A quest counts as cooling down when it has any incomplete time goal.
        return Q.hasGoalType(GoalStatus.Incomplete, "time");
    }

    private ActiveQuest GetTimeLimitedQuest()
    {
        List<ActiveQuest> activeQuests = gtSingleton<QuestDataManager>.Instance.GetActiveQuests();
        List<ActiveQuest> shortestCooldownQs = new List<ActiveQuest>();
        uint minTime = uint.MaxValue;
        // Among quests without cooldown, keeps those sharing the smallest GetQuestTimeRemaining. A
        // value of uint.MaxValue neither ties nor beats the starting minimum, so such quests are
        // never picked and null is returned when all have it.
        foreach (ActiveQuest quest in activeQuests)
        {
                if (HasCooldown(quest))
                    continue;

                uint questTime = gtSingleton<QuestDataManager>.Instance.GetQuestTimeRemaining(quest);

                if (questTime == minTime && questTime != uint.MaxValue)
                {
                    shortestCooldownQs.Add(quest);
                    continue;
                }

                if(questTime < minTime)
                {
                    shortestCooldownQs.Clear();
                    minTime = questTime;
                    shortestCooldownQs.Add(quest);
                    continue;
                }
        }

        if (shortestCooldownQs.Count <= 0)
            return null;


        if (shortestCooldownQs.Count == 1)
            return shortestCooldownQs[0];
        else
        {
            return GetTieBreaker(shortestCooldownQs);
        }
    }

    private ActiveQuest GetHighPriorityWithoutCooldown()
    {
        List<ActiveQuest> activeQuests = gtSingleton<QuestDataManager>.Instance.GetActiveQuests();
        List<ActiveQuest> QList = new List<ActiveQuest>();

        // Every quest without cooldown goes to GetTieBreaker, which picks by priority.
        foreach (ActiveQuest quest in activeQuests)
        {
            if (!HasCooldown(quest))
                QList.Add(quest);
            continue;
        }

        if (QList.Count == 0)
            return null;

        return GetTieBreaker(QList);
    }

    private ActiveQuest GetShortestCooldown()
    {
        List<ActiveQuest> activeQuests = gtSingleton<QuestDataManager>.Instance.GetActiveQuests();
        List<ActiveQuest> shortestCooldownQs = new List<ActiveQuest>();

        uint minTime = uint.MaxValue;

        foreach (ActiveQuest quest in activeQuests)
        {
            // Each quest's goals are scanned until one ties or beats the running minimum; that
            // quest is added once and the rest of its goals are skipped. Goals reporting
            // uint.MaxValue never count.
            foreach(ActiveGoal goal in quest.activeGoals)
            {
                uint questTime = gtSingleton<QuestDataManager>.Instance.GetGoalTimeRemaining(goal, quest.startTime);

                if (questTime == minTime && questTime != uint.MaxValue)
                {
                    shortestCooldownQs.Add(quest);
                    break;
                }

                if (questTime < minTime)
                {
                    shortestCooldownQs.Clear();
                    minTime = questTime;
                    shortestCooldownQs.Add(quest);
                    break;
                }
            }
        }

        if (shortestCooldownQs.Count == 0)
            return null;

        if (shortestCooldownQs.Count == 1)
            return shortestCooldownQs[0];            
        else
        {
            return GetTieBreaker(shortestCooldownQs);
        }
    }

    //main function
    private ActiveQuest GetHighestPriorityQuest()
    {
        // Rules in order: a rushed quest still paired with a stage-3 project, the saved selection,
        // stage-3 project quests by shortest remaining time, timed quests without cooldown,
        // highest priority without cooldown, then the shortest cooldown.
        List<Pair<ActiveQuest, ProjectInstance>> QPpairList = GetActiveQuestProjectPairs(false);

        if (lastRushedQuest != 0)
        {
            foreach (Pair<ActiveQuest, ProjectInstance> pair in QPpairList)
            {
                if(pair.First.idHash == lastRushedQuest)
                {
                    return pair.First;
                }
            }
        }

        if (GetSavedQuestSelection() != null)
            return GetSavedQuestSelection();

        //this if-statement is for when we have found a project on the correct stage
        if(QPpairList.Count > 0)
        {
            //since we dont need to iterate if there's only 1
            if(QPpairList.Count == 1)
            {
                    return QPpairList[0].First;           
            }
            return GetActiveProjectQuest(QPpairList);
        }

        //find timed quest first
        ActiveQuest quest = GetTimeLimitedQuest();
        if (quest != null)
            return quest;

        quest = GetHighPriorityWithoutCooldown();
        if (quest != null)
            return quest;

        return GetShortestCooldown();
    }

    //sets the upper half of the hud depending on priorities
    public void SetHighestPriorityQuest()
    {
        // With no goals the previous focus is kept unchanged.
        if (gtSingleton<QuestUIManager>.Instance.m_goals.Count <= 0)
            return;

        if(gtSingleton<QuestUIManager>.Instance.m_goals.Count == 1)
        {
            // A single goal is focused directly, bypassing the saved selection and all priority
            // rules.
            m_ActiveQuestData = gtSingleton<QuestUIManager>.Instance.m_goals[0].goalData;
        }
        else
            m_ActiveQuestData = GetHighestPriorityQuest();

        UpdateGoalBar();
    }

    void OnLevelWasLoaded(int level)
    {
        // Each level load collects the next completed quest, if any, through the same path as a
        // button click.
        OnClickCollect();
    }
}
