/*
 * Each frame, opens a review dialog for the first queued project review once both managers exist,
 * no review dialog is up and no other dialog is open.
 */
using UnityEngine;

using pellaNo.Objects;


public class StarProjectReviewDialog : MonoBehaviour 
{
    void Update()
    {
        if (StarPlayerInfo.Instance == null)
            return;

        if (gtStaticComponent<StarDialogManager>.Instance == null)
            return;

        if (StarProjectReview.Instance == null && StarPlayerInfo.Instance.m_ProjectReview.Count > 0 && !gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
        {
            StarProjectReview.SetupDialog(StarPlayerInfo.Instance.m_ProjectReview[0]);
        }
    }
}
