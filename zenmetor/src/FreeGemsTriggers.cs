/*
 * Button handlers that ask the StarVideoAds component on the game manager to open a rewarded video
 * offer or an offerwall, then log an analytics event if analytics exists.
 */
using UnityEngine;

public class FreeGemsTriggers : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnShowV4VC()
	{
		StarVideoAds starVideoAds = StarGameManager.Instance.GetComponent<StarVideoAds>();
		if(starVideoAds != null)
		{
			starVideoAds.OnClickVideoOffer();
		}
		// The event is logged even when no StarVideoAds component was found.
		if(StarAnalytics.exists())
		{
			StarAnalyticsEvents.AdClickedEvent();
		}
	}
	public void OnShowOfferwall()
	{
		StarVideoAds starVideoAds = StarGameManager.Instance.GetComponent<StarVideoAds>();
		if(starVideoAds != null)
		{
			starVideoAds.OnClickOfferwall();
		}
		if(StarAnalytics.exists())
		{
			StarAnalyticsEvents.AdDisplayEvent();
		}
	}
}
