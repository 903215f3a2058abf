/*
 * Queues currency awards and sends every pending award in one RestAward call, wrapped in a
 * Server_Award transaction. If the call fails, the sent awards go back into the queue, so the next
 * award resends them.
 */
using System.Collections.Generic;
using AppProtos;
using UnityEngine;
using pellaNo.Objects;

public class StarAwardProcess
{
    static List<Currency> awardCurrencies = new List<Currency>();

    public static void ServerAward(Currency.CurrencyType currencyType, int RewardValue)
    {
        Currency currAward = new Currency();
        currAward.type = currencyType;
        currAward.amount = RewardValue;
        awardCurrencies.Add(currAward);
        SendAwardCall();
    }


    static void SendAwardCall()
    {
        ZenmetorCrittercism.BeginTransaction("Server_Award");

        // Copying and then clearing lets awards made while a request is in flight queue up
        // separately. On failure the lambda restores the copy. For example, a failed award of 10
        // followed by a new award of 5 sends both together.
        List<Currency> sentCurrencies = new List<Currency>(awardCurrencies);
        RestAward.Success onSuccess = SuccessAward;
        RestAward.Failure onFailure = errors => { awardCurrencies.AddRange(sentCurrencies); FailAward(errors); };
        RestAward restAward = new RestAward(sentCurrencies, onSuccess, onFailure);
        awardCurrencies.Clear();
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restAward));
    }

    static void SuccessAward(RestAward reqAward)
    {
        ZenmetorCrittercism.EndTransaction("Server_Award");
    }

    static void FailAward(Error errors)
    {
        ZenmetorCrittercism.FailTransaction("Server_Award");
    }
}
