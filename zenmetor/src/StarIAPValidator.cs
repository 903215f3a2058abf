using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using Zenmetor.Plugins.AInAppPurchase;
using Zenmetor.IAP;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using SimpleJSON;

public class StarIAPValidator : MonoBehaviour
{
	#region Singleton Stuff
		// Singleton instance of class
	// ===========================
	private static StarIAPValidator _instance = null;
	public static StarIAPValidator Instance
	{
		get
		{
			return _instance;
		}
	}
	#endregion
	
		#region UnityEngine Callbacks

			#region Awake
			private void Awake()
			{
				if( _instance == null )
				{
					_instance = this;
				}
			}//END Awake
			#endregion

			#region Start
			private void Start()
			{	
				
			}
			#endregion
		
			#region Update
			private void Update()
			{
							
			}
			#endregion
			
			#region OnEnable
			private void OnEnable()
			{
				
			}
			#endregion
			
			#region OnDisable
			private void OnDisable()
			{
				//iap might still be active
				if( iap != null )
				{
					iap.StopProcessing();
				}
			}//END OnDisable
			#endregion

			#endregion


	#region Properties

	public bool IAPTransactionProcessing{get;private set;}   // bool set to true once item is selected in the store and purchase begins, set to false back before awarding the product
	public bool SupressIAPSuccessPopup{get;set;}        // supresses the standard "SUCCESS!" popup that gets thrown as part of the standard IAP transaction
	public Dictionary<string, Product> validProducts                // full list of products the server verified for buying via IAP, sent by the server - key is the BillingItemId from Apple server validation
	{
		get
		{
			return valid_products;
		}
	}
	public Dictionary<string, iapProductData> clientProducts // client side storage for iap products (BIllingItemIDs)
	{
		get
		{
			return client_products;
		}
	}
	
	public bool productsHaveBeenValidated
	{
		get
		{
			return( validProducts.Count > 0 );
		}
	}//END productsHaveBeenValidated

	#endregion
	

	
	//variables
	public IIAP iap;                            // in app purchase of the game
	private bool isInitializing = false;	// true only while initializing IAPs
	private bool initialized = false;   // Set to true once Init() has successfully completed and the IAP manager is operational
	private Dictionary<string, Product> valid_products = null; // Result of validateProducts from IAP		   // Dictionary of valid products as reported by the validateProducts command sent to the IAP manager; key is the Apple_BillingItemId, value is the actual Product structure of the item
	private Dictionary<string, iapProductData> client_products = null; // Client side representation of a valid product; key is the Apple_BillingItemId, while values are .csv-file-derived values for how much the item costs/what the player gets in return.
	private System.Action<bool> onIAPProcessed = null;       // callback gets set up when the store calls buyItem, and gets activated whenever we receive a message about IAP completion, cancellation, restoration, or errors
	private bool productWasRestored = false;  // stores whether we've found products with the intent to restore. Set to true if restore is called, or set to true in validate_response if an item is supposed to be restored.
	public List<ReceiptInfo> PendingReceipts = new List<ReceiptInfo>(); // receipts still waiting for server validation


				// wrapper class for any attempted in-app-purchase passed to the server for validation
		
		
		
		
	public StarIAPValidator()
	{
		
	}
	
	public class ReceiptInfo
	{
		public string Receipt = string.Empty;
		public string ProductID = string.Empty;
		public string TransactionID = string.Empty;
		public int ValidationAttempts;
		public int Responses;
		public bool WasRestoredPurchase;
		
		public ReceiptInfo(){}
		
		public ReceiptInfo( string receipt, string productID, string transactionID, bool wasRestoredPurchase )
		{
			Receipt = receipt;
	        ProductID = productID;
	        TransactionID = transactionID;
	        ValidationAttempts = 0;
			Responses = 0;
			WasRestoredPurchase = wasRestoredPurchase;
		}//END ReceiptInfo constructor
		
		public override string ToString()
		{
			return string.Format(@"[ReceiptInfo]" +
				"{0}productID={1}, " +
				"validationAttempts={2}, " +
				"responses={3}, " +
				"transactionID={4}, " +
				"wasRestoredPurchase={5}",
				"{", ProductID, ValidationAttempts, Responses, TransactionID, WasRestoredPurchase);
		}//END ToString override
		
	}//END ReceiptInfo class
	
	public class ReceiptValidationRequestEvent
	{
		private static readonly string validate_path 		  	= "gvs/v2/receipt/validate/";
		private static readonly string consume_path 		  	= "gvs/v2/receipt/consume/";
		private static readonly string storeID				  	= "googleplay/";
		private static readonly string gameID 					= "YOUR_GAME_ID";
		private static readonly string analyticsEnvironment 	= "PROD";
		private static readonly string receiptEnvironment 		= "PROD";			
		private static readonly string analyticsGameID 			= "YOUR_ANALYTICS_GAME_ID";
		private static readonly string baseURL 					= "http://iap-validation.example:80/";
		
		public string ProductId;
		public string Receipt;
		public string StoreTransactionID;
		public iapProductData productData;
		public bool IsRetry;
		public bool WasRestoredPurchase;
		
