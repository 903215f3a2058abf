/*
 * Fills a popup with one row per reward tier of a leaderboard bracket, and shows or hides the
 * popup. Opening it registers the popup with BackKeyManager, so the back key runs the same exit
 * handler, which also unregisters it.
 */
using UnityEngine;
using UnityEngine.UI;

using pellaNo;
using pellaNo.Manager;

public class LeaderboardRewardsPopup : MonoBehaviour
{
    public LeaderboardRewardsTierUI rewardTierPrefab;
    public Transform tierRewardsParent;

    public LeaderboardRewardsPopup()
    {
    }

    public void Init(LeaderboardDataSchema leaderboardData)
    {
        // Destroy is deferred to the end of the frame, so the old rows are still children while
        // the new ones are added.
        foreach (Transform child in tierRewardsParent)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < leaderboardData.RewardTiers.Count; ++i)
        {
            LeaderboardRewardDataSchema currentTier = leaderboardData.RewardTiers[i];

            LeaderboardRewardsTierUI rewardTierInst = GameObject.Instantiate(rewardTierPrefab) as LeaderboardRewardsTierUI;
            if (rewardTierInst != null)
            {
                rewardTierInst.Init(currentTier);
                rewardTierInst.transform.parent = tierRewardsParent;
                // Rows stack 65 local units downward from the parent's origin, so the third tier
                // (i = 2) sits at y = -130.
                rewardTierInst.transform.localPosition = Vector3.zero + ((float)65 * i) * Vector3.down;
                rewardTierInst.transform.localScale = Vector3.one;
            }
        }
    }

    //callback
    public void OnRewardsPressed()
    {
        Safe.SetActive(this, true);
        BackKeyManager.Instance.AddToStack(base.gameObject, OnExitRewardsPressed);
    }

    //callback
    public void OnExitRewardsPressed()
    {
        Safe.SetActive(this, false);
        BackKeyManager.Instance.RemoveFromStack(base.gameObject);
    }
}
