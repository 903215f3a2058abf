/*
 * Shows the review dialog for a finished project: it lists the player's own sales and up to five
 * guests' sales, shows the running total for the song, and, when closed, queues the project's
 * tweets and removes the review from the player's queue. The static SetupDialog creates the dialog
 * from a prefab and passes the project to SetupDialog_, which stores it in m_Project. CloseDialog
 * reads that same project later, so the dialog must be set up before it is closed. The first
 * instance to wake is kept in Instance.
 */
using System;
using pellaNo;
using pellaNo.Objects;
using System.Text;
using UnityEngine;
using pellaNo.Manager;
using pellaNo.GameSystems;
using System.Collections.Generic;
using ProjectManager = pellaNo.Manager.ProjectManager;
using UnityEngine.UI;

public class StarProjectReview : MonoBehaviour
{
    /// <summary>
    /// One row in the sales list: a name label and an amount label. Either label may be left
    /// unassigned, and it is then skipped.
    /// </summary>
    [Serializable]
    public class NPCInfo
    {
        public Text Name;
        public Text Amount;
    }

    public Text SongTitle;
    public Text SongType;
    /// <summary>
    /// Row 0 is the player. Rows 1 to 5 are guests, in the order the project returns them.
    /// </summary>
    public NPCInfo[] NpcList = null;
    /// <summary>
    /// Parent of the row objects. Its children at indexes from the first unused row up to 5 are
    /// hidden, so it needs at least six children.
    /// </summary>
    public GameObject NpcListGob = null;
    public Text PerfumeBonusAmount = null;
    public Text TotalAmountText = null;
    public Text TotalAmountToDateText = null;
    public GameObject ShouldInviteFriendsNotice = null;
    public RawImage CoverArtPreview = null;

    /// <summary>
    /// The project being reviewed. It is set in SetupDialog_ and read in CloseDialog and
    /// SetUpTweets.
    /// </summary>
    private StarPlayerInfo.CompletedProject m_Project;

    public static StarProjectReview Instance { get; private set; }

