/*
 * Buys items through RestPurchase, optionally after a yes/no confirmation dialog. The result
 * reaches the caller's Purchase callback as true or false together with the caller's object. The
 * item list, callback and object travel through the dialog boxed in a purchaseObject. Each send
 * runs inside a Server_Purchase transaction that is ended on success or failed on failure.
 */
using System.Collections.Generic;
using AppProtos;
using UnityEngine;
using pellaNo.Objects;

public class StarPurchaseProcess
{
    /// <summary>
    /// A value type holding the purchase arguments. It is boxed as the dialog's data and unboxed by
    /// the button handlers.
    /// </summary>
    struct purchaseObject
    {
        public List<string> _itemIds;
        public RestPurchase.Purchase _purchaseCallback;
        public object _callbackObject;

        public purchaseObject(List<string> itemIds, RestPurchase.Purchase purchaseCallback, object callbackObject)
        {
            _itemIds = itemIds;
            _purchaseCallback = purchaseCallback;
            _callbackObject = callbackObject;
        }
    }

    public static void ServerPurchase(List<string> itemIds, RestPurchase.Purchase purchaseCallback, object callbackObject, bool purchaseConfirmation = false)
    {
        if(purchaseConfirmation)
        {
            StarDialogManager.Instance.SetupDialogDoubleButton("PURCHASE_CONFIRMATION_TITLE", "PURCHASE_CONFIRMATION_BODY",
                "NO", "YES", DeclinePurchase, AcceptPurchase, 
                new purchaseObject(itemIds, purchaseCallback, callbackObject), null);
            
            StarDialogManager.Instance.Show();
        }
        else
        {
            SendServerPurchase(itemIds, purchaseCallback, callbackObject);
        }
    }

    /// <summary>
    /// Declining never contacts the server and reports false straight away.
    /// </summary>
    static void DeclinePurchase(object data)
    {
        purchaseObject purchaseData = (purchaseObject)data;
        purchaseData._purchaseCallback(false, purchaseData._callbackObject);

        StarDialogManager.Instance.Hide();
    }

    /// <summary>
    /// The dialog stays open while the request runs; SuccessPurchase or FailPurchase hides it.
    /// </summary>
    static void AcceptPurchase(object data)
    {
        purchaseObject purchaseData = (purchaseObject)data;
        SendServerPurchase(purchaseData._itemIds, purchaseData._purchaseCallback, purchaseData._callbackObject);
    }

    static void SendServerPurchase(List<string> itemIds, RestPurchase.Purchase purchaseCallback, object callbackObject)
    {
        ZenmetorCrittercism.BeginTransaction("Server_Purchase");

        RestPurchase.Success onSuccess = SuccessPurchase;
        RestPurchase.Failure onFailure = FailPurchase;
        // The callback and object go into the request so that SuccessPurchase and FailPurchase
        // receive them back.
        RestPurchase restPurchase = new RestPurchase(itemIds, purchaseCallback, callbackObject, onSuccess, onFailure);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restPurchase));
    }
    
    static void SuccessPurchase(RestPurchase reqPurchase, RestPurchase.Purchase purchaseCallback, object callbackObject)
    {
        ZenmetorCrittercism.EndTransaction("Server_Purchase");
        purchaseCallback(true, callbackObject);
        StarDialogManager.Instance.Hide();
    }

    static void FailPurchase(Error errors, RestPurchase.Purchase purchaseCallback, object callbackObject)
    {
        ZenmetorCrittercism.FailTransaction("Server_Purchase");
        purchaseCallback(false, callbackObject);
        StarDialogManager.Instance.Hide();
    }
}
