/*
 * Sends a purchase validation request through RestValidateIAP and reports true or false to the
 * caller's callback, inside a Server_ValidateIAP transaction. validationObject is passed through
 * without being read here.
 */
using AppProtos;
using UnityEngine;
using pellaNo.Objects;

public class StarValidateIAPProcess
{
    public static void ServerValidateIAP(object validationObject, RestValidateIAP.ValidateIAP validateCallback)
    {
        SendValidateIAP(validationObject, validateCallback);
    }

    static void SendValidateIAP(object validationObject, RestValidateIAP.ValidateIAP validateCallback)
    {
        ZenmetorCrittercism.BeginTransaction("Server_ValidateIAP");

        RestValidateIAP.Success onSuccess = SuccessValidate;
        RestValidateIAP.Failure onFailure = FailValidate;
        RestValidateIAP restValidate = new RestValidateIAP(validationObject, validateCallback, onSuccess, onFailure);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restValidate));
    }

    /// <summary>
    /// Reports true only; reqPurchase is not inspected.
    /// </summary>
    static void SuccessValidate(RestValidateIAP reqPurchase, RestValidateIAP.ValidateIAP validateCallback)
    {
        ZenmetorCrittercism.EndTransaction("Server_ValidateIAP");
        validateCallback(true);
    }

    static void FailValidate(Error errors, RestValidateIAP.ValidateIAP validateCallback)
    {
        ZenmetorCrittercism.FailTransaction("Server_ValidateIAP");
        validateCallback(false);
    }

}
