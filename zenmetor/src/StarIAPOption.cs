/*
 * Shows one store option with its cost, reward, bonus flag, subscription line and background
 * image, and handles the click that buys it. A setup method stores the cost, reward and product in
 * fields and fills the UI through DisplayCurrencyCost and DisplayCurrencyReward; OnClickOption,
 * MakePurchase and onPurchaseCallback later read those same fields. Real-money costs go to
 * StarIAPValidator as a store purchase. Currency costs open a confirmation dialog whose okay
 * button runs MakePurchase, which spends the cost, sends sink and source analytics events, and
 * grants the reward in onPurchaseCallback.
 */
using UnityEngine;

using pellaNo;
using Zenmetor.IAP;

public class StarIAPOption : MonoBehaviour {
	public UnityEngine.UI.Text centeredCostText;
	public UnityEngine.UI.Text currencyCostText;
	public GameObject premCostIcon;
	public GameObject unobCostIcon;

	public UnityEngine.UI.Text rewardText;
	public GameObject rewardCurrencyIcon_energy;
	public GameObject rewardCurrencyIcon_bgem;
	public GameObject rewardCurrencyIcon_cash;

	public UnityEngine.UI.Image itemImage;
	public StarSpriteBundleLoader imageLoader;

	public GameObject bonusFlag;
	public UnityEngine.UI.Text bonusPctText;
	public UnityEngine.UI.Text localizedMoreText;

	public RectTransform optionBox;
	public UnityEngine.UI.Text subscriptionText;

	/// <summary>
	/// Heights for optionBox. bigHeight is used whenever subscriptionReward is positive, so the box
	/// has room for the subscription line.
	/// </summary>
	public static readonly float smallHeight = 100;
	public static readonly float bigHeight = 122;

	/// <summary>
	/// Set to true only by SetupPopupOption. OnClickOption reports it to analytics as "popup" or
	/// "store".
	/// </summary>
	bool fromPopup;
	pellaNo.Manager.ChatCostItem cost;
	pellaNo.Manager.ChatCostItem reward;
	/// <summary>
	/// When null there is no store product. The real-money price text is then left untouched, and a
	/// click shows the editor warning dialog instead of buying.
	/// </summary>
	Product associatedProduct;