		public ReceiptValidationRequestEvent( string productID, string receipt, string store_transaction_id, iapProductData product_data, bool is_retry, bool was_restored_purchase )
		{
			ProductId = productID;
			Receipt = receipt;
			StoreTransactionID = store_transaction_id;
			productData = product_data;
			IsRetry = is_retry;
			WasRestoredPurchase = was_restored_purchase;
		}
		
		public WWW CreateValidationRequest()
		{
			StringBuilder url = new StringBuilder();
			url.Append(baseURL).Append(validate_path).Append(storeID).Append(gameID);
			JSONClass body = createGoogleIapRequestBody();
			
			WWW returnRequest = new WWW(url.ToString(),
				System.Text.Encoding.Default.GetBytes(body.ToString()), createValidationHeader());
			return returnRequest;
		}//END createValidationRequest
		
		public WWW CreateConsumeRequest()
		{
			StringBuilder url = new StringBuilder();
			url.Append(baseURL).Append(consume_path).Append(storeID).Append(gameID);
			JSONClass body = createGoogleIapRequestBody();		

			WWW returnRequest = new WWW(url.ToString(),
				System.Text.Encoding.Default.GetBytes(body.ToString()), createValidationHeader());
			return returnRequest;
		}
	
		private JSONClass createAppstoreIapRequestBody()
		{
			JSONClass body = new JSONClass();
			if(Receipt != null) { body.Add("receipt", new JSONData(Receipt)); }
			if(StoreTransactionID != null) { body.Add("transactionId", new JSONData(StoreTransactionID)); }
			if(ProductId != null) { body.Add("productId", new JSONData(ProductId)); }
			
			Product iapProduct = productData.getAssociatedProduct();
			body.Add("analyticsData", createAnalyticsDataV2( analyticsEnvironment, receiptEnvironment, analyticsGameID, 
							iapProduct.currencyCode, iapProduct.price, null));
			body.Add("identifier", createIapIdentifierV2());
			return body;
		}//END createAppstoreIapRequestBody
		
		private JSONClass createGoogleIapRequestBody()
		{
			JSONClass body = JSON.Parse(Receipt).AsObject;
			body.Add("analyticsData", createAnalyticsDataV2( analyticsEnvironment, receiptEnvironment, 
				analyticsGameID, AIAPManager.Instance.ValidProducts[ProductId].CurrencyCode, AIAPManager.Instance.ValidProducts[ProductId].PriceValue.Value, null));
			body.Add("identifier", createIapIdentifierV2());
			return body;
		}
		
		private JSONClass createIapAttribute( string type, string value )
		{
			JSONClass attribute = new JSONClass()
			{
				{ "type",  new JSONData(type) },
				{ "value", new JSONData(value) },
			};
			return attribute;
		}//END createIapAttribute
		
		private JSONClass createIapIdentifierV2()
		{
			JSONClass identifier = new JSONClass();
			if(SystemInfo.deviceUniqueIdentifier != null)
			{ identifier.Add("deviceAttribute", createIapAttribute("IMEI", StarAnalytics.getDeviceID()));  }
			
			if(NetworkUserProxy.Instance != null)
			{
				if(NetworkUserProxy.Instance.ZenmetorId != null)
				{ identifier.Add("userAttribute", createIapAttribute("GLUID", NetworkUserProxy.Instance.ZenmetorId)); }
			}
			return identifier;
		}
		
		private JSONClass createAnalyticsDataV2( string analyticsEnvironment, string receiptEnvironment, 
			string analyticsGameId, string localCurrencyCode, decimal localCurrencyAmt, JSONNode analyticsClientData )
		{
			JSONClass analyticsData = new JSONClass();
			analyticsData.Add( "analyticsEnvironment", new JSONData(analyticsEnvironment) );
			analyticsData.Add("receiptEnvironment", new JSONData(receiptEnvironment));
			analyticsData.Add("analyticsGameId", new JSONData(analyticsGameId));
			analyticsData.Add("localCurrencyCode", new JSONData(localCurrencyCode));
			float amt = (float)localCurrencyAmt;
			analyticsData.Add("localCurrencyAmount", new JSONData(amt));
			if(analyticsClientData != null) { analyticsData.Add("analyticsClientData", analyticsClientData); }
			return analyticsData;
		}//END createAnalyticsDataV2
		
		private string getUniqueTransactionID()
		{
			return gtHelpers.Hash( Receipt ).ToString();
		}
		
		private Dictionary<string, string> createValidationHeader()
		{
			Dictionary<string, string> header = new Dictionary<string, string>();
			header.Add("nonce", getUniqueTransactionID());
			header.Add("CONTENT-TYPE", "application/json");
			return header;
		}
		
	}//END ReceiptValidationRequestEvent class
	
	public class ReceiptReceivedEvent
	{
		public bool Successful;
		public bool isConsumed;
		public string productID;
		public string storeStatus;
		public string validationURL;
		public string errorCode;
		public string errorDesc;
		
		public string originalCurrencyCode;
		public double originalCurrencyAmount;
		public string convertedCurrencyCode;
		public double convertedCurrencyAmount;
		
		
		public string StoreTransactionID{set;get;}
		public string Result{get;set;}
		public bool WasRestoredPurchase{get;set;}
		public bool UnableToSend{get;set;}
		
