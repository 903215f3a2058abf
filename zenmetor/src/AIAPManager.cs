/*
 * Connects the in-app purchase plugin to the game's purchase flow. Init configures the plugin and
 * subscribes handlers. RequestPurchase raises onTransactionStarted and sends the request. Receipts
 * that come back are stored in PendingReceipts and reported as completed or restored, and the
 * validator then calls OnValidationSuccess or OnValidationFailed with the receipt token to remove
 * that receipt, confirming it only on success. QueryOwnedItems starts a restore at most once per
 * instance. IsFirstOwnedItem marks that pass, so the first successful validation during it raises
 * onFinishedRestoring.
 */
using System;
using System.Collections.Generic;
using Zenmetor.Plugins.AInAppPurchase;
using pellaNo;

public class AIAPManager
{

    private static AIAPManager mInstance = null;
    
    /// <summary>
    /// Keyed by SKU; when a SKU appears again, its newest description replaces the old one.
    /// </summary>
    public Dictionary<string, ItemDescription> ValidProducts = new Dictionary<string, ItemDescription>();
    /// <summary>
    /// Holds only managed SKUs that a query reports, not ones from a fresh purchase.
    /// </summary>
    public HashSet<string> ManagedSkus = new HashSet<string>();
    /// <summary>
    /// Receipts waiting for validation, matched later by their Token.
    /// </summary>
    public IList<Receipt> PendingReceipts = new List<Receipt>();
    private IList<GWSubscriptionRecommendation_Unity> ValidSubScriptions = null;
    
    //Event for silo style callback
    public event Action<string, int, string, string> onTransactionCompleted;
    /// <summary>
    /// Receives the SKU, a fixed message and the numeric response status.
    /// </summary>
    public event Action<string, string, int> onTransactionFailed;
    public event Action<string> onTransactionCancelled;
    public event Action<string, int, string, string> onTransactionRestored;
    public event Action<string> onTransactionStarted;
    public event Action onFinishedRestoring;
    public event Action onStartedRestoring;

    public static AIAPManager Instance
    {
        get
        {
            if (!AIAPManager.Exists)
            {
                AIAPManager.Init();
            }
            return AIAPManager.mInstance;
        }
    }

    public static bool Exists
    {
        get
        {
            return !object.ReferenceEquals(AIAPManager.mInstance, null);
        }
    }

    public AIAPManager()
    {

    }


    public static void Init()
    {
        if (AIAPManager.mInstance != null)
            return;

        mInstance = new AIAPManager();

        // Properties/GameInfo/DeviceInfo
        InAppPurchaseProperties aipProperties = new InAppPurchaseProperties() {
            Properties = AJavaTools.Properties.GetProperties(),
            GameObject = AJavaTools.GetPluginsGameObject(),
            Debug = UnityEngine.Debug.isDebugBuild
        };

        AInAppPurchase.Init( aipProperties );

        // Both flags start false, so QueryOwnedItems will run its first restore.
        Instance.IsFirstOwnedItem = false;
        Instance.isQueryOwnedItemDone = false;

        AInAppPurchase.ReceiptReceived += Instance.OnReceiptReceived;
        AInAppPurchase.PurchaseFailed += Instance.OnPurchaseFailed;
        AInAppPurchase.PurchaseCancelled += Instance.OnPurchaseCancelled;
        AInAppPurchase.StoreItemsReceived += Instance.OnStoreItemsReceived;
    }

    public bool IsFirstOwnedItem { get; set; }

    #region AInAppPurchase_callback

    public bool isQueryOwnedItemDone { get; set; } 
    void OnReceiptReceived(object sender, ReceiptReceivedEventArgs e)     {
        Receipt r = e.Receipt;
        string sku = r.Sku;
        ItemType itemType = r.Type;

        // Only queried managed items are recorded; a managed purchase made now is not.
        if (itemType == ItemType.Managed && e.ResponseOrigin == ResponseOrigin.Queried) {
            ManagedSkus.Add(sku);
        }

        // Bit test: a type counts as in-app when it shares any bit with ItemType.InApp, so
        // combined flag values also pass.
        if ((itemType & ItemType.InApp) != 0) {
            
            PendingReceipts.Add(r);
            
            // Purchased raises onTransactionCompleted and Queried raises onTransactionRestored,
            // both with quantity 1. A receipt from any other origin is still kept as pending but
            // raises no event.
            if ( e.ResponseOrigin == ResponseOrigin.Purchased ) {
                onTransactionCompleted(r.Sku, 1, r.Token, r.Data);
            } else if (e.ResponseOrigin == ResponseOrigin.Queried ) {
                onTransactionRestored(r.Sku, 1, r.Token, r.Data);
            }
            else {
                //ResponsOrigin.External
            }
        }
        else {
            string errorString = string.Format("Unexpected item type (sku={0}, type={1})", sku, r.Type);
        }
    }

    void OnPurchaseFailed(object sender, ReceiptReceivedEventArgs e)     {
        // Failures reported by a query raise no event, and neither do failures on amazon builds.
        if (e.ResponseOrigin == ResponseOrigin.Queried)
            return;
        bool isAmazonBuild = (AJavaTools.Properties.GetBuildType() == "amazon");
        if (!isAmazonBuild) {
            onTransactionFailed(e.Sku, "Transaction Failed", (int)e.Status);
        }
    }

