/*
 * Drives the in-app purchase screen. On wake it makes sure the product validator has products and
 * loads the option image bundle. When a tab is selected, it fills the container's option slots
 * from variable-table lists named after that tab. The Done button and the back key share one close
 * handler, which is registered in Start and removed in OnDestroy, and the restore-purchases button
 * is hidden at start.
 */
using UnityEngine;
using System.Collections;

public class StarIAPController : MonoBehaviour {

    public Transform iapOptionContainer = null;
    private static readonly string imageBundleName = "iap_options";
	// Use this for initialization
	private void Awake() {
        if (StarIAPValidator.Instance != null) {
            // Validation is requested only when no valid products are cached yet, so reopening the
            // screen doesn't validate again.
            if (StarIAPValidator.Instance.validProducts == null || StarIAPValidator.Instance.validProducts.Count == 0) {
                StarIAPValidator.Instance.ValidateProducts();
            }
        }
        StartCoroutine(LoadOptionAssets());
    }

	void Start () {
        // The Done button's OnClick is pushed as this screen's back-key action, so the back key
        // and the Done button behave alike.
        BackKeyManager.Instance.AddToStack(gameObject, gameObject.transform.Find("DoneButton").GetComponent<StarPrevSceneButton>().OnClick);
        gameObject.transform.Find("RestorePurchasesButton").gameObject.SetActive(false);
    }

    void OnDestroy() {
        BackKeyManager.Instance.RemoveFromStack(gameObject);
    }

    private void Update() {
       
    }

    private System.Collections.IEnumerator LoadOptionAssets() {
        yield return StarAssetBundleManager.Instance.LoadAssetBundle(imageBundleName, false);
    }

    void SetupOption(StarIAPOption option, iapProductData productData) {
        if (option != null) {
            option.SetupOption(productData.spriteName, productData.cost, productData.reward, productData.percentBonusFlag, productData.subscriptionReward, productData.getAssociatedProduct());
        }
        else {
            Debug.Log("IAP Option Not there, so it isn't being initialize");
        }
    }
    public void OnTypeSelection(object iapTab) {
        if (!(iapTab is StarIAPTab)) { //type is wrong
            return;
        }
        StarIAPTab iapTabType = iapTab as StarIAPTab;
        string optionName = iapTabType.csvName;

        // The tab's csvName keys two lists: '<name>:options' names each option, and
        // '<name>:iap_id', which may be absent, gives the matching product id at the same index.
        pellaNo.Manager.SList iapOptionList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(optionName + ":options"));
        pellaNo.Manager.SList iapIdList = null;
        if (pellaNo.gtVariableTable.ListManager.ListExists(gtHelpers.Hash(optionName + ":iap_id")))
        {
            iapIdList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(optionName + ":iap_id"));
        }

        // Options and ids are paired by index, so a length mismatch stops before any slot is
        // touched.
        if(iapIdList!=null && iapIdList.numItems != iapOptionList.numItems)
        {
            Debug.LogError(iapTab + " IAPLists differ in length.  options="+iapOptionList.numItems+" products="+iapIdList.numItems);
                return;
        }

        int iapIndex = 0;
        // Slot i of the container shows option i; with 3 options and 5 slots, slots 0 to 2 are
        // filled and slots 3 and 4 are hidden.
        foreach (Transform child in iapOptionContainer) {

            if (iapIndex >= iapOptionList.numItems) {
                child.gameObject.SetActive(false);
                iapIndex += 1;
            }
            else {
                pellaNo.Manager.SList itemList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(optionName + ":" + iapOptionList[iapIndex]));
                iapProductData productData = new iapProductData(itemList, iapIdList == null ? null : iapIdList[iapIndex]);
                
                //if they only want the valid iap to be displayed. 
                if (iapIdList != null && !StarIAPValidator.Instance.productIsValid(iapIdList[iapIndex])) {
                    // A product the validator rejects leaves its slot as it was, and the index
                    // still advances so later slots stay aligned with their options.
                    iapIndex += 1;
                    continue;
                }

                child.gameObject.SetActive(true);
                StarIAPOption iapOption = child.GetComponent<StarIAPOption>();
                SetupOption(iapOption, productData);
                iapIndex += 1;
            }
        }
    }
   
    public void RestoreItems()
    {
        if (StarIAPValidator.Instance != null)
        {
            // Restore is not started while a purchase transaction is in progress.
            if (!StarIAPValidator.Instance.IAPTransactionProcessing)
            {
                StarIAPValidator.Instance.RestorePurchases();                
            }
        }
    }
    
    
    
}
