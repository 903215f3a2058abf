/*
 * Drives two reward popups as a per-scene singleton, one for player level-ups and one for fame
 * rank-ups. Update polls flags on StarPlayerInfo and calls SetupLevelUpDialog or
 * SetupRankUpDialog. Each setup reads reward amounts, a semicolon-separated variable list and body
 * text from gtVariableTable lists, shows the popup, plays particles and starts a coroutine that
 * waits out the animation before showing the close button. The popup is pushed onto BackKeyManager
 * with GiveLevelUpReward or GiveRankUpReward, which pays cash and prem, applies the variables,
 * hides the popup and clears the flag. The levelUpOpen and rankUpOpen fields keep Update from
 * running setup again while a popup is open.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

public class StarLevelUpDialog : MonoBehaviour {
    protected static StarLevelUpDialog s_LuInstance = null;
    public static StarLevelUpDialog Instance
    {
       	get { 
			if(s_LuInstance == null) {
                // Logs a warning but still returns null, so callers such as playRankEAnimation get
                // null before any Awake has run.
                gtLogger.LogWarning("objects", "Singleton never created: ");
			}
        	return s_LuInstance; 
    	}
    }

    public void Awake()
    {
        // A second copy on another GameObject destroys that object immediately, so only the first
        // registered instance survives; a repeated Awake on the same object changes nothing.
        if (s_LuInstance != null) {
            if (s_LuInstance.gameObject != gameObject) {
                DestroyImmediate(gameObject);
            }

            return;
        }

        s_LuInstance = this;
    }

    /// <summary>
    /// These three fields hold the rewards of the popup being shown, filled by a setup method and
    /// read by the matching Give method; both popups share them, so the setup that ran last decides
    /// what is paid.
    /// </summary>
    private int m_CashValue;
    private int m_PremValue;
    private string m_Variables = string.Empty;
    public ParticleSystem levelUpParticles;// 美术动效
    public GameObject levelUpPopup;// 升级提示
    public Text levelUpText;// 获得么么币文本
    public Text levelUpLevel;// 当前等级文本
    public Text levelUpLevelShadow;// 当前等级文本荫罩
    public Animator levelUpAnimator;// 等级动画
    public GameObject levelUpCloseButton;// 关闭按钮

    public GameObject rankUpPopup;// 升级提示
    public Text rankUpText;// 人气说明文本
    public GameObject rankUpImage; // 人气头像
    public Animator rankUpAnimator;// 等级动画
    public GameObject rankUpCloseButton;// 关闭按钮
    bool levelUpOpen;// 防止二次点击播放效果
    bool rankUpOpen;// 防止二次点击播放效果

    void Start () {
        
	}

    void Update()
    {
        // 玩家升级
        if (StarPlayerInfo.Instance.m_showLevelUpDialog && !levelUpOpen)
        {
            // Passes one below m_CurLevel; for example, current level 5 shows 4 first, and the
            // coroutine later switches the label to 5.
            SetupLevelUpDialog(StarPlayerInfo.Instance.m_CurLevel - 1);
        }

        // 人气升级
        if (StarPlayerInfo.Instance.m_showRankUpDialog && !rankUpOpen)
        {
            SetupRankUpDialog(StarUtilities.GetPreviousFameRankIndex(StarPlayerInfo.Instance.m_CurFame));
        }
    }

    // 查找升级后对应的文本
    private string GetLevelUpBody(int p_Level)
    {
        // Treats levels and levelup_body as parallel lists: with levels [5, 10] and p_Level 10,
        // the match at index 1 returns body item 1. With no match it falls back to item 2 of the
        // default text list.
        for (int i = 0; i < gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("level_up_window:levels")); i++)
        {
            if (System.Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levels"), i)) == p_Level)
            {
                return gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levelup_body"), i);
            }
        }
        return gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levelup_default_text"), 2);
    }
    
    public void SetupLevelUpDialog(int p_Level) 
	{
        if (levelUpPopup == null)
        {
            return;
        }
        // The flag is set before the open-dialog check, so when another dialog blocks this one,
        // levelUpOpen stays false and Update retries every frame until the popup can show.
        StarPlayerInfo.Instance.m_showLevelUpDialog = true;
        if (StarDialogManager.Instance.isDialogOpened())
        {
            return;
        }
		
		gtVariableTable.SetString(gtHelpers.Hash("player_level"),""+p_Level);
        // The level indexes the reward lists directly, so level 4 reads item 4 of cash_reward,
        // prem_reward and variables.
        m_CashValue = System.Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:cash_reward"), p_Level));
        m_PremValue = System.Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:prem_reward"), p_Level));
        m_Variables = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:variables"), p_Level);

        string levelUpTitle = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levelup_default_text"), 0));
        string levelUpText = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levelup_default_text"), 1));

        // 获取等级替换文本
        string levelUpBody = gtVariableTable.FillInString(GetLevelUpBody(p_Level));
        // 显示提示框
        levelUpPopup.SetActive(true);
        levelUpOpen = true;
        // 升级文本
        this.levelUpText.text = levelUpBody;
        // The label starts at p_Level; PlayLevelUpAnimation later sets it to p_Level + 1.
        this.levelUpLevel.text = "" + p_Level;
        this.levelUpLevelShadow.text = "" + p_Level;
        if (levelUpParticles != null)
        {
            // 播放美术动效。
            levelUpParticles.Play();
        }

        //延迟播放等级动画
        StartCoroutine(PlayLevelUpAnimation(p_Level + 1));

        // Pushes the popup onto BackKeyManager's stack together with GiveLevelUpReward, which
        // removes it again when it runs.
        BackKeyManager.Instance.AddToStack(levelUpPopup, GiveLevelUpReward);
    }

    public IEnumerator PlayLevelUpAnimation(int level)
    {
        // The close button stays hidden until the clip ends, so it cannot be clicked during the
        // animation.
        levelUpCloseButton.SetActive(false);
        levelUpAnimator.Play("rank_up");
        // Waits one frame so the Animator has entered the state before GetCurrentAnimatorStateInfo
        // is checked.
        yield return null;
        RuntimeAnimatorController ac = levelUpAnimator.runtimeAnimatorController;
        float time = 0;
        // Takes the length of the last clip named rank_up in the controller; time stays 0 if no
        // clip matches.
        for (int i = 0; i < ac.animationClips.Length; i++)
        {
            if (ac.animationClips[i].name == "rank_up")
            {
                time = ac.animationClips[i].length;
            }
        }
        // If the Animator is not in rank_up after that frame, there is no wait and the new level
        // appears at once.
        if (levelUpAnimator.GetCurrentAnimatorStateInfo(0).IsName("rank_up"))
        {
            yield return new WaitForSeconds((float)time);
        }
        levelUpLevel.text = "" + level;
        levelUpLevelShadow.text = "" + level;
        levelUpCloseButton.SetActive(true);
    }

    // 当关闭提示窗口的时候，交付奖励
    public void GiveLevelUpReward()
    {
        StarPlayerInfo.Instance.m_showLevelUpDialog = false;
        // 生成奖励
        gtRewardManager.Instance.GenerateReward((Vector2)SceneCamera.Instance.transform.position, "cash", m_CashValue, -1);
		StarAnalyticsEvents.SourceEvent("cash", "level_up", StarPlayerInfo.Instance.m_CurLevel.ToString(), m_CashValue);
        gtRewardManager.Instance.GenerateReward((Vector2)SceneCamera.Instance.transform.position, "prem", m_PremValue, -1);
		StarAnalyticsEvents.SourceEvent("prem", "level_up", StarPlayerInfo.Instance.m_CurLevel.ToString(), m_PremValue);
        // 升级获得的变量
        string[] m_VariablesList = m_Variables.Split(';');
        for (int i = 0; i < m_VariablesList.Length; i++)
        {
            if (string.IsNullOrEmpty(m_VariablesList[i]) || m_VariablesList[i] == "NO_VARS")
                continue;

            string[] m_Variable = m_VariablesList[i].Split('=');
            gtVariableTable.SetValue(m_Variable[0], int.Parse(m_Variable[1]));
        }
        levelUpPopup.SetActive(false);
        // Clearing the open flag lets Update open the popup again once m_showLevelUpDialog is set
        // again.
        levelUpOpen = false;

        BackKeyManager.Instance.RemoveFromStack(levelUpPopup);
    }
    // 查找等级升级后对应的文本
    private string GetRankUpBody(int p_Rank)
    {
        
        // This is the rank counterpart of GetLevelUpBody: ranks and rankup_body are parallel
        // lists, and with no match it falls back to item 2 of rankup_default_text.
        for (int i = 0; i < gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("level_up_window:ranks")); i++)
        {
            if (System.Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:ranks"), i)) == p_Rank)
            {
                return gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:rankup_body"), i);
            }
        }
        return gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:rankup_default_text"), 2);
    }
    
    public void SetupRankUpDialog(int p_Rank) 
	{
        if (rankUpPopup == null)
        {
            return;
        }
        // As in the level path, the flag is set first so that a blocking dialog only delays the
        // popup.
        StarPlayerInfo.Instance.m_showRankUpDialog = true;
        if (StarDialogManager.Instance.isDialogOpened())
        {
            return;
        }
		gtVariableTable.SetString(gtHelpers.Hash("player_rank"),""+p_Rank);
        // If a lookup in the fame lists throws, for example on an out-of-range rank or non-numeric
        // text, the rank popup still shows, with zero rewards and no variables.
        try 
		{
            m_Variables = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("fame_data:variables"), p_Rank);
            m_CashValue = System.Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("fame_data:cash_reward"), p_Rank));
            m_PremValue = System.Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("fame_data:prem_reward"), p_Rank));
		} 
		catch
		{
            m_Variables = string.Empty;
            m_CashValue = 0;
            m_PremValue = 0;
		}
        string rankUpTitle = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:rankup_default_text"), 0));
        string rankUpText = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:rankup_default_text"), 1));

        // 获取等级替换文本
        string rankUpBody = gtVariableTable.FillInString(GetRankUpBody(p_Rank));
        // 显示提示框
        rankUpPopup.SetActive(true);
        rankUpOpen = true;

        // 升级文本
        this.rankUpText.text = rankUpBody;
        // Shows the portrait for the rank below first; for example, p_Rank 3 activates child 2,
        // and PlayRankUpAnimation later switches to child 3.
        SetRankUpImage(p_Rank-1);

        // The rank popup plays the same particle system as the level popup.
        if (levelUpParticles != null)
        {
            // 播放美术动效。
            levelUpParticles.Play();
        }

        // 延迟播放等级动画
        StartCoroutine(PlayRankUpAnimation(p_Rank));

        BackKeyManager.Instance.AddToStack(rankUpPopup, GiveRankUpReward);
    }

    public void SetRankUpImage(int rank)
    {
        // Activates only the child whose index equals rank and deactivates every other child, so a
        // rank outside 0..childCount-1 hides all portraits.
        for (int i = 0; i < rankUpImage.transform.childCount; i++)
        {
            if (i == rank)
            {
                rankUpImage.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                rankUpImage.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public IEnumerator PlayRankUpAnimation(int rank)
    {
        rankUpCloseButton.SetActive(false);
        rankUpAnimator.Play("level_up");
        yield return null;
        RuntimeAnimatorController ac = rankUpAnimator.runtimeAnimatorController;
        float time = 0;
        // Takes the length of the level_up clip, the clip this rank popup plays; time stays 0 if
        // none matches.
        for (int i = 0; i < ac.animationClips.Length; i++)
        {
            if (ac.animationClips[i].name == "level_up")
            {
                time = ac.animationClips[i].length;
            }
        }
        if (rankUpAnimator.GetCurrentAnimatorStateInfo(0).IsName("level_up"))
        {
            yield return new WaitForSeconds((float)time);
        }
        SetRankUpImage(rank);
        rankUpCloseButton.SetActive(true);
    }

    // 当关闭提示窗口的时候，交付等级奖励
    public void GiveRankUpReward()
    {
        StarPlayerInfo.Instance.m_showRankUpDialog = false;
        // 生成奖励
        gtRewardManager.Instance.GenerateReward((Vector2)SceneCamera.Instance.transform.position, "cash", m_CashValue, -1);
		StarAnalyticsEvents.SourceEvent("cash", "rank_up", StarPlayerInfo.Instance.m_CurLevel.ToString(), m_CashValue);
        gtRewardManager.Instance.GenerateReward((Vector2)SceneCamera.Instance.transform.position, "prem", m_PremValue, -1);
		StarAnalyticsEvents.SourceEvent("prem", "rank_up", StarPlayerInfo.Instance.m_CurLevel.ToString(), m_PremValue);

        // Same parsing as in GiveLevelUpReward: ';'-separated name=value pairs, skipping empty
        // entries and NO_VARS.
        string[] m_VariablesList = m_Variables.Split(';');
        for (int i = 0; i < m_VariablesList.Length; i++)
        {
            if (string.IsNullOrEmpty(m_VariablesList[i]) || m_VariablesList[i] == "NO_VARS")
                continue;
			
            string[] m_Variable = m_VariablesList[i].Split('=');
			gtVariableTable.SetValue(m_Variable[0], int.Parse(m_Variable[1]));
        }

        rankUpPopup.SetActive(false);
        rankUpOpen = false;

        BackKeyManager.Instance.RemoveFromStack(rankUpPopup);
    }
	
    //rankup播放
    public static void playRankEAnimation(QuestEventData eventData)
    {		
		// Ignores eventData and opens the rank popup for the rank before the current fame through
		// Instance, which is null if no instance has registered.
		Instance.SetupRankUpDialog(StarUtilities.GetPreviousFameRankIndex(StarPlayerInfo.Instance.m_CurFame));
    }
}
