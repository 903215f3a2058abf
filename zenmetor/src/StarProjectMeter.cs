/*
 * Draws a five-segment progress meter for the active project, with an optional bonus icon that
 * replaces the first segment. Start collects each segment's back, fill and full objects by child
 * path, picks sprites for the project's genre through SetMeterIcons and hides everything.
 * UpdateProjectMeter takes a fraction of the whole, shows the back layers on first use and marks
 * whole segments full through FillCompletedMeter. It then splits the next segment between its back
 * and fill images by the remainder. CompleteMeter and CurrMeterPercent remember the last state, so
 * repeated calls with unchanged values skip the redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Objects;
using pellaNo.Manager;

public class StarProjectMeter : MonoBehaviour
{
    private List<GameObject> projectBack = new List<GameObject>();
    private List<GameObject> projectFiller = new List<GameObject>();
    private List<GameObject> projectFull = new List<GameObject>();
    private GameObject projectBonus;

    private bool inUse = false;

    private int CompleteMeter;
    private float CurrMeterPercent;

    public string m_pro_icon_prefix;
    public string m_date_icon_prefix;
    public string m_hangout_icon_prefix;
    public string m_party_icon_prefix;

    public string m_back_icon_suffix;
    public string m_fill_icon_suffix;
    public string m_full_icon_suffix;
    public string m_bonus_icon_suffix;

    public void Start()
    {
        CompleteMeter = 0;
        // -1 can't equal any fraction from 0 to 1, so the first update always draws.
        CurrMeterPercent = -1;

        Transform projectBonusTransform = transform.Find("Meter/MeterBonus/MeterBonus1");
        if (projectBonusTransform)
            projectBonus = projectBonusTransform.gameObject;

        // Child names are numbered 1 to 5, so list index i holds segment i+1 in all three lists.
        for (int i = 1; i <= 5; ++i)
        {
            string path = "Meter/MeterBack/MeterBack" + i;
            projectBack.Add(transform.Find(path).gameObject);
            path = "Meter/MeterFill/MeterFill" + i;
            projectFiller.Add(transform.Find(path).gameObject);
            path = "Meter/MeterFull/MeterFull" + i;
            projectFull.Add(transform.Find(path).gameObject);
        }

        ProjectInstance inst = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;
        if (gtVariableTable.GetValue("has_project") != 0 && inst != null)
        {
            SetMeterIcons();
        }

        Hide();
    }

    public void Hide()
    {
        if (projectBonus != null)
        {
            projectBonus.SetActive(false);
        }

        for (int i = 0; i < 5; ++i)
        {
            projectBack[i].SetActive(false);
            projectFiller[i].SetActive(false);
            projectFull[i].SetActive(false);
        }
    }

    private void SetMeterIcons(string p_Genre = "")
    {
        ProjectInstance inst = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;

        string currProjGenre = p_Genre;
        // An explicit genre wins; otherwise the active project's genre is used when has_project is
        // set. Long and short genre names map to the same prefix, and an unknown genre leaves the
        // prefix empty, so the sprite names are just the suffixes.
        if (gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0 && currProjGenre.Equals(string.Empty))
            currProjGenre = inst.projectDef.genre;

        string iconToAccess = string.Empty;
        switch (currProjGenre)
        {
            case "professional":
            case "pro":
                iconToAccess = m_pro_icon_prefix;
                break;
            case "date":
                iconToAccess = m_date_icon_prefix;
                break;
            case "social":
            case "soc":
                iconToAccess = m_party_icon_prefix;
                break;
            case "hangout":
                iconToAccess = m_hangout_icon_prefix;
                break;
            default:
                break;
        }

        if (projectBonus != null)
        {
            projectBonus.GetComponent<StarUIImage>().SwapSprite(iconToAccess + m_bonus_icon_suffix);
        }

        for (int i = 0; i < projectBack.Count; ++i)
        {
            projectBack[i].GetComponent<StarUIImage>().SwapSprite(iconToAccess + m_back_icon_suffix);
            projectBack[i].GetComponent<Image>().fillOrigin = 1;
            projectFiller[i].GetComponent<StarUIImage>().SwapSprite(iconToAccess + m_fill_icon_suffix);
            projectFull[i].GetComponent<StarUIImage>().SwapSprite(iconToAccess + m_full_icon_suffix);
        }
    }

    public void FillCompletedMeter(int FinishedMeter, bool hasBonus = false)
    {
        // Skips work when the count of full segments is unchanged; this loop only turns segments
        // on, so a lower count leaves earlier full segments showing.
        if (CompleteMeter == FinishedMeter)
            return;

        for (int i = 0; i < FinishedMeter; i++)
        {
            projectBack[i].SetActive(false);
            projectFiller[i].SetActive(false);
            projectFull[i].SetActive(true);
        }

        if (projectBonus != null)
        {
            // With a bonus, all three layers of the first segment are hidden and the bonus icon
            // shows in their place.
            if (hasBonus)
            {
                projectBack[0].SetActive(false);
                projectFiller[0].SetActive(false);
                projectFull[0].SetActive(false);

                projectBonus.SetActive(true);
            }
            else
                projectBonus.SetActive(false);
        }

        CompleteMeter = FinishedMeter;
    }

    public void UpdateProjectMeter(float MeterPercent, bool p_HasBonus = false)
    {
        // The lists reach five entries only after Start has run; before that, this call does
        // nothing.
        if (projectBack.Count < 5) 
            return;

        if (inUse == false)
            SetupProjectMeter();

        // The bonus state is applied before the unchanged-percent check, so toggling only the
        // bonus still takes effect.
        if (projectBonus != null)
        {
            if (p_HasBonus)
            {
                projectBack[0].SetActive(false);
                projectFiller[0].SetActive(false);
                projectFull[0].SetActive(false);

                projectBonus.SetActive(true);
            }
            else
                projectBonus.SetActive(false);
        }

        if (MeterPercent == CurrMeterPercent) 
            return;

        // Each segment is 0.2 of the whole. For example, 0.5 gives 2 full segments and a remainder
        // of (0.5 % 0.2) / 0.2 ≈ 0.5, so segment index 2 shows its back at 0.5 and its fill at
        // 0.5.
        int CompleteMeter = (int)(MeterPercent / .2);
        FillCompletedMeter(CompleteMeter, p_HasBonus);

        // At 1.0 all five segments are full and there is no sixth segment to split.
        if (MeterPercent == 1.0f) 
            return;

        float MeterPercentRem = (MeterPercent % .2f) / .2f;

        Image image = projectBack[CompleteMeter].GetComponent<Image>();
        // The back and fill amounts add up to 1, so together they read as one partly filled
        // segment.
        image.fillAmount = 1 - MeterPercentRem;

        projectFiller[CompleteMeter].SetActive(true);
        image = projectFiller[CompleteMeter].GetComponent<Image>();

        image.fillAmount = MeterPercentRem;

        CurrMeterPercent = MeterPercent;
    }


    /// <summary>
    /// Shows only the back layer of each segment; inUse makes this run once per meter.
    /// </summary>
    private void SetupProjectMeter()
    {
        for (int i = 0; i < 5; i++)
        {
            if (i < projectBack.Count && i < projectFiller.Count && i < projectFull.Count)
            { 
                projectBack[i].SetActive(true);
                projectFiller[i].SetActive(false);
                projectFull[i].SetActive(false);
            }
        }
        inUse = true;
    }
}