    void OnPurchaseCancelled(object sender, ReceiptReceivedEventArgs e)     {
        if (e.ResponseOrigin == ResponseOrigin.Queried)
            return;
        
        bool isAmazonBuild = (AJavaTools.Properties.GetBuildType() == "amazon");
        if (!isAmazonBuild) {
            onTransactionCancelled(e.Sku);
        }
    }

    void OnStoreItemsReceived(object sender, StoreItemsReceivedEventArgs e)     {
        // Descriptions are stored only on a successful response; otherwise ValidProducts stays as
        // it was.
        if (e.Status == ResponseStatus.Success) {
            // valid descriptions received, let's store them to be able to construct 
            // a readable identifier that we want to display to the player
            IList<ItemDescription> items = e.Items;
            foreach (ItemDescription item in items) {
                string sku = item.Sku;
                string title = item.Title;
                string desc = item.Description;
                string price = item.Price;
                ItemType type = item.Type;
                ValidProducts[sku] = item;
            }

            IList<string> invalidSkus = e.RequestedSkus;
        }
    }
    #endregion

    // convenience method to do not add 
    // a default value for itemType arg
    public void RequestPurchase(string sku, ItemType itemType = ItemType.InApp, string developerPayload = null) {
        
        // Clearing the restore flag keeps this purchase's validation from raising
        // onFinishedRestoring.
        IsFirstOwnedItem = false;
        StarIAPValidator.Instance.SupressIAPSuccessPopup = false;
        
        onTransactionStarted(sku);

        // SKUs listed in the IAP_MANAGED_ITEMS property get a payload that marks managed content,
        // which replaces any payload the caller passed in.
        if(AJavaTools.Properties.GetProperty("IAP_MANAGED_ITEMS", null).Contains(sku))
            developerPayload = "{\"managedContent\" : \"true\"}";
        
        AInAppPurchase.RequestPurchase(sku, itemType, developerPayload);
        
        // game analytics stuff
        APluginManager.mAInAppPurchaseZenmetorAnalyticsIntegration.HandleLogPurchaseRequested (sku);
    }

    /// <summary>
    /// The flags are set before the calls, so a second fade-in does nothing. Receipts from this
    /// query arrive as Queried and raise onTransactionRestored.
    /// </summary>
    public void QueryOwnedItems (gtEvent evnt) // called by scenetransition fadein event
    {
        //don't query while the app is loading
        string levelName = UnityEngine.Application.loadedLevelName;
        if(!Instance.isQueryOwnedItemDone && !levelName.Equals("loadscene")) {
            isQueryOwnedItemDone = true;
            IsFirstOwnedItem = true;
            StarIAPValidator.Instance.RestorePurchases();
            AInAppPurchase.QueryOwnedItems();
        }
    }
    
    public void QueryStoreItems()     {
        IList<string> skus = new List<string>();

        // Asks the store about every non-empty product key the validator knows about.
        var clientProds = StarIAPValidator.Instance.clientProducts;
       
        foreach ( var kvp in clientProds )
        {
            string s = kvp.Key;
            if (!string.IsNullOrEmpty(s))
                skus.Add(s);            
        }

        AInAppPurchase.QueryStoreItems(skus);
    }
    
    public void LaunchRateGame()     {
        Marketplace.LaunchRateTheGame();
    }
    
    /// <summary>
    /// Only "rategame" is recognized; any other item returns false.
    /// </summary>
    public bool IsSupported( string item )     {
        switch (item) {
            case "rategame":
                return AInAppPurchase.IsSupported(StoreCapability.RateTheGame);
        }
        return false;
    }

    
    /// <summary>
    /// The break right after Remove stops the enumeration from continuing over the changed list.
    /// During a restore, the first confirmed receipt raises onFinishedRestoring and clears the
    /// flag, so later matches do not raise it again.
    /// </summary>
    public void OnValidationSuccess(string transactionID)     {
        foreach (Receipt r in PendingReceipts) {
            if (r != null && r.Token.Equals(transactionID)) {
                r.Confirm();
                PendingReceipts.Remove(r);
                if (IsFirstOwnedItem) {
                    IsFirstOwnedItem = false;
                    onFinishedRestoring();
                }
                break;
            }
        }
    }

    /// <summary>
    /// The receipt is dropped without Confirm, and the restore flag is cleared without raising
    /// onFinishedRestoring.
    /// </summary>
    public void OnValidationFailed(string transactionID)     {
        foreach (Receipt r in PendingReceipts) {
            if (r != null && r.Token.Equals(transactionID)) {
                PendingReceipts.Remove(r);
                if (IsFirstOwnedItem) {
                    IsFirstOwnedItem = false;
                }
                break;
            }
        }
    }

    public static void InitGWallet() {     }
    public void GetSubscriptions() {     }

    public void Subscribe(string storeReceipt) {     }

    public bool isSubscriber() {     return false;    }

    public Int32 GetBalance() {     return 0;    }

    public void onGWalletBalanceChanged() {     }
}