		public ReceiptReceivedEvent( WWW returnedRequest, string transaction_id )
		{
			StoreTransactionID = transaction_id;
			if(string.IsNullOrEmpty(returnedRequest.error))
			{
				JSONClass receipt_response = JSON.Parse(returnedRequest.text).AsObject;
				Successful = receipt_response["receiptValid"].AsBool;
				isConsumed = receipt_response["isConsumed"].AsBool;
				productID = ((JSONData)receipt_response["productId"]).Value;
				validationURL = ((JSONData)receipt_response["validationUrl"]).Value;
				Result = receipt_response["errorCode"].ToString();
				storeStatus = receipt_response["storeStatus"].Value;
				bool containsCurrency = false;
				if (receipt_response.ContainsKey("currency"))
				{
					if (receipt_response["currency"] == null) 
					containsCurrency = false;
					else if (receipt_response["currency"] is JSONClass)
					containsCurrency = true;
					else 
					containsCurrency = false;
				}
					
				JSONClass currency = null;
				if (containsCurrency)
				currency = receipt_response["currency"].AsObject;
					
				if(currency != null)
				{
					originalCurrencyCode = ((JSONData)currency["originalCurrencyCode"]).Value;
					originalCurrencyAmount = currency["originalCurrencyAmount"].AsDouble;
					convertedCurrencyCode = ((JSONData)currency["convertedToCurrencyCode"]).Value;
					convertedCurrencyAmount = currency["convertedToCurrencyAmount"].AsDouble;	
				}
				UnableToSend = false; // because we know this has been successfully sent
				
			} else {
				Successful = false;
				isConsumed = false;
				productID = string.Empty;
				storeStatus = string.Empty;
				validationURL = string.Empty;
				errorCode = returnedRequest.error;
				errorDesc = returnedRequest.text;
				UnableToSend = returnedRequest.progress == 0.0f;
				
				if(returnedRequest.text != null)
				{
					JSONClass returned_data = (JSONClass)JSON.Parse(returnedRequest.text);
					if(returned_data != null)
					{
						JSONNode errorTexts = returned_data["errorCode"];
						if(errorTexts != null) { Result = ((JSONData)errorTexts).Value; }
					}
				}
			}
		}//END constructor
		public void UpdateWithConsumeResponse( WWW consumeRequest )
		{
			JSONClass consumeResponse = (JSONClass) JSON.Parse(consumeRequest.text);
			if( string.IsNullOrEmpty(consumeRequest.error) )
			{
				UnableToSend = false;
				Result = consumeResponse["errorCode"];
				errorCode = Result;
				errorDesc = consumeResponse["errorDescription"];
			} else {
				Successful = false;
				UnableToSend = true;
				Result = consumeResponse["errorCode"];
			}
		}//END updateWithConsumeResponse
		
	}//END ReceiptReceivedEvent class
	
		// Keys for retrieving localized IAP strings
	private class LocKeys
	{
		public static readonly string		IAPProcessingHeader 	 = "iap_processingtitle";
		public static readonly string		IAPProcessingBody		 = "iap_processingbody";
		
		public static readonly string 		ReceivedIAPHeader 		 = "iap_receivedtitle";
		public static readonly string 		ReceivedIAPBody 		 = "iap_receivedbody";
		
		public static readonly string 		AlreadyValidating 		 = "iap_alreadyvalidating";
		public static readonly string 		Cancelled		   		 = "iap_cancelled";
		public static readonly string 		Failed		  			 = "iap_failed";
		public static readonly string		FailedAndAbort	  		 = "iap_failedandabort";
		public static readonly string		FailedToReachNetwork 	 = "iap_failedtoreachnetwork";
		public static readonly string		FailedTransaction 		 = "iap_failedtransaction";			
		public static readonly string 		Success		 	   		 = "iap_success";
		
		public static readonly string 		AttemptingToRestoreHeader = "iap_attemptingtorestoretitle";
		public static readonly string 		AttemptingToRestoreBody   = "iap_attemptingtorestorebody";
		public static readonly string 		RestoreSuccessfulHeader   = "iap_restoresuccessfultitle";
		public static readonly string 		RestoreSuccessfulBody     = "iap_restoresuccessfulbody";
		public static readonly string 		NothingToRestoreHeader    = "iap_nothingtorestoretitle";
		public static readonly string 		NothingToRestoreBody      = "iap_nothingtorestorebody";
		
		public static readonly string 		WaitButtonText			 = "iap_pleasewaitbutton";
		
	}//END LocKeys class

	
	public bool productIsValid(string clientProductId)
	{		
		if (valid_products == null || valid_products.Count == 0)
			return false;
				
		return valid_products.ContainsKey(clientProductId);
	}
	
	
	public Zenmetor.IAP.Product GetProductFromOptionName(string currencyType, string optionName)
    {
        string list_name = "iap_" + currencyType;
		
		int key_hash = gtHelpers.Hash(list_name + ":iap_id");
		if(!gtVariableTable.ListManager.ListExists(key_hash))
		{
			return null;
		}
		
		int index = gtVariableTable.ListManager.Find(list_name + ":options", optionName);
		if(index < 0)
		{
			return null;
		}

        string iap_item_id = gtVariableTable.ListManager.GetItemAtIndex(list_name + ":iap_id", index);
        Zenmetor.IAP.Product product = null;
        valid_products.TryGetValue(iap_item_id, out product);
        return product;

    }//END getProductFromOptionName

