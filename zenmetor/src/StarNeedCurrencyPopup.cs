/*
 * Shows the out-of-currency popup. Given a failed spend and the player's balance, it picks two
 * store packages from the list tables, fills two option widgets, and slides or shakes the window
 * into view. A repeat attempt while the popup is open is combined with an earlier one of the same
 * currency, and the previous attempt is kept so that closing can step back to it. The popup can
 * also send the player to the store scene or start a video offer; for the "tc" currency it shows a
 * plain okay dialog instead.
 */
using AppProtos;
using pellaNo;
using pellaNo.Manager;
using Zenmetor.IAP;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StarNeedCurrencyPopup : MonoBehaviour
{
	//Window Items
	public Text titleText;
	public StarIAPOption optionA;
	public StarIAPOption optionB;
	/// <summary>
	/// Decides whether a new attempt slides the window in or only shakes it.
	/// </summary>
	private bool isOpen = false;

	//Last Purchase - because closing the popup should retrigger the last UI
	private ChatCostItem lastSpendAttempt;
	private int prevPlayerCurrencyAmt;

	//Current Purchase attempt - because the user could be spamming buttons
	private ChatCostItem currSpendAttempt;
	private int currPlayerCurrencyAmt;
    
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void GoToIAPStore()
	{
		// Unlisted currency names leave the store context as it was before the scene change.
		switch (currSpendAttempt.costName)
		{
		case("prem"):
			StarGameManager.Instance.iapStoreContext = (int)StarUtilities.StoreType.GEMS;
            break;
		case("cash"):
			StarGameManager.Instance.iapStoreContext = (int)StarUtilities.StoreType.CASH;
            break;
		case("energy"):
			StarGameManager.Instance.iapStoreContext = (int)StarUtilities.StoreType.ENERGY;
            break;
		}
		gtGameManager.StartSceneTransition("iap_store");
	}

	public void ShowV4VCVideo()
	{
		StarVideoAds videoAdComp = StarGameManager.Instance.GetComponent<StarVideoAds>();
		// Runs only when the game manager carries the video component; the ad event is logged
		// before the offer opens.
		if (videoAdComp != null)
		{
	        StarAnalyticsEvents.AdDisplayEvent();

			videoAdComp.OnClickVideoOffer();
		}
	}

	string GetColumnNameForSmallestCoveringPackage(string currencyName, int costDifference, bool findSubscription = false)
	{
		int costInColumn = 2;
		int floorInColumn = 4;

		//get the IAP information required
		string iapDefName = "iap_"+currencyName;

		//list is by default sorted by the key order in the LGDB Sheet
		pellaNo.Manager.SList variationNames = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(iapDefName+":options"));

		// If no option covers the difference, the last one in the list is used.
		string bestPackageName = variationNames[variationNames.numItems-1]; //Defaulted to highest player can buy if nothing fits

		for(int i = 0; i < variationNames.numItems; i++)
		{
			int nameToHash = gtHelpers.Hash(iapDefName + ":" + variationNames[i]);
			// Column 4 filters the rows: with findSubscription false only rows whose value there
			// is "0" are considered, and with true only the rest.
			if ((pellaNo.gtVariableTable.ListManager.GetItemAtIndex(nameToHash, floorInColumn) == "0") == findSubscription)
			{
				continue;
			}

			// Column 2 holds the package reward as a cost item; rows for another currency are
			// skipped.
			ChatCostItem candidateItem = new ChatCostItem(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(nameToHash, costInColumn));
			if (candidateItem.costName != currencyName)
			{
				continue;
			}

			// The first option in list order whose reward reaches the shortfall wins; needing 30
			// with rewards 20, 50 and 100 picks the 50 one.
			if (candidateItem.costValue >= costDifference)
			{
				bestPackageName = variationNames[i]; 
				break;
			}
		}

		return bestPackageName;
	}

	string GetOptionNameForDefault(string currencyName, string firstOptionName)
	{
		string defaultOutOfCurrencyName = "out_of_currency_defaults:"+currencyName;
		pellaNo.Manager.SList defaults = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(defaultOutOfCurrencyName));

		// Returns the first default that differs from option A, so option B is a different
		// package, or an empty string when none does.
		for (int i = 0; i < defaults.numItems; i++)
		{
			if (defaults[i] != firstOptionName)
			{
				return defaults[i];
			}
		}

		return string.Empty;
	}

	IEnumerator SlideWindowIn()
	{
		float t_step = 0.08f;
		Vector3 offScreenPosition = new Vector3(0,850,0);

		// Steps of 0.08 per frame take about 13 frames to move from 850 above to the centre, then
		// the window snaps to the centre and shakes once; timing is per frame, so duration depends
		// on frame rate.
		for (float t = 0f; t < 1f; t += t_step)
		{
			this.transform.localPosition = Vector3.Lerp(offScreenPosition, Vector3.zero, t);
			yield return 0;
		}

		this.transform.localPosition = Vector3.zero;
		yield return StartCoroutine(ShakeWindow(1));
	}

	IEnumerator ShakeWindow(int num_shakes)
	{
		Vector3 upPosition = new Vector3(0,3,0);
		Vector3 downPosition = new Vector3(0,-3,0);
		float t_step = 0.1f;

		// Each leg lerps 3 units in 0.1 steps, about ten frames: centre to up, then num_shakes
		// up-down-up round trips, then back to centre.
		for (float t = 0.0f; t < 1.0f; t += t_step)
		{
			this.transform.localPosition = Vector3.Lerp(Vector3.zero, upPosition, t);
			yield return 0;
		}

		for (int i=0; i < num_shakes; ++i)
		{
			//Similar to above but for each direction
			for (float t = 0.0f; t < 1.0f; t += t_step)
			{
				this.transform.localPosition = Vector3.Lerp(upPosition, downPosition, t);
				yield return 0;
			}

			for (float t = 0.0f; t < 1.0f; t += t_step)
			{
				this.transform.localPosition = Vector3.Lerp(downPosition, upPosition, t);
				yield return 0;
			}
		}

		//Move level back to the center
		for (float t = 0.0f; t < 1.0f; t += t_step)
		{
			this.transform.localPosition = Vector3.Lerp(upPosition, Vector3.zero, t);
			yield return 0;
		}

		this.transform.localPosition = Vector3.zero;
	}





    public void SetupThirdCurrencyPopup()
    {
        string msgTitle = pellaNo.gtVariableTable.GetString("out_of_tc_title");
        string msgText = pellaNo.gtVariableTable.GetString("out_of_tc_body");
        StarDialogManager.Instance.SetupOkayDialog(msgTitle, msgText);
        StarDialogManager.Instance.Show();
    }

	public void SetupPopup(ChatCostItem spendAttempt, int playerCurrencyAmt)
	{
		if (spendAttempt.costName == "tc")
		{
			SetupThirdCurrencyPopup();
			return;
		}
		
		bool slideOutAndIn = false;
		if (isOpen)
		{
			//Double costs if possible and TC just has the last attempt happen
			slideOutAndIn = true;
			// Same-currency repeats add the earlier cost, e.g. an earlier 40 and a new 25 become
			// 65; this changes the passed object. The current attempt then shifts into the last
			// slot for ShowLastAttempt.
			if (lastSpendAttempt != null && spendAttempt.costName == lastSpendAttempt.costName)
			{
				spendAttempt.costValue += lastSpendAttempt.costValue;
			}
			lastSpendAttempt = currSpendAttempt;
			prevPlayerCurrencyAmt = currPlayerCurrencyAmt;
		}
		else
		{
			lastSpendAttempt = null;
			prevPlayerCurrencyAmt = 0;
            // Background touch is disabled only on a fresh open; HidePopup enables it again.
            StarDialogManager.Instance.DisableBGtouch();
		}
		currSpendAttempt = spendAttempt;
		currPlayerCurrencyAmt = playerCurrencyAmt;
		isOpen = true;

		//calculate the value difference
		int valueDifference = spendAttempt.costValue - playerCurrencyAmt;

		string iapDefName = "iap_"+spendAttempt.costName;

		string bestOptionAName = GetColumnNameForSmallestCoveringPackage(spendAttempt.costName, valueDifference);

		pellaNo.Manager.SList bestOptionAList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(iapDefName+":"+bestOptionAName));
		//get the second option to display

		string bestOptionBName;
		if (spendAttempt.costName == "prem")
		{
			// For "prem", option B is chosen with the opposite column-4 filter; other currencies
			// use the preset defaults.
			bestOptionBName = GetColumnNameForSmallestCoveringPackage(spendAttempt.costName, valueDifference, true);
		}
		else
		{
			//game only has one IAP option for cash and energy, so get a preset second one
			bestOptionBName = GetOptionNameForDefault(spendAttempt.costName, bestOptionAName);
		}

		pellaNo.Manager.SList bestOptionBList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(iapDefName+":"+bestOptionBName));

		Product productA = StarIAPValidator.Instance.GetProductFromOptionName(spendAttempt.costName, bestOptionAName);
		Product productB = StarIAPValidator.Instance.GetProductFromOptionName(spendAttempt.costName, bestOptionBName);

		//Setup the popup items
		titleText.text = string.Format(pellaNo.gtVariableTable.GetString("iap_popup_title"), pellaNo.gtVariableTable.GetString(spendAttempt.costName));

		this.gameObject.SetActive(true);
		// While the popup is on the stack, the back key calls HidePopup.
		BackKeyManager.Instance.AddToStack(gameObject, HidePopup);
		//Show popup
		if(slideOutAndIn)
		{
			// Stopping running animations first keeps a slide and a shake from moving the window
			// at the same time.
			StopAllCoroutines ();
			StartCoroutine(ShakeWindow(2));
		}
		else
		{
			StopAllCoroutines ();
			StartCoroutine(SlideWindowIn());
		}
		
		//Set the options
		optionA.SetupPopupOption(bestOptionAList[0], new ChatCostItem(bestOptionAList[1]), new ChatCostItem(bestOptionAList[2]), false, int.Parse(bestOptionAList[4]), productA);
		optionB.SetupPopupOption(bestOptionBList[0], new ChatCostItem(bestOptionBList[1]), new ChatCostItem(bestOptionBList[2]), true, int.Parse(bestOptionBList[4]), productB);
		
		//analytics
		if(productA != null)
		{
			StarAnalyticsEvents.IAPOOCEvent(Application.loadedLevelName, productA.productIdentifier, playerCurrencyAmt, spendAttempt.costName, spendAttempt.costValue, StarIAPValidator.Instance.clientProducts[productA.productIdentifier].reward.costValue);
	    }
	}

	public void ShowLastAttempt()
	{
		// Clearing isOpen makes SetupPopup treat the replay as a fresh open, which also empties
		// the last-attempt slot, so only one step back is kept.
		isOpen = false;

		if (lastSpendAttempt != null)
		{
			SetupPopup(lastSpendAttempt, prevPlayerCurrencyAmt);
		}
		else
		{
			HidePopup();
		}
	}

	public void HidePopup()
	{
		isOpen = false;

		// The last attempt is dropped only when "clearooc" equals 1; otherwise ShowLastAttempt can
		// still replay it.
		if(gtVariableTable.GetValue(gtHelpers.Hash("clearooc")) == 1)
		{
			//Clear last attempt data if that is told to clear
			lastSpendAttempt = null;
		}    
		this.gameObject.SetActive(false);
        StarDialogManager.Instance.EnableBGtouch();
		BackKeyManager.Instance.RemoveFromStack(gameObject);
	}
}
