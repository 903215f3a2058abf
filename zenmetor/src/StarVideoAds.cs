/*
 * The game's rewarded video and offerwall ads, on the game manager. The clicks ask AAdsManager to
 * show the rewardZone video placement or the offerwall; AAdsManager hands the rewards the ad
 * networks report back to OnReward/OnOfferwallReward, which credit them in rewardCurrency.
 */
using UnityEngine;
using pellaNo;

public class StarVideoAds : MonoBehaviour
{
    public string rewardZone = "rewarded_video";
    public string rewardCurrency = "prem";

    public void Init()
    {
        StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PostSceneChange, AAdsManager.Instance.RequestPreload, null, true);
    }

    public void OnClickVideoOffer()
    {
        AAdsManager.Instance.ShowVideoAds(rewardZone);
    }

    public void OnClickOfferwall()
    {
        AAdsManager.Instance.LaunchOfferWall();
    }

    public void OnReward(uint amount)
    {
        GiveReward(amount);
    }

    public void OnOfferwallReward(uint amount)
    {
        GiveReward(amount);
    }

    private void GiveReward(uint amount)
    {
        if (amount == 0)
        {
            return;
        }
        StarPlayerInfo.Instance.Reward(rewardCurrency, (int)amount);
        StarAnalyticsEvents.AdConversionEvent();
    }
}