	void Awake() {
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// At most one of the three icons is shown, for "prem", "cash" or "energy". Any other costName
	/// hides all three but still writes the value; for example, a costValue of 50 gives "+50".
	/// </summary>
	void DisplayCurrencyReward(pellaNo.Manager.ChatCostItem reward_data) {
		rewardCurrencyIcon_bgem.SetActive (reward_data.costName == "prem");
		rewardCurrencyIcon_cash.SetActive (reward_data.costName == "cash");
		rewardCurrencyIcon_energy.SetActive (reward_data.costName == "energy");
		rewardText.text = "+" + reward_data.costValue.ToString();
	}

	/// Fills the cost of the CenteredCost/CurrencyCost UI's. Needs the Subscription info to know if it needs a "/month"
	void DisplayCurrencyCost(pellaNo.Manager.ChatCostItem cost_data, bool isSubscription) {
		// For a "real" cost both icons are hidden, because the price is shown as text instead.
		premCostIcon.SetActive(cost_data.costName == "prem");
		unobCostIcon.SetActive(cost_data.costName == "tc");

		// For a real-money cost, the price comes from AIAPManager's ValidProducts when that map
		// holds the product id. Otherwise it falls back to the product's own price string, and
		// then to "no_price".
		if (cost_data.costName == "real") {
			if (associatedProduct == null) {
				// Do nothing, since the editor doesn't have a product.
			}
			else {
				centeredCostText.gameObject.SetActive (true);

				currencyCostText.text = string.Empty;
				currencyCostText.gameObject.SetActive(false);

				// Fill the CenteredText UI.
				if (AIAPManager.Instance.ValidProducts.ContainsKey(associatedProduct.productIdentifier)) {
					centeredCostText.text = AIAPManager.Instance.ValidProducts[associatedProduct.productIdentifier].Price;
				}else{
					centeredCostText.text = associatedProduct.priceAsString ?? "no_price";
				}
			}

			// Fill the "/month" portion if it's a Subscription Item.
			if (isSubscription) {
				centeredCostText.text += "/mo";
			}
		}
		else {
			// A currency cost shows only its number in currencyCostText and hides the centered
			// price.
			currencyCostText.gameObject.SetActive(true);
			currencyCostText.text = cost_data.costValue.ToString();

			centeredCostText.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Takes the background as a ready Sprite. The string overload below loads it by name instead.
	/// A pctBonus of 20 shows the flag with "20%"; zero or less hides the flag.
	/// </summary>
	public void SetupOption(Sprite bgImage, pellaNo.Manager.ChatCostItem costVal, pellaNo.Manager.ChatCostItem rewardVal, int pctBonus, int subscriptionReward, Product productData) {
		cost = costVal;
		reward = rewardVal;

		associatedProduct = productData;
		fromPopup = false;

		if (pctBonus > 0) {
			bonusFlag.SetActive(true);
			bonusPctText.text = pctBonus.ToString() + "%";
			localizedMoreText.text = gtVariableTable.GetString("iap_more");
		} else {
			bonusFlag.SetActive(false);
		}
		// A positive subscriptionReward also makes DisplayCurrencyCost add the "/mo" suffix, since
		// the same comparison is passed as isSubscription.
		if (subscriptionReward > 0) {
			subscriptionText.text = "+" + subscriptionReward.ToString() + " " + gtVariableTable.GetString("iap_everyday");
			optionBox.sizeDelta = new Vector2(optionBox.sizeDelta.x, bigHeight);
        }
        else {
			optionBox.sizeDelta = new Vector2(optionBox.sizeDelta.x, smallHeight);
		}

		itemImage.sprite = bgImage;

		DisplayCurrencyCost (costVal, subscriptionReward > 0);
		DisplayCurrencyReward (rewardVal);
	}
	
	public void SetupOption(string bgImageName, pellaNo.Manager.ChatCostItem costVal, pellaNo.Manager.ChatCostItem rewardVal, int pctBonus, int subscriptionReward, Product productData) {
		cost = costVal;
		reward = rewardVal;

		associatedProduct = productData;
		fromPopup = false;
		
		if (pctBonus > 0) {
			bonusFlag.SetActive(true);
			bonusPctText.text = pctBonus.ToString() + "%";
			localizedMoreText.text = gtVariableTable.GetString("iap_more");
		} else {
			bonusFlag.SetActive(false);
		}
		if (subscriptionReward > 0) {
			subscriptionText.text = "+" + subscriptionReward.ToString() + " " + gtVariableTable.GetString("iap_everyday");
			optionBox.sizeDelta = new Vector2(optionBox.sizeDelta.x, bigHeight);
        }
        else {
			optionBox.sizeDelta = new Vector2(optionBox.sizeDelta.x, smallHeight);
		}
		
		// imageLoader is optional. When it is not assigned, the image keeps whatever sprite it
		// already had.
		if (imageLoader != null) {
			imageLoader.SetImage("iap_options", bgImageName, null, null, true);
        }

		// If the cost is "real" we need to fill the UI in a slightly different way;
		if (subscriptionReward > 0) {
			DisplayCurrencyCost (costVal, true);
        } else {
			DisplayCurrencyCost (costVal, false);
		}

		DisplayCurrencyReward (rewardVal);
	}

	/// <summary>
	/// This popup variant replaces the percentage with a yes/no value tag whose two lines are both
	/// localized strings. It also marks the option as opened from a popup for analytics.
	/// </summary>
	public void SetupPopupOption(string bgImageName, pellaNo.Manager.ChatCostItem costVal, pellaNo.Manager.ChatCostItem rewardVal, bool showValueTag, int subscriptionReward, Product productData) {
		fromPopup = true;
		cost = costVal;
		reward = rewardVal;

		associatedProduct = productData;

		if (showValueTag) {
			bonusFlag.SetActive(true);
			bonusPctText.text = gtVariableTable.GetString("iap_flag_top");
			localizedMoreText.text = gtVariableTable.GetString("iap_flag_bottom");
		} else {
			bonusFlag.SetActive(false);
		}

		if (subscriptionReward > 0) {
			subscriptionText.text = "+" + subscriptionReward.ToString() + " " + gtVariableTable.GetString("iap_everyday");;
			optionBox.sizeDelta = new Vector2(optionBox.sizeDelta.x, bigHeight);
        }else {
			optionBox.sizeDelta = new Vector2(optionBox.sizeDelta.x, smallHeight);
		}
		
		// If the cost is "real" we need to fill the UI in a slightly different way;
		if (subscriptionReward > 0) {
			DisplayCurrencyCost (costVal, true);
        } else {
			DisplayCurrencyCost (costVal, false);
		}

		DisplayCurrencyReward (rewardVal);
		
		if (imageLoader != null) {
			imageLoader.SetImage("iap_options", bgImageName, null, null, true);
		}
	}

	public void OnClickOption() {
		// Cost names are compared as plain strings, so only the exact value "real" takes the store
		// purchase path. The dialog is shown after either branch, whether it holds the editor
		// warning or whatever the purchase flow set up.
		if(cost.costName == "real") {
			if(associatedProduct == null) {
				StarDialogManager.Instance.SetupDialog("Uh oh!", "You can't make in-app purchases in the editor!", "Okay", null, null, null);
			}else{
				StarIAPValidator.Instance.AttemptPurchase(associatedProduct.productIdentifier);
				if(StarAnalytics.exists()) {
					string fromPopup_string = fromPopup ? "popup" : "store";
					string productID_string = associatedProduct.productIdentifier;
					string rewardCostName = StarIAPValidator.Instance.clientProducts[associatedProduct.productIdentifier].reward.costName;
					// Converts the price to hundredths for analytics: a PriceValue of 4.99 becomes
					// 499 after the cast to int.
					decimal? centeredAmount = AIAPManager.Instance.ValidProducts[associatedProduct.productIdentifier].PriceValue * 100;
					StarAnalyticsEvents.IAPPurchaseClickedEvent(fromPopup_string, productID_string, rewardCostName, (int) centeredAmount.Value, StarIAPValidator.Instance.clientProducts[associatedProduct.productIdentifier].reward.costValue);
				}
			}
			StarDialogManager.Instance.Show();
		}else if(StarPlayerInfo.Instance.CheckCost(cost)) {
			StarDialogManager.Instance.SetupDialogDoubleButton("Accept Purchase?", "Click 'Okay' to buy " + reward.ToString() + " for " + cost.ToString(), gtVariableTable.GetString("general_cancel"), gtVariableTable.GetString("general_okay"), null, MakePurchase, null, null);
			StarDialogManager.Instance.Show();
		}
	}

	public void MakePurchase(object unused) {
		// The purchase label joins the reward name, "_pack" and the reward value; an energy reward
		// of 50 gives "energy_pack50". The reward itself is granted later, in onPurchaseCallback.
		StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash(cost.costName), cost.costValue, onPurchaseCallback, reward.costName + "_pack" + reward.costValue.ToString());

		// The source name is chosen by the current scene: "iap_store" gives "STORE", and any other
		// scene gives "OOC_POPUP".
		string source_name = Application.loadedLevelName == "iap_store" ? "STORE" : "OOC_POPUP";

		// The product-keyed events are used only when analytics exists and a product is set.
		// Otherwise the names are built from the reward and cost currencies.
		if (StarAnalytics.exists() && associatedProduct != null) {
			StarAnalyticsEvents.SinkEvent(cost.costName, source_name, associatedProduct.productIdentifier, source_name, cost.costValue);
		} else {
			//what's being exchanged, e.g. energy_pack
			string whatsExchanged = reward.costName + "_pack";
			//sink names should always be the sink of the player, e.g. purchasing an energy pack is always a SINK of TC
			string currency_sink = cost.costName;
			//xaction_id is the currency being received, e.g. energy
			string xaction_id = reward.costName;
			//context is the same as xaction_id for non-dynamic items, and the dynamic id of the object for dynamic items (e.g. unique dynamic outfits, attire packs, etc.)
			string context = reward.costName + "_pack";

			StarAnalyticsEvents.SinkEvent(currency_sink, whatsExchanged, xaction_id, context, cost.costValue);
		}
		
		if (StarAnalytics.exists() && associatedProduct != null) {
			StarAnalyticsEvents.SourceEvent(reward.costName, source_name, associatedProduct.productIdentifier, reward.costValue);
		} else {
			//what's being exchanged, e.g. energy_pack
			string whatsExchanged = reward.costName + "_pack";
			//xaction_id is the currency being received, e.g. energy
			string xaction_id = reward.costName;
			
			StarAnalyticsEvents.SourceEvent(reward.costName, whatsExchanged, xaction_id, reward.costValue);
		}

	}

	void onPurchaseCallback(bool succesful, object dataCallback) {
		// Grants the stored reward, closes the dialog, and then reopens the last attempt of the
		// need-currency popup.
		StarPlayerInfo.Instance.Reward(reward.costName, reward.costValue);
		StarDialogManager.Instance.Hide();
		StarDialogManager.Instance.m_NeedCurrencyPopup.ShowLastAttempt();
	}
}