	public void RestorePurchases()
	{
		IAPTransactionProcessing = true;
		SupressIAPSuccessPopup = true;
		productWasRestored = false;
	}//END RestorePurchases
	
	public void ClearIapProducts()
	{
		client_products.Clear();
	}//END ClearIapProducts
	
	public void InitIAP()
	{
		if( initialized || isInitializing )
			return;
		
		isInitializing = true;
		iap = new IAPDummy();
		AddEventHandlers();
			
		ValidateProducts(); // get started validating the products		
	}//END InitIAP
	
	public void ValidateProducts()
	{
		List<string> IAPidList = new List<string>(); // For sending to be verified from iTunes/ Google Play
		valid_products = new Dictionary<string, Zenmetor.IAP.Product>(); // store this for later
		client_products = new Dictionary<string, iapProductData>(); // make this blank always.
		
		ValidateProductType("iap_prem", IAPidList);
		ValidateProductType("iap_cash", IAPidList);
		ValidateProductType_OneTimePurchases(IAPidList);
		
		iap.ValidateProducts(IAPidList.ToArray()); // ask the plugin if these products actually exist, and store the ones that do
		AIAPManager.Instance.QueryStoreItems();
	}//END ValidateProducts
	
	private void ValidateProductType( string csvFileName, List<string> iapIDlist)
	{
		string tableEntryName = csvFileName + ":";
		int iap_id_hash = gtHelpers.Hash(tableEntryName + "iap_id");
		if(gtVariableTable.ListManager.ListExists(iap_id_hash))
		{
			SList iapItemIdList = gtVariableTable.ListManager.GetList(iap_id_hash);
			SList iapItemOptionsList = gtVariableTable.ListManager.GetList(gtHelpers.Hash(tableEntryName + "options"));
			for(int lcvVar = 0; lcvVar < iapItemIdList.numItems; lcvVar++)
			{
				client_products.Add(iapItemIdList[lcvVar],	new iapProductData( gtVariableTable.ListManager.GetList(gtHelpers.Hash(tableEntryName + iapItemOptionsList[lcvVar])), iapItemIdList[lcvVar] ));
				iapIDlist.Add(iapItemIdList[lcvVar]);           
			}//END for lcvVar
		}//END if
	}//END validateProductType
	
	// This type of product does not have a reward value or an ID, but does have a name, an analytics price, and a list of IAP products. 
	private void ValidateProductType_OneTimePurchases( List<string> iapIDlist )
	{
		// Single item list
		string tableEntryName = "one_time_sales:";
		int iap_ID_hash = gtHelpers.Hash(tableEntryName + "iap_id");
		SList iapIds = gtVariableTable.ListManager.GetList(iap_ID_hash);
		if(iapIds == null) { return; }
		
		int iap_ConvertedPrice = gtHelpers.Hash(tableEntryName + "analytics_price");
		SList analyticsPrices = gtVariableTable.ListManager.GetList(iap_ConvertedPrice);
		
		for( int i = 0; i < iapIds.numItems; i++ )
		{
			string iap_id = iapIds[i];
			if( string.IsNullOrEmpty(iap_id) ) { continue; }
			
			SList simData = new SList();
			simData.name = iap_ID_hash;
			List<string> stringData = new List<string>();
			stringData.Add("ots"); // cost to reward resource type
			string analyticsPrice = null;
			if(analyticsPrices != null) { analyticsPrice = analyticsPrices.GetItemSafe(i); }
			if(string.IsNullOrEmpty(analyticsPrice)) { analyticsPrice = "0"; }
			stringData.Add("real:" + analyticsPrice );
			stringData.Add("prem:0");
			stringData.Add("0");
			stringData.Add("0");
			simData.items = stringData.ToArray();
			
			if(client_products.ContainsKey(iap_id)) { continue; }
			client_products.Add(iap_id, new iapProductData( simData, iap_id ));
			iapIDlist.Add(iap_id);
		}
		
		//OneTimeSales price check
		iap_ID_hash = gtHelpers.Hash(tableEntryName + "iap_ids_forCountries");
		iapIds = gtVariableTable.ListManager.GetList(iap_ID_hash);
		if(iapIds == null) { return; }
		for( int i = 0; i < iapIds.numItems; i++ )
		{
			string iap_id = iapIds[i];
			if( string.IsNullOrEmpty(iap_id) ) { continue; }
			
			string[] ipaIdSplit = iap_id.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
			foreach (string str in ipaIdSplit) 
			{
				string country_id = str.Split(new char[]{':'})[1];
				SList simData = new SList();
				simData.name = iap_ID_hash;
				List<string> stringData = new List<string>();
				stringData.Add("ots"); // cost to reward resource type
				stringData.Add("real:0");
				stringData.Add("prem:0");
				stringData.Add("0");
				stringData.Add("0");
				simData.items = stringData.ToArray();
				
				if(client_products.ContainsKey(country_id)) { continue; }
				client_products.Add(country_id, new iapProductData( simData, country_id ));
				iapIDlist.Add(country_id);
			}
		}
		
	}//END ValidateProductType_OneTimePurchases
	
