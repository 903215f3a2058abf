/*
 * One applicant row in the guild menu: it shows the applicant's name, style, fans and a rank icon,
 * and sends accept or reject to its owning GuildMainMenu by ZenmetorId.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildMainMenu_ApplicantPanel : MonoBehaviour
{
    public string ZenmetorId
    {
        get;
        set;
    }
    public GuildMainMenu Owner
    {
        get;
        set;
    }
    public GuildMainMenu.Applicant Applicant
    {
        get;
        set;
    }

    public Text UserNameText;
    public GameObject RankGroup;
    public Text StyleNumberText;
    public Text FansNumberText;

    /// <summary>
    /// Without profile info, it shows only the name and clears the stats.
    /// </summary>
    public void UpdateVisuals()
    {
        UserNameText.text = Applicant.applicant.name.Replace(":", " ");
        if(Applicant.userBaseInfo != null)
        {
            Safe.SetActive(StyleNumberText, true);
            Safe.SetActive(FansNumberText, true);
            StyleNumberText.text = Applicant.userBaseInfo.style.ToString();
            FansNumberText.text = StarUtilities.FormatNumber(Applicant.userBaseInfo.fans, false);
            Safe.SetActive(RankGroup, true);
            int rank = StarUtilities.GetNextFameRankIndex(Applicant.userBaseInfo.fame / 100f);
            // Maps the rank index in reverse onto children 0 to 4; for example, index 1 selects
            // child 4, index 3 selects child 2, and index 6 or higher clamps to child 0.
            rank = Mathf.Clamp(4 - (rank - 1), 0, 4);
            for (int i = 0; i <= 4; i++)
            {
                // Guards against a rank group with fewer than five children; only the selected
                // child stays active.
                if (i < RankGroup.transform.childCount)
                {
                    RankGroup.transform.GetChild(i).gameObject.SetActive(rank == i);
                }
            }
        }
        else
        {
            StyleNumberText.text = string.Empty;
            FansNumberText.text = string.Empty;
            Safe.SetActive(RankGroup, false);
        }
    }

    public void OnAcceptButtonClick()
    {
        Owner.OnAcceptRejectApplicationClick_(ZenmetorId, true);
    }
    public void OnRejectButtonClick()
    {
        Owner.OnAcceptRejectApplicationClick_(ZenmetorId, false);
    }
}
