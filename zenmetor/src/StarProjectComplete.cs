/*
 * Shows the popup for a finished project, works out its rewards and pays them out when the player
 * closes it. Update polls the player's queue of completed projects and, when no other dialog is
 * open, starts the SetupDialog coroutine for the first entry. That coroutine derives cash, XP,
 * fame and relationship gains from the project rating, applies NPC fame and relationship at once,
 * stores rewards and variables in fields, and animates the rating icons. Closing scales the popup
 * down, then CloseDialogFinished grants the stored rewards, sets variables, queues a review or
 * tweets, removes the project from the queue and saves. isDialogOpened keeps one popup running at
 * a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;
using UnityEngine.UI;
using System.Text;

public class StarProjectComplete : MonoBehaviour
{
	public enum EProjectType
	{
		Professional,
		Date,
		Hangout
	}

	/// <summary>
	/// Project being shown; SetupDialog sets it and CloseDialogFinished reads it again, so it must
	/// still be the head of the queue when the dialog closes.
	/// </summary>
	public StarPlayerInfo.CompletedProject m_Project = null;
	/// <summary>
	/// Currency name and amount pairs, granted only when the dialog closes; cleared at the start of
	/// each SetupDialog.
	/// </summary>
	public List<Pair<string, int>> m_Rewards = new List<Pair<string, int>>();
	/// <summary>
	/// Variable name and value pairs parsed from the project's finishVars, written to the variable
	/// table on close.
	/// </summary>
	public List<Pair<string, int>> m_Vars = new List<Pair<string, int>>();
    /// <summary>
    /// Events parsed from the project's finishEvents, one per ';'-separated entry.
    /// </summary>
    public List<QuestEventData> m_Events = new List<QuestEventData>();

    public GameObject projectCompletePopup = null;
    public Text starsAdviceToolTip;
    public Text npcsAdviceToolTip;

    /// <summary>
    /// Set from the project definition's platform in SetupDialog; it picks the icons and labels,
    /// and whether helper rows show fans or relationship.
    /// </summary>
    public EProjectType ProjectType { get; private set; }
    public GameObject cashRating;
    public Text cashAddedText;
    public Text xpAddedText;
    public GameObject assistance;
    public Text assistanceText;
    public GameObject assistanceList;
    public GameObject fans;
    public Text relationshipText;
    public GameObject stars;
    public GameObject assistancePrefab;
    public GameObject hearts;
    public GameObject martinis;

    /// <summary>
    /// True from the start of SetupDialog until CloseDialogFinished; Update checks it so a second
    /// popup is not started.
    /// </summary>
    private bool isDialogOpened = false;

    void Awake()
	{
		// The popup starts hidden, and Update shows it only once a completed project is queued.
		if (projectCompletePopup != null)
		{
			projectCompletePopup.SetActive(false);
		}
	}

    public void CloseDialog()
    {
        // Shrinks the popup to zero scale over the tween time, and only then runs
        // CloseDialogFinished, which grants the rewards.
        gtTweener.AddTween(projectCompletePopup.GetComponent<gtImage>(), 350.0f).TweenScaleX(0.0f).TweenScaleY(0.0f).
             WithCallback(CloseDialogFinished);
    }

	public void CloseDialogFinished(gtEvent e)
	{
        // Re-enables the input that SetupDialog disabled.
        gtStaticComponent<StarDialogManager>.Instance.m_inputBlocker.EnableBackgroundInput();
        StarGameManager.Instance.GetComponent<StarInputHandler>().EnableAll();

		if (m_Vars.Count > 0)
		{
			for (int i = 0; i < m_Vars.Count; i++)
			{
				gtVariableTable.SetValue(m_Vars[i].First, m_Vars[i].Second);
			}
		}

		if (m_Rewards.Count > 0)
		{
			for (int i = 0; i < m_Rewards.Count; i++)
			{
				// Each stored reward is spawned at the camera position and reported to analytics
				// with the project name as its source.
				gtStaticComponent<gtRewardManager>.Instance.GenerateReward(SceneCamera.Instance.transform.position, m_Rewards[i].First, m_Rewards[i].Second);
                StarAnalyticsEvents.SourceEvent(m_Rewards[i].First, "project", m_Project.m_ProjectDefName, m_Rewards[i].Second);
			}
		}

        SProjectDef projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash(m_Project.m_ProjectDefName));
        SProjectRole projectRole = gtStaticComponent<ProjectManager>.Instance.GetRoleById(projectDef.roleName);
        // Role length in seconds, capped at 3600 for recording projects: a 7200-second recording
        // role gives 3600. It times the review and the notification below.
        uint projectLength = (uint)projectRole.timeSeconds;
        if (projectDef.platform == "recording" && projectLength > 3600)
        {
            projectLength = 3600;
        }
        // Marks this project as done in the variable table under its hashed name.
        gtVariableTable.SetValue(gtHelpers.Hash(m_Project.m_ProjectDefName), 1);

		if (gtSingleton<QuestDataManager>.Exists()) 
		{
			// The rating is sent times ten and rounded half up: 0.84 gives 8.4 + 0.5 = 8.9,
			// truncated to 8.
			gtSingleton<QuestDataManager>.Instance.GoalProgressCheck((int)gtHelpers.Hash("project"),(int)gtHelpers.Hash(m_Project.m_ProjectDefName),(int)gtHelpers.Hash("star"),(int)((m_Project.m_ProjectRating * 10) + .5));
            gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
		} 

        StarPlayerInfo.SongInfo t_Song = StarPlayerInfo.Instance.GetCurrentSong();
        // A project that belongs to the current song gets a magazine review instead of tweets. The
        // entry at index 0 is the one shown, so these writes must happen before
        // PopCompletedProject removes it.
        if (t_Song != null && t_Song.GetProjectName().Equals(m_Project.m_ProjectDefName))
        {
            StarPlayerInfo.Instance.m_CompletedProjects[0].m_ProjectSongID = StarPlayerInfo.Instance.m_SongInfo.Count - 1;
            StarPlayerInfo.Instance.m_CompletedProjects[0].m_ProjectSongWeight = t_Song.GetProjectWeight();
            // The review is due projectLength seconds from now, and the notification call is given
            // one second more.
            StarPlayerInfo.Instance.m_CompletedProjects[0].m_ReviewTime = gtHelpers.GetCurrentTimeDateTime().AddSeconds((double)projectLength);

		    t_Song.PopProject();

		    gtVariableTable.SetValue("song_next_promo", 1);
            StarPlayerInfo.Instance.AddProjectReview(StarPlayerInfo.Instance.m_CompletedProjects[0]);
            StarGameManager.Instance.GetComponent<StarNotificationManager>().AddMagazineReviewNotification((int)projectLength + 1);
        }
        else
        {
            SetUpTweets(projectDef, projectRole);
        }
		

		// Removes the shown project from the queue; Update can then open the next one after
		// isDialogOpened is cleared below.
		StarPlayerInfo.Instance.PopCompletedProject();

		StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
		npcManager.SaveDetails();

		StarGameManager.Instance.DemandSave();
		
		projectCompletePopup.SetActive(false);
        isDialogOpened = false;
        // Drops the back-key handler that SetupDialog registered.
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
        StarGameManager.Instance.DemandSave();
	}

    /// <summary>
    /// Queues up to two tweets: an instant one that carries the fame reward, and a delayed one,
    /// timed by the project length, that carries no fame. Each is queued only if its text is
    /// non-empty.
    /// </summary>
    public void SetUpTweets(SProjectDef t_projectDef, SProjectRole t_projectRole)
    {
        StarUtilities.PrintFameValues("Fame Values Before Tweet");
        uint projectLength = (uint)t_projectRole.timeSeconds;
        if (t_projectDef.platform == "recording" && projectLength > 3600)
        {
            projectLength = 3600;
        }
        if (!m_Project.m_ProjectTweetInstant.Equals(string.Empty))
        {
            // Fame scales with the rating between the role's bounds: min 10, max 50 and rating 0.5
            // give 30.
            float t_tweetFame = Mathf.Lerp(t_projectRole.fameRewardMin, t_projectRole.fameRewardMax, m_Project.m_ProjectRating);
            if (m_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Professional)
            {
                // With the professional consumable, a gain is multiplied by the bonus and a loss
                // by 2 minus the bonus. If the bonus were 1.5, +30 would become +45 and -30 would
                // become -15.
                float addedFameAmount = (t_tweetFame < 0) ? (2.0f - StarConsumableManager.kProfessionalBonus) : StarConsumableManager.kProfessionalBonus;
                t_tweetFame *= addedFameAmount;
            }
            StarHudTweeter.TweeterInfo tweetMessage = new StarHudTweeter.TweeterInfo(0, t_tweetFame, m_Project.m_ProjectTweetInstant, m_Project.m_ProjectRating);
            StarPlayerInfo.Instance.QueueTweeter(tweetMessage);
        }

        if (!m_Project.m_ProjectTweetDelay.Equals(string.Empty))
        {
            // The delay equals the capped project length; this follow-up tweet passes fame 0 and
            // rating -1.
            StarHudTweeter.TweeterInfo tweetMessage = new StarHudTweeter.TweeterInfo((uint)projectLength, 0.0f, m_Project.m_ProjectTweetDelay, -1.0f);
            StarPlayerInfo.Instance.QueueTweeter(tweetMessage);
        }
        StarUtilities.PrintFameValues("Fame Values After Tweet");
    }

    /// <summary>
    /// Runs as a coroutine started by Update. It blocks input, works out and applies the project's
    /// effects, and fills the popup. It then reveals one rating icon every 0.27 seconds before
    /// registering the back key. Cash and XP are only stored in m_Rewards here, while NPC fame and
    /// relationships change immediately.
    /// </summary>
    public IEnumerator SetupDialog(StarPlayerInfo.CompletedProject p_Project)
    {
        StarUtilities.PrintFameValues("Fame Values Before Project Complete Popup");
        gtStaticComponent<StarDialogManager>.Instance.m_inputBlocker.DisableBackgroundInput();
        StarGameManager.Instance.GetComponent<StarInputHandler>().DisableAll();
        isDialogOpened = true;
        
        m_Project = p_Project;
        // The fields are reused across popups, so the previous project's rewards and variables are
        // discarded first.
        m_Rewards.Clear();
        m_Vars.Clear();
        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
        
		SProjectDef projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash(m_Project.m_ProjectDefName));
		SProjectRole projectRole = gtStaticComponent<ProjectManager>.Instance.GetRoleById(projectDef.roleName);

        // The platform decides the type: "date" and "hangout" map to their own types, and anything
        // else counts as Professional.
        if (projectDef.platform == "date")
        {
            ProjectType = EProjectType.Date;
        }
        else if (projectDef.platform == "hangout")
        {
            ProjectType = EProjectType.Hangout;
        }
        else
        {
            ProjectType = EProjectType.Professional;
        }

        if (ProjectType != EProjectType.Professional)
        {
            cashRating.SetActive(false);
        }

        List<string> guestNames = p_Project.m_ProjectGuests;
        int cashRewardAmount = 0;
        int cashRewardIndex = -1;
        int xpRewardAmount = 0;
        int guestBonus = 0;

        // The advice tooltip appears for any rating other than exactly 1.0.
        if (m_Project.m_ProjectRating != 1.0f)
        {
            starsAdviceToolTip.gameObject.SetActive(true);
        }
        else
        {
            starsAdviceToolTip.gameObject.SetActive(false);
        }

        for (int i = 0; i < gtGameManager.instance.currencyTypes.Length; ++i)
        {
            int t_Key = gtHelpers.Hash(gtGameManager.instance.currencyTypes[i]);
            if (projectRole.projectRewards.ContainsKey(t_Key))
            {
                // Each currency the role rewards is interpolated by rating and truncated: min 100,
                // max 300 and rating 0.5 give 200. The cash entry's index is remembered so guest
                // bonuses can be added to it.
                int t_Reward = (int)Mathf.Lerp(projectRole.projectRewards[t_Key].minReward, projectRole.projectRewards[t_Key].maxReward, m_Project.m_ProjectRating);
                if (gtGameManager.instance.currencyTypes[i].Equals("cash"))
                {
                    cashRewardAmount = t_Reward;
                    cashRewardIndex = m_Rewards.Count;
                }
                else if (gtGameManager.instance.currencyTypes[i].Equals("xp"))
                {
                    xpRewardAmount = t_Reward;
                }
				Pair<string, int> t_NewReward = new Pair<string, int>(gtGameManager.instance.currencyTypes[i], t_Reward);
				m_Rewards.Add(t_NewReward);
            }

        }

        // Guests add a bonus only when there is a cash reward; guests with no matching contact
        // (bonus -1) are skipped.
        if (cashRewardIndex != -1)
        {
            foreach (string guestName in guestNames)
            {
                string realName = string.Empty;
                string profession = string.Empty;
                float cashBonus = GetCashBonusForProject(guestName, ref realName, ref profession);
                if (cashBonus == -1.0f)
                {
                    continue;
                }
                // The bonus is the guest's fraction of the base cash, at least 5: 0.03 of 200
                // gives 6, and 0.01 of 200 gives 2, raised to 5. Bonuses accumulate, but every
                // guest is scaled against the original cashRewardAmount, which is updated only
                // after the loop.
                int rewardBonus = (int)Mathf.Max(5.0f, cashBonus * cashRewardAmount);
                guestBonus += rewardBonus;
                m_Rewards[cashRewardIndex].Second += rewardBonus;
            }
            cashRewardAmount = m_Rewards[cashRewardIndex].Second;
        }

        if (projectDef.finishEvents != null)
        {
            // Entries look like type:param:param and are separated by ';'. For example, "a:b:c;d"
            // gives type a with params b and c, and type d with none. Empty pieces are dropped.
            string[] t_Events = projectDef.finishEvents.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < t_Events.Length; ++i)
            {
                string[] t_EventEntries = t_Events[i].Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);

                QuestEventData t_EventData = new QuestEventData();
                t_EventData.eventType = t_EventEntries[0];

                List<string> t_params = new List<string>();
                for (int j = 1; j < t_EventEntries.Length; ++j)
                {
                    t_params.Add(t_EventEntries[j]);
                }

                t_EventData.eventParams = t_params;
                m_Events.Add(t_EventData);
            }
        }

        if (projectDef.finishVars != null)
        {
            string[] t_Vars = projectDef.finishVars.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < t_Vars.Length; ++i)
            {
                // Entries look like name=value. An entry without a value, or with a non-integer
                // value, throws here, outside the try below, which stops the coroutine before the
                // popup appears.
                string[] t_VarEntries = t_Vars[i].Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries);
                string t_VarName = t_VarEntries[0];
                int t_VarVal = int.Parse(t_VarEntries[1]);

                Pair<string, int> t_NewVar = new Pair<string, int>(t_VarName, t_VarVal);
                m_Vars.Add(t_NewVar);
            }
        }

        // This block is analytics only; any exception in it is swallowed so the popup still opens.
        try
        {
            StringBuilder npcString = new StringBuilder();

            int npcCount = 0;
            foreach (string guestName in guestNames)
            {
                // Counting stops at the first guest that is not an npc_specific_ entry or has no
                // matching contact, so later guests are not counted.
                if (!guestName.Contains("npc_specific_"))
                {
                    break;
                }
                int NPCIndex = (int.Parse(guestName.Substring("npc_specific_".Length)));
                StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
                List<StarContactManager.ContactDefinition> contacts = new List<StarContactManager.ContactDefinition>(contactManager.contactsList);
                int i=0;
                for (; i < contacts.Count; ++i)
                {
                    if (contacts[i].npcIndex == -1)
                    {
                        continue;
                    }
                    if (contacts[i].npcIndex == NPCIndex)
                    {
                        break;
                    }
                }
                if (i == contacts.Count)
                {
                    break;
                }
                npcCount++;
                // Appends "[index],[fame],[style]," for each counted guest.
                npcString.Append("[" + contacts[i].npcIndex + "],[" + npcManager.npcList[contacts[i].npcIndex].fame + "],[" + npcManager.npcList[contacts[i].npcIndex].style + "],");
            }
            StarPlayerInfo.SongInfo t_Song = StarPlayerInfo.Instance.GetCurrentSong();
            int NPCSales = 0;
            string projectType = string.Empty;
            // The analytics type treats current-song projects as PROMOTIONAL and reports their NPC
            // sales. Other projects are classified by substrings of the project name, whereas
            // ProjectType uses the platform.
            if (t_Song != null && t_Song.GetProjectName().Equals(m_Project.m_ProjectDefName))
            {
                NPCSales = StarSongSales.GetNpcSalesForProject(t_Song.ClientSideProjectSales, guestNames);
                projectType = "PROMOTIONAL";
            }
            else if (m_Project.m_ProjectDefName.Contains("date"))
            {
                projectType = "DATE";
            }
            else if (m_Project.m_ProjectDefName.Contains("hangout"))
            {
                projectType = "HANGOUT";
            }
            else
            {
                projectType = "PROFESSIONAL";
            }
            StarAnalyticsEvents.MissionCompletedEvent(projectDef.name, (int)(p_Project.m_ProjectRating * 10), StarPlayerInfo.Instance.m_CurStyle, npcCount, npcString.ToString(), guestBonus, NPCSales, string.Empty, projectType, p_Project.m_energyUsed);
        }
        catch
        {
        }


        // The bonus share is taken from the base value before the hangout multiplier and added
        // afterwards. For example, base 10 and m_RelationshipBonus 0.2 give 2, and with a
        // multiplier of 1.5 the total is 15 + 2 = 17.
        float t_AddedRelation = Mathf.Lerp(projectRole.relationRewardMin, projectRole.relationRewardMax, m_Project.m_ProjectRating);
        float addedRelationBonus = m_Project.m_RelationshipBonus * t_AddedRelation;
        if (m_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Hangout)
        {
            t_AddedRelation *= StarConsumableManager.kHangoutBonus;
        }
        t_AddedRelation += addedRelationBonus;

        float t_AddedFame = Mathf.Lerp(projectRole.fameRewardMin, projectRole.fameRewardMax, m_Project.m_ProjectRating);
        if (m_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Professional)
        {
            // Unlike SetUpTweets, this applies the professional bonus without checking the sign.
            t_AddedFame *= StarConsumableManager.kProfessionalBonus;
        }

        bool addedNPC = false;

        for (int i = assistanceList.transform.childCount - 1; i >= 0; --i)
        {
            // DestroyImmediate removes the old rows now, so the childCount that AddNPCEntry uses
            // for positioning starts from zero; a deferred Destroy would leave them counted this
            // frame.
            DestroyImmediate(assistanceList.transform.GetChild(i).gameObject);
        }

        foreach (string guestName in guestNames)
        {
            string realName = string.Empty;
            string profession = string.Empty;
            // A guest without a matching npc_specific_ contact returns an empty name and gets no
            // fame, no relationship and no row.
            int fansGained = GiveFameToNPC(guestName, t_AddedFame, out realName, out profession);
            if (realName == string.Empty)
            {
                continue;
            }

            addedNPC = true;

            // Every helper gets the same relationship amount, truncated to an int inside
            // IncreaseRelations.
            IncreaseRelations(guestName, t_AddedRelation);

            // Professional rows show fans gained; other rows show the relationship gain rounded to
            // nearest, so 7.6 gives 8.
            int gain = (ProjectType == EProjectType.Professional) ? fansGained : (int)(t_AddedRelation + 0.5f);
            AddNPCEntry(realName, profession, ProjectType, gain);
        }

        if (!addedNPC)
        {
            assistance.SetActive(false);
            npcsAdviceToolTip.gameObject.SetActive(true);
        }
        else
        {
            assistance.SetActive(true);
            npcsAdviceToolTip.gameObject.SetActive(false);
            if (ProjectType == EProjectType.Professional)
            {
                relationshipText.gameObject.SetActive(false);
                fans.SetActive(true);
            }
            else
            {
                relationshipText.gameObject.SetActive(true);
                fans.SetActive(false);
            }
        }

        gtVariableTable.SetString("project_length", StarUtilities.GetTime((uint)projectRole.timeSeconds));
        gtVariableTable.RemoveString("project_length");

        projectCompletePopup.SetActive(true);
        // The popup grows from zero scale to full over the tween, the reverse of CloseDialog.
        projectCompletePopup.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        gtTweener.AddTween(projectCompletePopup.GetComponent<gtImage>(), 350.0f).TweenScaleX(1.0f).TweenScaleY(1.0f);

        stars.SetActive(false);
        hearts.SetActive(false);
        martinis.SetActive(false);
        // Each type has its own icon group: hearts for dates, martinis for hangouts, stars
        // otherwise.
        GameObject starsGroup = (ProjectType == EProjectType.Date) ? hearts : (ProjectType == EProjectType.Hangout) ? martinis : stars;
        starsGroup.SetActive(true);

        cashAddedText.text = StarUtilities.FormatNumber((int)cashRewardAmount);
		xpAddedText.text = StarUtilities.FormatNumber((int)xpRewardAmount);

        if (ProjectType == EProjectType.Date)
        {
            assistanceText.text = gtVariableTable.FillInString("%project_complete_date_with%");
        }
        else if (ProjectType == EProjectType.Hangout)
        {
            assistanceText.text = gtVariableTable.FillInString("%project_complete_hangout_with%");
        }
        else
        {
            assistanceText.text = gtVariableTable.FillInString("%project_complete_assistance_from%");
        }

        for (int i = 0; i < starsGroup.transform.childCount; ++i)
        {
            starsGroup.transform.GetChild(i).gameObject.SetActive(false);
        }

		// Enables every even-indexed child as the base row; with 10 children these are 0, 2, 4, 6
		// and 8.
		for(int i = 0; i < starsGroup.transform.childCount / 2; ++i)
		{
			starsGroup.transform.GetChild(2 * i).gameObject.SetActive(true);
		}

        // Number of icons to reveal, truncated: a rating of 0.8 gives 4, and 0.99 also gives 4.
        int maxStars = (int)(m_Project.m_ProjectRating * 5.0f);

        for (int i = 0; i < maxStars; ++i)
        {
            yield return new WaitForSeconds(0.27f);
			// Reveals children counting down by two from the end of the stars group's child count;
			// with 10 children in stars, the reveals enable 9, 7, 5 and so on.
			starsGroup.transform.GetChild(stars.transform.childCount - 2 * i - 1).gameObject.SetActive(true);
            string sfxType = (ProjectType == EProjectType.Date) ? "fxHeart" : (ProjectType == EProjectType.Hangout) ? "fxMartini" : "fxStar";
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnProjectCompleteFX, sfxType);
        }

        // The back key is registered only after the reveal finishes.
        BackKeyManager.Instance.AddToStack(projectCompletePopup, CloseDialog);
        StarUtilities.PrintFameValues("Fame Values After Project Complete Popup");
    }

	void Update()
	{
		// Runs every frame. SetupDialog sets isDialogOpened before its first yield, so the
		// coroutine is not started again on the next frame.
		if (projectCompletePopup != null)
		{
			if (StarPlayerInfo.Instance.m_CompletedProjects.Count > 0 && !isDialogOpened )
			{
                if (!gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
                {
                    StartCoroutine(SetupDialog(StarPlayerInfo.Instance.m_CompletedProjects[0]));
                }
			}
		}
	}

    /// <summary>
    /// Builds one helper row from the prefab and stacks it under assistanceList. The row shows
    /// either a fan count, or a relationship value with a heart or a martini.
    /// </summary>
    public void AddNPCEntry(string realName, string profession, EProjectType projectType, int gain)
    {
        GameObject assistance = Instantiate(assistancePrefab) as GameObject;
        StarProjectCompleteAssistance t_StarProjectCompleteAssistance = assistance.GetComponent<StarProjectCompleteAssistance>();
        t_StarProjectCompleteAssistance.NameText.text = realName;
        t_StarProjectCompleteAssistance.ProfessionText.text = profession;
        
        if (projectType == EProjectType.Professional)
        {
            t_StarProjectCompleteAssistance.NumFansText.gameObject.SetActive(true);
            // Zero and negative gains get no plus sign.
            t_StarProjectCompleteAssistance.NumFansText.text = ((gain > 0) ? "+" : string.Empty) + StarUtilities.FormatNumber(gain);
            t_StarProjectCompleteAssistance.RelationshipValueText.gameObject.SetActive(false);
            t_StarProjectCompleteAssistance.Heart.SetActive(false);
            t_StarProjectCompleteAssistance.MartiniGlass.SetActive(false);
        }
        else
        {
            t_StarProjectCompleteAssistance.RelationshipValueText.gameObject.SetActive(true);
            t_StarProjectCompleteAssistance.RelationshipValueText.text = ((gain > 0) ? "+" : string.Empty) + StarUtilities.FormatNumber(gain);
            t_StarProjectCompleteAssistance.Heart.SetActive(projectType == EProjectType.Date);
            t_StarProjectCompleteAssistance.MartiniGlass.SetActive(projectType == EProjectType.Hangout);            
            t_StarProjectCompleteAssistance.NumFansText.gameObject.SetActive(false);
        }

        assistance.transform.parent = assistanceList.transform;
        RectTransform selType = assistance.GetComponent<RectTransform>();
        // Rows stack downward 40 units apart from y = 100, counted after parenting: the first row
        // sits at 100, the second at 60 and the third at 20.
        selType.anchoredPosition3D = new Vector3(0.0f, 100.0f - 40.0f * (assistanceList.transform.childCount - 1), 0.0f);
        selType.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// Finds the contact for a guest, by full name or by the index after npc_specific_, and returns
    /// its cash bonus fraction, or -1 when no contact matches. Contacts whose index is -1 or
    /// outside the NPC list are skipped.
    /// </summary>
    public float GetCashBonusForProject(string p_GuestName, ref string realName, ref string profession)
    {
        StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
        List<StarContactManager.ContactDefinition> contacts = new List<StarContactManager.ContactDefinition>(contactManager.contactsList);
        int i = 0;
        for (; i < contacts.Count; ++i)
        {
            if (contacts[i].npcIndex == -1)
            {
                continue;
            }
            if (contacts[i].npcIndex >= npcManager.npcList.Count)
            {
                continue;
            }
            if (npcManager.npcList[contacts[i].npcIndex].GetFullName() == p_GuestName)
            {
                break;
            }
            else if (p_GuestName.Contains("npc_specific_"))
            {
                int otherNPCIndex = (int.Parse(p_GuestName.Substring("npc_specific_".Length)));
                realName = npcManager.npcList[contacts[i].npcIndex].GetFullName();
                profession = npcManager.npcList[contacts[i].npcIndex].GetProfession();
                if (contacts[i].npcIndex >= npcManager.npcList.Count)
                {
                    continue;
                }
                if (contacts[i].npcIndex == otherNPCIndex)
                {
                    break;
                }
            }
        }

        if (i == contacts.Count)
        {
            return -1.0f;
        }

        float relationShipLevelIndex = contacts[i].GetRelationshipLevelIndex();
        // Each relationship level counts 0.2 and multiplies the whole bonus, so level 0 yields 0
        // before the floor is applied.
        float ouldBeRelationBonus = (relationShipLevelIndex * 0.2f);

        float styleMod = npcManager.npcList[contacts[i].npcIndex].style;

        float styleModPercentage = StarUtilities.Get30StyleMod(styleMod) + StarUtilities.Get120StyleMod(styleMod) + StarUtilities.Get300StyleMod(styleMod) + StarUtilities.Get700StyleMod(styleMod) + StarUtilities.Get1200StyleMod(styleMod);
		float ouldBeFanBase = (npcManager.npcList[contacts[i].npcIndex].GetFans() / 200000000) * 0.02f;
        // The result is at least 0.01. For example, level 2 gives 0.4, and with style mods summing
        // to 0.03 and no fan term, (0.02 + 0.03) * 0.4 = 0.02.
        return Mathf.Max(0.01f, (0.02f + ouldBeFanBase + styleModPercentage) * ouldBeRelationBonus);

    }

    /// <summary>
    /// Adds fame to the NPC behind an npc_specific_&lt;index&gt; guest and returns how many fans it
    /// gained. It returns 0, with an empty name and profession, for other guests or when no contact
    /// has that index.
    /// </summary>
    public int GiveFameToNPC(string p_GuestName, float p_fame, out string realName, out string profession)
    {
        StarUtilities.PrintFameValues("Fame Values Before Giving Fame To NPC");
        realName = string.Empty;
        profession = string.Empty;
        if (!p_GuestName.Contains("npc_specific_"))
        {
            return 0;
        }
        int NPCIndex = (int.Parse(p_GuestName.Substring("npc_specific_".Length)));
        StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
        List<StarContactManager.ContactDefinition> contacts = new List<StarContactManager.ContactDefinition>(contactManager.contactsList);

        int i = 0;
        for (; i < contacts.Count; ++i)
        {
            if (contacts[i].npcIndex == -1)
            {
                continue;
            }
        

            if (contacts[i].npcIndex == NPCIndex)
            {
                break;
            }
            
        }
        if (i == contacts.Count)
        {
            return 0;
        }

        profession = npcManager.npcList[contacts[i].npcIndex].GetProfession();
        realName = npcManager.npcList[contacts[i].npcIndex].GetFullName();
     
        float newPlayerFame = StarUtilities.FameAddAmount(StarPlayerInfo.Instance.m_CurFame, p_fame);
        // The NPC's gain is the larger of a tenth of FameAddAmount's result and
        // MinimumNPCFameGain, and never below zero.
        float newFameAmount = Mathf.Max(0.0f, Mathf.Max(newPlayerFame * 0.1f, MinimumNPCFameGain(p_fame, npcManager.npcList[contacts[i].npcIndex].fame)));
        int numFansBefore = StarUtilities.GetNumFans(npcManager.npcList[contacts[i].npcIndex].fame);
        npcManager.npcList[contacts[i].npcIndex].fame += newFameAmount; 
        // Fan counts are compared before and after, so the return value is the change in fans, not
        // in fame.
        return StarUtilities.GetNumFans(npcManager.npcList[contacts[i].npcIndex].fame) - numFansBefore;
    }

    /// <summary>
    /// p_ProjectFame could be negative, while p_NpcFame is absolute
    /// </summary>
    public float MinimumNPCFameGain(float p_ProjectFame, float p_NpcFame)
    {
        // A floor of 1% of the player's fame fades linearly to 0 as the NPC's fame rises to 80% of
        // the player's, then is scaled by half the project fame. With player 1000, NPC 400 and
        // project 20: Lerp(10, 0, 0.5) = 5, times 20 / 2, gives 50. A negative project fame makes
        // the result negative.
        float minBound = StarPlayerInfo.Instance.m_CurFame * 0.01f;
        float lerpBound = Mathf.InverseLerp(0.0f, StarPlayerInfo.Instance.m_CurFame * 0.8f, p_NpcFame);
        float newMinBound = Mathf.Lerp(minBound, 0.0f, lerpBound);
        return newMinBound * (p_ProjectFame / 2f);
    }

    /// <summary>
    /// Adds the relationship gain to the contact whose npcIndex matches the guest's npc_specific_
    /// index; guests that are not NPCs, and unmatched indices, change nothing.
    /// </summary>
    public void IncreaseRelations(string p_GuestName, float p_AddedRelation)
    {
        if (!p_GuestName.Contains("npc_specific_"))
        {
            return;
        }
        int NPCIndex = (int.Parse(p_GuestName.Substring("npc_specific_".Length)));
        StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
        List<StarContactManager.ContactDefinition> contacts = new List<StarContactManager.ContactDefinition>(contactManager.contactsList);

        int i = 0;
        for (; i < contacts.Count; ++i)
        {
            if (contacts[i].npcIndex == -1)
            {
                continue;
            }

            if (contacts[i].npcIndex == NPCIndex)
            {
                break;
            }
        }
        if (i == contacts.Count)
        {
            return;
        }

		// The fraction is dropped, so 7.9 adds 7. Only the List wrapper is copied above, and this
		// in-place add compiles only for a reference type, so the shared contact itself changes.
		contacts[i].relationshipValue += (int)p_AddedRelation;
    }
}