				// Stores the receipt of a completed purchase and sends it to the server to be validated
	private void VerifyAndGiveProduct( string productID, int qty, string transactionID, string receipt, bool wasRestoredPurchase )
	{
		iapProductData productData = getClientProductData( productID );
		
		if ( IAPTransactionProcessing )  // Was this a "you got something" purchase, or just an in-store thing? If it's intended to give the player something back, and the player has chosen to do so, then pop up the "you got a treat!" message. 
		{
			if(!SupressIAPSuccessPopup)
			{
				gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.ReceivedIAPHeader), gtVariableTable.GetString(LocKeys.ReceivedIAPBody),
					gtVariableTable.GetString("general_okay"), null, null, null, -1, -1.0f);
				gtStaticComponent<StarDialogManager>.Instance.Show();
			}
		}
		
		// Store the receipt information for later analysis.
		ReceiptInfo pending_receipt = new ReceiptInfo(receipt, productID, transactionID, wasRestoredPurchase);
		PendingReceipts.Add(pending_receipt);
		ValidateIapReceipt( pending_receipt );
		
		IAPTransactionProcessing = false;   // IAP transactions are now no longer processing

		CallOnIAPProcessed(true);
	}//END VerifyAndGiveProduct
	
	private void AwardProduct(ReceiptReceivedEvent receiptData)
	{
		iapProductData productData = getClientProductData(receiptData.productID);
		if (productData != null)
		{
			int cost_name_hash = gtHelpers.Hash(productData.cost.costName);
			StarPlayerInfo.Instance.SpendCost(cost_name_hash, productData.cost.costValue, 
				delegate(bool successful, object dataCallback)
			{
				onPurchaseCallback( successful, dataCallback);
			}, receiptData.productID, receiptData, false);
			StarAnalyticsEvents.SinkEvent(productData.cost.costName, "IAPStore", receiptData.productID, "IAPStore", productData.cost.costValue, "self");
			// Log valid purchase information to analytics.
			StarAnalytics.RegisterValidPurchase(receiptData, productData);
		}
	}//END AwardProduct
	
	private void onPurchaseCallback( bool successful, object dataCallback)
	{
		ReceiptReceivedEvent receipt_data = (ReceiptReceivedEvent)dataCallback;
		iapProductData productData = getClientProductData( receipt_data.productID );

		if( successful == true )
		{
			StarPlayerInfo.Instance.Reward(productData.reward.costName, productData.reward.costValue);
			if( gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup != null )
			{
				gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup.ShowLastAttempt();	
			}
		}

	}//END onPurchaseCallback
	
				// Recieves the user's intent to initialize an IAP with product iapProduct
	public void AttemptPurchase( string productID, System.Action<bool> onComplete = null)
	{
		if( !validProducts.ContainsKey(productID) )
		{
			if(onComplete != null)
			{
				onComplete(false);
			}
			return;
		}
		
		iapProductData product = getClientProductData(productID);

		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.Failed), 
				gtVariableTable.GetString(LocKeys.FailedToReachNetwork), -1, -1.0f, null);
			if(onComplete != null) { onComplete(false); }
			return;
		}
		
		if(PendingReceiptContainsSameItem(product.productId))
		{
			gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.Failed), 
				gtVariableTable.GetString(LocKeys.AlreadyValidating), -1, -1.0f, null);
			
			if(onComplete != null)
			{
				onComplete(false);
			}
			return;
		}
		if(!initialized)
		{
			InitIAP();
		}
		AIAPManager.Instance.RequestPurchase(productID, ItemType.InApp, null);
		IAPTransactionProcessing = true;
		onIAPProcessed = onComplete;
        gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.IAPProcessingHeader), gtVariableTable.GetString(LocKeys.IAPProcessingBody), -1, -1.0f, "generic");
	}//END AttemptPurchase
	
				// A receipt is about to have all of its attempts removed - the purhcase has been processed with the store and as with any transaction it must be completed with the server
				//  In our case, this means we have to have either: 1) received all responses from server validation for all attempts for a single IAP, 
				//  or, 2) Determined that the IAP was released and is no longer needed. 
	private void FinalizeTransaction( ReceiptInfo receipt )
	{
		RemovePendingReceiptInfo(receipt);
	}//END FinalizeTransaction
	
	
	private IEnumerator ValidatePendingReceipts()
	{
		while(initialized)
		{
			if(!validationInProcess)
			{
                PendingReceipts.ForEach(
                    delegate(ReceiptInfo receipt) {
				    if(receipt.Responses == receipt.ValidationAttempts)
                    {
                        ValidateIapReceipt(receipt);
                    }
                });
				yield return new WaitForSeconds(60);
			} else {
				yield return new WaitForSeconds(5);
			}
		}
		
	}//END ValidatePendingReceipts_Coroutine
	
	private ReceiptInfo GetPendingReceiptInfo( string receipt )
	{
		foreach( ReceiptInfo currentReceipt in PendingReceipts )
		{
			if( currentReceipt.Receipt == receipt )
			{
				return currentReceipt;
			}
		}//END foreach receipt
		return null;
	}//END getPendingReceiptInfo
	
	private ReceiptInfo GetPendingReceiptFromTransaction( string transactionID )
	{
		foreach(ReceiptInfo currentReceipt in PendingReceipts)
		{
			if(currentReceipt.TransactionID == transactionID) { return currentReceipt;}
		}
		return null;
	}//END getPendingReceiptFromTransaction
	
	private ReceiptInfo GetPendingReceiptFromProductID( string productID )
	{
		foreach(ReceiptInfo currentReceipt in PendingReceipts)
		{
			if(currentReceipt.ProductID == productID) { return currentReceipt; }
		}
		return null;
	}//END getPendingReceiptFromItemID
	
	#region Event Handler

	private void OnReceiptReceived( ReceiptReceivedEvent response )
	{
		if(response != null)
		{	
			ReceiptInfo attempt = GetPendingReceiptFromTransaction(response.StoreTransactionID);
			if(!response.Successful && response.UnableToSend)
			{
				attempt.ValidationAttempts --; // wasn't sent to the server. Keep this transaction open for another try
				return; // make no more changes - there's still no word from the server about validation on this IAP
			}
			if(attempt != null)
			{
				AIAPManager.Instance.OnValidationSuccess(attempt.TransactionID);
				FinalizeTransaction(attempt);
			}
			
		}
	}//END OnReceiptReceived Response
	
	private static bool validationInProcess = false;
	#region Responses

    private IEnumerator gvsValidateReceipt(ReceiptValidationRequestEvent receiptRequestEvent)
    {
        validationInProcess = true;
        
        WWW validationRequest = null;
        try
        {
            validationRequest = receiptRequestEvent.CreateValidationRequest();
        }
        catch(Exception)
        {
        }
        yield return validationRequest;

        ReceiptReceivedEvent receivedEvt = null;
        try
        {
        	StarInterstitialAds.SuppressGameLaunchPlacement(false);
            receivedEvt = new ReceiptReceivedEvent(validationRequest, receiptRequestEvent.StoreTransactionID);
        }
        catch(Exception)
        {
        }
        
        if(receivedEvt != null)
        {
            if(receivedEvt.Successful)
            {
                // If it has not been consumed alreay then give the player the product and then consume it
                if(!receivedEvt.isConsumed)
                {
	                AwardProduct(receivedEvt);
	                if(StarOneTimeSaleManager.Instance != null)
	                {
	                	StarOneTimeSaleManager.Instance.TryRestoreProduct(receivedEvt.productID);
	                }
                   
                }
                else
                {
                	if(StarOneTimeSaleManager.Instance != null)
	                {
	                	StarOneTimeSaleManager.Instance.TryRestoreProduct(receivedEvt.productID);
	                }
                    // Else finalize transaction immediately
                    FinalizeTransaction(GetPendingReceiptFromTransaction(receivedEvt.StoreTransactionID));
                    validationInProcess = false;
                    yield break;
                }
                
                WWW consumeRequest = receiptRequestEvent.CreateConsumeRequest();
                yield return consumeRequest;
                receivedEvt.UpdateWithConsumeResponse(consumeRequest);
                OnReceiptReceived(receivedEvt);
            }
            else
            {
				// The receipt belongs to another player, so the transaction is removed
				if(receivedEvt.Result == "PLAYER_MISMATCH")
				{
					AIAPManager.Instance.OnValidationFailed(receivedEvt.StoreTransactionID);
					RemovePendingReceiptInfo( GetPendingReceiptFromTransaction(receiptRequestEvent.StoreTransactionID) );
				}
				// or it errored out
				gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.Failed), string.Format(gtVariableTable.GetString(LocKeys.FailedTransaction), 
						receiptRequestEvent.productData.getAssociatedProduct().description), -1, -1.0f, null);
            }
        }
        validationInProcess = false;
    }
	
	private void ValidateIapReceipt( ReceiptInfo receipt )
	{
		if( receipt != null && receipt.Responses == receipt.ValidationAttempts )
		{
            receipt.ValidationAttempts++;
            
            // Sanity checks for crashiness
            if (PendingReceipts == null)
                return;
            if (receipt.ProductID == null)
                return;
            
            bool ignore = false;
            for (int i = 0; i < PendingReceipts.Count; ++i)
            {
                if (PendingReceipts[i] == null)
                    return;
                if (PendingReceipts[i].ProductID == null)
                    return;
                
                if ((PendingReceipts[i] as ReceiptInfo).ProductID == receipt.ProductID)
                {
                    ignore = true;
                    break;
                }
            }
            
            if (!ignore) PendingReceipts.Add(receipt);
			
			iapProductData productData =  getClientProductData(receipt.ProductID);
			if(productData != null)
			{	
				try
				{
					ReceiptValidationRequestEvent requestEvt = new ReceiptValidationRequestEvent(receipt.ProductID, receipt.Receipt,
					                                                                             receipt.TransactionID,
					                                                                             productData, 
					                                                                             (receipt.ValidationAttempts == 1) ? false : true,
					                                                                             receipt.WasRestoredPurchase);	
					StartCoroutine( gvsValidateReceipt(requestEvt) );
				}
				catch(Exception e)
				{
					Debug.LogException(e);
					
					gtStaticComponent<StarDialogManager>.Instance.SetupDialog("EXCEPTION CAUGHT!",
				                                                              "IAP Validator caught an exception: " + e.Message + "\n " +  "Check the console log for a stack trace. Ignoring " +  "this exception means all future behavior is undefined, so please" +  " relaunch the game after saving the log.",
					                                                          "Okay", null, null, null, -1, -1.0f);
					gtStaticComponent<StarDialogManager>.Instance.Show();
				}
			}
			
		}
	} // END validate_iap_receipt
	
	#endregion
	
	#region Event Handler Setup

	// Sets up the iap and any of its events
	void AddEventHandlers()
	{
		//called when client side validation of items sold in the store has completed
		iap.onProductsValidated += HandleProductsValidated;
		iap.onProductsValidationFailed += HandleProductsValidationFailed;
		
		// Called when there is any kind of transaction completed/cancelled/failed, its important to get a message through in these cases
		AIAPManager.Instance.onTransactionStarted += HandleTransactionStarted;
		AIAPManager.Instance.onTransactionCompleted += HandleTransactionCompleted;	
		AIAPManager.Instance.onTransactionFailed += HandleFailedTransaction;
		AIAPManager.Instance.onTransactionCancelled += HandleCancelledTransaction;		

		// Occurs when the user had purchased something already (like non-consumable in-app storefront content) and the store calls back to the game to say that they have already paid
		AIAPManager.Instance.onTransactionRestored += HandleRestoredTransaction;	
		AIAPManager.Instance.onFinishedRestoring += HandleFinishedRestoring;

	}//END AddEventHandlers
	
	// Removes IAP event handlers and anything else that is no longer needed
	void RemoveEventHandlers()
	{
		// Remove event handlers
		iap.onProductsValidated -= HandleProductsValidated;
		iap.onProductsValidationFailed -= HandleProductsValidationFailed;
		
		AIAPManager.Instance.onTransactionStarted -= HandleTransactionStarted;
		AIAPManager.Instance.onTransactionCompleted -= HandleTransactionCompleted;
		AIAPManager.Instance.onTransactionFailed -= HandleFailedTransaction;
		AIAPManager.Instance.onTransactionCancelled -= HandleCancelledTransaction;
		
		AIAPManager.Instance.onTransactionRestored -= HandleRestoredTransaction;
		AIAPManager.Instance.onFinishedRestoring -= HandleFinishedRestoring;

	}//END RemoveEventHandlers
	#endregion
	
	#region IAP Event Handling of In-App Transaction Events

	void HandleProductsValidated( bool productsListChanged )
	{
		foreach(IIAPProduct iap_product in iap.GetValidatedProducts())
		{
			Product product = iap_product as Product;
			//store the products in a dictionary for future use
			if (!valid_products.ContainsKey(product.productIdentifier))
			{
				valid_products.Add(product.productIdentifier, product);
			}

		}
		
		if(!initialized)
		{
			iap.StartProcessing();
			initialized = true;
			isInitializing = false;
			
			StartCoroutine( ValidatePendingReceipts() );
		}
		

		if(Application.loadedLevelName == "iap_store")
		{
			GameObject go_tabController = GameObject.Find("TypePanel");
			if(go_tabController != null)
			{
				StarIAPTabController tabController = go_tabController.GetComponent<StarIAPTabController>();
				if(tabController != null)
				{
					tabController.LoadContextTab();
				}
			}
		}
		

	}//END HandleProductsValidated	

	void HandleProductsValidationFailed( string errorMsg, int errorCode )
	{

	}//END HandleProductsValidationFailed

	void HandleTransactionStarted( string productID )
	{
		StarInterstitialAds.SuppressGameLaunchPlacement(true);		
	}
	
	void HandleRestoredTransaction(string productID, int qty, string transactionID, string receipt)
	{
		productWasRestored = true; // set this true so that the final "restore finished" popup lets us all know whether or not we've found anything to restore
		VerifyAndGiveProduct (productID, qty, transactionID, receipt, true);
	}
	
	void HandleFinishedRestoring()
	{
		IAPTransactionProcessing = false;
		SupressIAPSuccessPopup = false;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
		if(productWasRestored)
		{
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.RestoreSuccessfulHeader),
                                                                           gtVariableTable.GetString(LocKeys.RestoreSuccessfulBody),
				gtVariableTable.GetString("general_okay"), null, null, null, -1, -1.0f);
		} else {
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.NothingToRestoreHeader),
                                                                           gtVariableTable.GetString(LocKeys.NothingToRestoreBody),
				gtVariableTable.GetString("general_okay"), null, null, null, -1, -1.0f);
		}
		
		gtStaticComponent<StarDialogManager>.Instance.Show();
	}//END HandleFinishedRestoring
	
	void HandleFinishedRestoringWithError(string errorMsg, int errorId )
	{
		IAPTransactionProcessing = false;
		SupressIAPSuccessPopup = false;
		gtStaticComponent<StarDialogManager>.Instance.Hide(); // coming straight from a store allows no popups to be open
		gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.Failed),
			gtVariableTable.GetString(LocKeys.Failed), 
			gtVariableTable.GetString("general_okay"), null, null, null, -1, -1.0f);
		gtStaticComponent<StarDialogManager>.Instance.Show();
	}

	void HandleTransactionCompleted(string productID, int qty, string transactionID, string receipt)
	{
		if(PendingReceiptContainsSameItem(productID))
		{
			CallOnIAPProcessed(false);			
			return;
		}
		VerifyAndGiveProduct(productID, qty, transactionID, receipt, false);
	}//END HandleTransactionCompleted

	void HandleDeferredTransaction( string productID ) 
	{
		
	}//END HandleDeferredTransaction
	
	
	void HandleCancelledTransaction( string productID )
	{
		IAPTransactionProcessing = false;
		CallOnIAPProcessed(false);
		ReceiptInfo receipt = GetPendingReceiptFromProductID(productID);
		if(receipt != null)
		{
			FinalizeTransaction(receipt);
		}
		
		StarInterstitialAds.SuppressGameLaunchPlacement(false);
		gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.Failed),
				gtVariableTable.GetString(LocKeys.Cancelled), -1, -1.0f, null);
		
		iapProductData productData =  getClientProductData(productID);
		if(productData == null) { return; }
		
		StarInterstitialAds.SendPlacement_iapCancelled();
		StarAnalyticsEvents.IAPCancelClickedEvent(string.Empty, productID, 
			Instance.clientProducts[productID].reward.costName, productData.cost.costValue, 
			Instance.clientProducts[productID].reward.costValue);
	}//END HandleCancelledTransaction
	
	void HandleFailedTransaction( string productID, string message, int errorCode )
	{
		// Remove any pending transactions for this product
		ReceiptInfo receipt = GetPendingReceiptFromProductID(productID);
		if(receipt != null)
		{
			FinalizeTransaction(receipt);
		}
		
		iapProductData productData =  getClientProductData(productID);
		Product iapProduct = null;
		if(productData != null)
		{
			iapProduct = getServerValidatedProductData(productID);			
		}
		
		if( IAPTransactionProcessing )
		{
			string productTitle = iapProduct != null ? iapProduct.title : productID;
			string errStr = string.Format(gtVariableTable.GetString(LocKeys.FailedTransaction), productTitle);
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.Failed), errStr,
				gtVariableTable.GetString("general_okay"), null, null, null, -1, -1.0f);
		}
		
		IAPTransactionProcessing = false;
		CallOnIAPProcessed(false);
		
		StarInterstitialAds.SuppressGameLaunchPlacement(false);		
		
		if(productData == null) { return; }
		
		StarAnalyticsEvents.IAPFailEvent("store", productID,Instance.clientProducts[productID].reward.costName, errorCode.ToString(), productData.cost.costValue, Instance.clientProducts[productID].reward.costValue);
	}//END HandleFailedTransaction

	#endregion

	#endregion

		#region Misc Helper Methods
	
	#region IAP Transaction Helper Functions

	// Returns true if there's already a transaction in process with the same item ID included
	bool PendingReceiptContainsSameItem( string productID )
	{
		foreach( ReceiptInfo currentReceipt in PendingReceipts )
		{
			if(currentReceipt == null) { continue; }
			
			if(currentReceipt.ProductID == productID)
			{
				return true;
			}
		}//END foreach receipt
		
		return false;
	}//END pendingReceiptContainsSameItem
	
	// Removes the specified pending receipt from the list by looking for the transaction ID in every pending receipt in the list
	private void RemovePendingReceiptInfo( ReceiptInfo receipt )
	{
		if(receipt == null) { return; }

		for(int i = 0; i < PendingReceipts.Count; i++)
		{
			if( PendingReceipts[i] == null ) { continue; }
			
			if(PendingReceipts[i].TransactionID == receipt.TransactionID)
			{
				PendingReceipts.RemoveAt(i);
				return;
			}
		}
	}//END removePendingReceiptInfo
	
	
	// Sets onIAPProcessed to null, then calls the stored method onIAPProcessed if it's not null.
	private void CallOnIAPProcessed( bool result )
	{
		if( onIAPProcessed != null )
		{
			System.Action<bool> currentVal = onIAPProcessed;
			onIAPProcessed = null; // make sure the result is never evaluated twice for the same purchase
			currentVal(result);
		}
	}//END callOnIAPProcessed
	#endregion

	private bool ConnectedToGameServer()
	{
		
		return true;
	}//END ConnectedToGameServer
	
		// grabs the store-validated data that corresponds to the product ID passed in
	private Product getServerValidatedProductData( string productID )
	{
		Zenmetor.IAP.Product product = null;
		valid_products.TryGetValue(productID, out product);
		return product;
	}//END getServerValidatedProductData
	
				// returns most iapData used for constructing actual products
	private iapProductData getClientProductData( string productID )
	{
		iapProductData dataProduct = null;
		if(client_products == null) { return null; }
		client_products.TryGetValue(productID, out dataProduct);
		return dataProduct;
	}//END getClientProductData
	
	#endregion
}//END StarIAPValidator class