    private void Awake()
    {
        // A second dialog leaves Instance pointing at the first one.
        if (Instance != null)
        {
            return;
        }

        Instance = this;
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Queues up to two tweets. The instant tweet carries a fame amount and the project rating. The
    /// delayed tweet carries no fame, uses -1 as its rating and fires after the role's duration. A
    /// tweet whose text is empty is not queued.
    /// </summary>
    public void SetUpTweets(SProjectDef t_projectDef, SProjectRole t_projectRole)
    {
        uint tweetDelayAdjust = (uint)t_projectRole.timeSeconds;

        // Recording projects cap the delay at one hour. For example, a role lasting 7200 seconds
        // gives a 3600 second delay.
        if(t_projectDef.platform == "recording" && tweetDelayAdjust > 3600)
        {
            tweetDelayAdjust = 3600;
        }
        if (!m_Project.m_ProjectTweetInstant.Equals(string.Empty))
        {
            // Mathf.Lerp clamps the rating to the range 0 to 1, so the fame amount always falls
            // between the role's minimum and maximum.
            float amt = Mathf.Lerp(t_projectRole.fameRewardMin, t_projectRole.fameRewardMax, m_Project.m_ProjectRating);

            if(m_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Professional)
            {
                // A negative fame amount is scaled by 2 minus the bonus, so a bonus above 1 makes
                // the loss smaller rather than larger. With a bonus of 1.5, for example, 10
                // becomes 15 and -10 becomes -5.
                float professionalBonus = amt < 0 ? 2.0f - StarConsumableManager.kProfessionalBonus : StarConsumableManager.kProfessionalBonus;
                amt *= professionalBonus;
            }

            StarHudTweeter.TweeterInfo newTweeter = new StarHudTweeter.TweeterInfo(0, amt, m_Project.m_ProjectTweetInstant, m_Project.m_ProjectRating);

            StarPlayerInfo.Instance.QueueTweeter(newTweeter);
        }

        if (!m_Project.m_ProjectTweetDelay.Equals(string.Empty))
        {
            StarHudTweeter.TweeterInfo newTweeter = new StarHudTweeter.TweeterInfo(tweetDelayAdjust, 0, m_Project.m_ProjectTweetDelay, -1);

            StarPlayerInfo.Instance.QueueTweeter(newTweeter);
        }
    }

    /// <summary>
    /// Project-specific work runs only when a project was set. The back-key entry is always removed
    /// and the dialog is always destroyed.
    /// </summary>
    public void CloseDialog()
    {
        if (m_Project != null)
        {
            // The project definition is looked up by the hash of its stored name, and the role is
            // then found through that definition.
            SProjectDef projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(m_Project.m_ProjectDefName.Hash());
            SProjectRole projRole = gtStaticComponent<ProjectManager>.Instance.GetRoleById(projectDef.roleName);

            // Handle HUD tweeter
            SetUpTweets(projectDef, projRole);

            int projectCount = gtVariableTable.GetValue("display_review_count");
            // Lowers the pending-review counter by one for the review being closed.
            gtVariableTable.SetValue("display_review_count", projectCount - 1);

            gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();

            StarPlayerInfo.Instance.PopProjectReview();
        }

        BackKeyManager.Instance.RemoveFromStack(gameObject);
        Destroy(gameObject);
    }

    public static void SetupDialog(StarPlayerInfo.CompletedProject p_Project)
    {
        // A missing prefab leaves the call doing nothing, and no dialog is shown.
        GameObject dialogPrefab = (GameObject)Resources.Load("HudPrefab/ProjectReviewCanvas");
        if (dialogPrefab == null)
        {
            return;
        }

        GameObject dialog = Instantiate(dialogPrefab) as GameObject;
        // Moves the new dialog after its siblings so that it draws on top of them.
        dialog.transform.SetAsLastSibling();
        StarProjectReview review = dialog.GetComponent<StarProjectReview>();

        review.SetupDialog_(p_Project);
    }

    private void SetupDialog_(StarPlayerInfo.CompletedProject p_Project)
    {
        m_Project = p_Project;

        StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetSongByNum(p_Project.m_ProjectSongID);
        if(StarGameManager.Instance.activeAlbumCover != null)
        {
            CoverArtPreview.texture = StarGameManager.Instance.activeAlbumCover;
        }
        float promoSalesBonus = p_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Promotional ? StarConsumableManager.promoSalesBonus : 1.0f;
        promoSalesBonus = 1.0f;
        int baseSales = 0;
        int preFinalSales = 0;

        if (SongTitle != null)
        {
            SongTitle.text = song.m_SongName;
        }

        if (SongType != null)
        {
            SongType.text = song.m_SongDescription1 + " " + song.m_SongDescription2;
        }

        // These early returns also skip recording the sales and registering the back key, so the
        // song's total is not updated.
        if (NpcList == null || NpcList.Length == 0)
        {
            return;
        }

        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
        if (npcManager == null)
        {
            return;
        }

        float playerBaseSales = StarSongSales.GetPlayerBaseSales();

        // Adding 0.5 before the int cast rounds non-negative values to the nearest whole number.
        // For example, 12.6 becomes 13.
        int displayBaseSales = (int)(playerBaseSales + 0.5f);
        baseSales += displayBaseSales;
        // baseSales holds the rounded amounts shown on the rows. preFinalSales holds the same
        // amounts multiplied by promoSalesBonus and then rounded.
        preFinalSales += (int)(playerBaseSales * promoSalesBonus + 0.5f);

        if (NpcList[0] != null)
        {
            if (NpcList[0].Name != null)
            {
                NpcList[0].Name.text = string.Format("{0} {1}", StarPlayerInfo.Instance.m_CharacterFirstName, StarPlayerInfo.Instance.m_CharacterLastName);
            }

            if (NpcList[0].Amount != null)
            {
                NpcList[0].Amount.text = "+" + displayBaseSales.FormatNumber();
            }
        }

        // Counts the rows used so far, starting at 1 for the player. After the loop it is also the
        // first row index to hide.
        int projectsUsedForSales = 1;

        List<StarNPCManager.NPCDefinition> guestsDef = p_Project.GetGuestsDef();

        if (guestsDef != null && guestsDef.Count > 0)
        {
            if (ShouldInviteFriendsNotice != null)
            {
                ShouldInviteFriendsNotice.SetActive(false);
            }

            foreach (StarNPCManager.NPCDefinition guest in guestsDef)
            {
                // Only 5 guests can be shown
                if (projectsUsedForSales >= 6)
                {
                    break;
                }

                string npcFullName = guest.GetFullName();
                // Each guest's sales are worked out from the player's unrounded base sales.
                float npcSales = StarSongSales.GetNPCSales(npcFullName, playerBaseSales);

                int displayNpcSales = (int)(npcSales + 0.5f);
                baseSales += displayNpcSales;
                preFinalSales += (int)(npcSales * promoSalesBonus + 0.5f);

                // Update UI
                if (projectsUsedForSales < NpcList.Length)
                {
                    if (NpcList[projectsUsedForSales].Name != null)
                    {
                        NpcList[projectsUsedForSales].Name.text = npcFullName;
                    }

                    if (NpcList[projectsUsedForSales].Amount != null)
                    {
                        NpcList[projectsUsedForSales].Amount.text = "+" + displayNpcSales.FormatNumber();
                    }
                }

                projectsUsedForSales++;
            }
        }
        else
        {
            if (ShouldInviteFriendsNotice != null)
            {
                ShouldInviteFriendsNotice.SetActive(true);
            }
        }

        if (NpcListGob != null)
        {
            // Hides any unused rows. For example, two guests leave the counter at 3, so children
            // 3, 4 and 5 are hidden.
            for (int index = projectsUsedForSales; index < 6; ++index)
            {
                var child = NpcListGob.transform.GetChild(index);
                if (child != null)
                {
                    child.gameObject.SetActive(false);
                }
            }
        }

        if (PerfumeBonusAmount != null)
        {
            // The bonus is zero when no promo multiplier applies. The row's parent is deactivated
            // straight after, so this value is not visible.
            int perfumeBonusAmount = promoSalesBonus == 1.0f ? 0 : preFinalSales - baseSales;
            PerfumeBonusAmount.text = "+" + Mathf.Max(perfumeBonusAmount, 0).FormatNumber();
            PerfumeBonusAmount.transform.parent.gameObject.SetActive(false);
        }

        if (TotalAmountText != null)
        {
            TotalAmountText.text = "+" + preFinalSales.FormatNumber();
        }

        // Records this project's sales on the song before its TotalSales is read for display.
        song.UpdateClientSideProjectSales(m_Project, preFinalSales);

        Safe.SetText(TotalAmountToDateText, song.TotalSales.FormatNumber());

        // Lets the back key close the dialog through CloseDialog.
        BackKeyManager.Instance.AddToStack(gameObject, new Action(CloseDialog));
    }

    public void OnInfoButtonClicked()
    {
        StringBuilder sb = new StringBuilder();
        // The info popup body joins six localized lines with newlines, and the popup has a single
        // okay button.
        sb.Append(gtVariableTable.GetString("general_magazine_info_body_1")).Append("\n");
        sb.Append(gtVariableTable.GetString("general_magazine_info_body_2")).Append("\n");
        sb.Append(gtVariableTable.GetString("general_magazine_info_body_3")).Append("\n");
        sb.Append(gtVariableTable.GetString("general_magazine_info_body_4")).Append("\n");
        sb.Append(gtVariableTable.GetString("general_magazine_info_body_5")).Append("\n");
        sb.Append(gtVariableTable.GetString("general_magazine_info_body_6"));

        PopupDialog.DoDialog(gtVariableTable.GetString("general_magazine_info_title"), sb.ToString(),
            gtVariableTable.GetString("general_okay"), null, null, null, null, null, null);
    }
}
