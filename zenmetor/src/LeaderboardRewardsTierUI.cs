/*
 * Renders one reward tier row: a localized rank label, the currency amount and a currency icon
 * loaded asynchronously from the inboxmessageicons asset bundle. Init sets the texts at once, then
 * runs InstantiateIcon on StarGameManager. That coroutine passes an icon instance or null to a
 * callback, which parents a non-null icon under currencyIconParent.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardRewardsTierUI : MonoBehaviour
{
	public Text rankText;
	public Text rewardAmountText;
	public Transform currencyIconParent;

	public LeaderboardRewardsTierUI()
	{
	}

	public void Init(LeaderboardRewardDataSchema leaderboardRewardData)
	{
		if(leaderboardRewardData == null)
		{
			return;
		}
		
		string rankString = string.Empty;
		// There are three label forms. With rankMin 3 and rankMax 3, the single-rank template gets
		// %rank% = 3. With rankMax -1 and rankMin 5, the same template gets "+5". Otherwise,
		// rankMin 4 and rankMax 10 fill the range template with 4 and 10. Equality is tested
		// first, so a tier with both bounds at -1 uses the single form.
		if(leaderboardRewardData.rankMin == leaderboardRewardData.rankMax)
		{
			rankString = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_rank_number");
			rankString = rankString.Replace("%rank%", leaderboardRewardData.rankMin.ToString());
		}
		else if(leaderboardRewardData.rankMax == -1)
		{
			rankString = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_rank_number");
			rankString = rankString.Replace("%rank%", "+" + leaderboardRewardData.rankMin.ToString());
		}
		else
		{
			rankString = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_rank_range");
			rankString = rankString.Replace("%min_rank%", leaderboardRewardData.rankMin.ToString());
			rankString = rankString.Replace("%max_rank%", leaderboardRewardData.rankMax.ToString());
		}

		Safe.SetText(rankText, rankString);
		// For currencyAmount 250 this shows "+ 250".
		Safe.SetText(rewardAmountText, string.Format("+ {0}", leaderboardRewardData.currencyAmount));

		// For example, a currencyName of Gems loads the prefab "Currency_Gems".
		string iconName = "Currency_" + leaderboardRewardData.currencyName;
		// The coroutine runs on StarGameManager rather than on this component, so it keeps running
		// even if this row is disabled.
		StarGameManager.Instance.StartCoroutine(InstantiateIcon(iconName, delegate(GameObject icon)
		  {
			  if (icon != null)
			  {
				  icon.transform.parent = currencyIconParent;
				  icon.transform.localPosition = Vector3.zero;
				  icon.transform.localScale = Vector3.one;
			  }
		  }));
	}

    protected IEnumerator InstantiateIcon(string iconPrefabName, System.Action<GameObject> callback)
    {
        if (callback == null)
            yield break;

        string inboxMessageIconBundleName = "inboxmessageicons";

        if (StarAssetBundleManager.Instance.DoesAssetBundleExist(inboxMessageIconBundleName))
        {
            // try to load it
            yield return StarGameManager.Instance.StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(inboxMessageIconBundleName, false));

            if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(inboxMessageIconBundleName))
            {
                GameObject iconPrefab = StarAssetBundleManager.Instance.LoadAssetFile<GameObject>(inboxMessageIconBundleName, iconPrefabName);
                if (iconPrefab != null)	// found the icon prefab...
                {
                    // Instantiate something and call the callback...

                    GameObject iconInstance = Object.Instantiate(iconPrefab) as GameObject;
                    callback(iconInstance);
                    yield return new WaitForSeconds(1.0f);	// allow it to fully load so we can unloadall it safely
                    StarAssetBundleManager.Instance.unloadAssetBundle(inboxMessageIconBundleName, false);

                    // Returning here skips the null callback below, so a non-null callback is
                    // called exactly once on every path.
                    yield break;
                }
                else
                {
                    // didn't find the icon, just unload it...
                    yield return new WaitForSeconds(1.0f);	// allow it to fully load so we can unloadall it safely
                    StarAssetBundleManager.Instance.unloadAssetBundle(inboxMessageIconBundleName, false);
                }
            }
        }

        // failure case, just send null for an icon
        callback(null);
    }
}
