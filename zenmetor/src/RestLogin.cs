/*
 * Logs a user in through /api/login, sending device and account identifiers, Facebook and QQ
 * credentials, a locale and a whole-hour time zone offset. Send adds a hash header computed over
 * the serialized body. NetworkDone validates the reply's payload security and treats the
 * upgrade-available, operation-in-progress and multiple-accounts-to-merge codes as success, so a
 * success handler may still see PayloadReply.error set. Other errors reach the failure delegate
 * together with the WWW error text.
 */
using System;
using System.Diagnostics;
using System.IO;
using AppProtos;
using pellaNo.Utilities;
using ProtoBuf;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class RestLogin : NetworkRestCall
{
    public delegate void Failure(Error error, string errorText);

    public delegate void Success(RestLogin restLogin);

    private Failure _failure;

    private AppProtos.LoginRequest _payloadSent;

    private AppProtos.LoginResponse _payloadReply;

    private Success _success;

    public RestLogin(string userID, string thirdPartyID, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new AppProtos.LoginRequest();
        NetworkUserProxy networkProxy = NetworkUserProxy.Instance;
        _payloadSent.unityId = AJavaTools.DeviceInfo.GetAndroidID();
        _payloadSent.id = userID;
        _payloadSent.facebookId = networkProxy.FacebookLoginId;
        _payloadSent.facebookAuthToken = networkProxy.FacebookToken;
        _payloadSent.qqOpenid = StarQQLogin.openID;
        _payloadSent.qqOpenKey = StarQQLogin.authToken;
        var lang = gtDevice.GetLanguageCode();
        var countryCode = gtDevice.GetDeviceCountryCode();

        // Strips the country suffix from the language code: with lang en_US and country US, lang
        // becomes en, and the locale is rebuilt as en_US. Any code containing zh collapses to zh,
        // so zh_TW with country TW gives zh_TW.
        if (lang.Contains("_" + countryCode))
           lang = lang.Replace("_" + countryCode, string.Empty);
        if(lang.Contains("zh"))
           lang = "zh";



        // Falls back to en_US when either part is empty.
        if (string.IsNullOrEmpty(lang) || string.IsNullOrEmpty(countryCode))
        {
           _payloadSent.locale = "en_US";
        }
        else
        {
            _payloadSent.locale = string.Format("{0}_{1}", lang, countryCode);
        }

        System.TimeZone localZone = System.TimeZone.CurrentTimeZone;
        DateTime currentDate = DateTime.Now;
        System.TimeSpan currentOffset = localZone.GetUtcOffset(currentDate);
        // Math.Round rounds midpoints to the even number, so an offset of +5.5 hours is sent as 6
        // and +4.5 as 4.
        _payloadSent.timezoneOffset = (int) Math.Round(currentOffset.TotalHours, 0);
        // The device type and the merge flag are fixed for every login.
        _payloadSent.deviceType = AppProtos.DeviceType.android;
        _payloadSent.mergeDeviceAccount = false;

        _success = successDelegate;
        _failure = failureDelegate;
    }

    public AppProtos.LoginResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {
        MemoryStream memoryStream = new MemoryStream();
        NetworkManager.Instance.MySerializer.Serialize(memoryStream, _payloadSent);
        // ComputeHash takes the stream by ref, so the body is read from memoryStream only after it
        // returns.
        string hashedParameters = NetworkManager.Instance.ComputeHash(ref memoryStream);
        // Cleared so that a repeated Send can Add the keys again without Dictionary.Add throwing
        // on duplicates.
        _httpHeader.Clear();
        _httpHeader.Add("hash", hashedParameters);
        _httpHeader.Add("Accept", "application/x-protobuf");

        string url = NetworkManager.Instance.Hostname + "/api/login";

        _wwwRequest = new WWW(url, memoryStream.ToArray(), _httpHeader);

        gtLogger.LogWarning("FYI", "WebService Login attempted on {0}", url);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2.0f);
                return;
            }

            Error errorProxy = null;
            // Only error text containing 400 has its body parsed as an Error; parse failures are
            // swallowed, and the delegate gets null along with the raw text.
            if (_wwwRequest.error.Contains("400"))
            {
                try
                {
                    MemoryStream memoryStreamFailure = new MemoryStream(_wwwRequest.bytes);
                    errorProxy = (Error) NetworkManager.Instance.MySerializer.Deserialize(memoryStreamFailure, null, typeof (Error));
                }
                catch (Exception) { }
            }

            if (_failure != null)
            {
                _failure(errorProxy, _wwwRequest.error);
            }
        }
        else
        {
            MemoryStream memoryStreamSucess = new MemoryStream(_wwwRequest.bytes);
            _payloadReply =
                (AppProtos.LoginResponse)
                NetworkManager.Instance.MySerializer.Deserialize(memoryStreamSucess, null, typeof (AppProtos.LoginResponse));
            // If validation throws, neither delegate runs, and the worker's catch block releases
            // the worker.
            NetworkManager.Instance.ValidatePayloadSecurity(PayloadReply.payloadSecurity);

            if (_failure != null && _payloadReply.error != null && _payloadReply.error.message != Error.ErrorMessage.UPGRADE_AVAILABLE_EXCEPTION
                                    && _payloadReply.error.message != Error.ErrorMessage.OPERATION_IN_PROGRESS_EXCEPTION
                                    && _payloadReply.error.message != Error.ErrorMessage.MultipleAccountsToMerge)
            {
                _failure(_payloadReply.error, _wwwRequest.error);
            }
            else
            {
                if (_success != null)
                {
                    _success(this);
                }
            }
        }

        // Release us.
        worker.Release();
    }
}
