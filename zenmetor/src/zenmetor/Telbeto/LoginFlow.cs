/*
 * What the Facebook, email and GameCenter login flows share: the login id they send, and how a
 * finished login is kept - in Telbeto.Instance and in the PlayerPrefs keys TelbetoImpl.Login reads
 * on the next start (LastLoginType, Session, PlayerId), or, on failure, as its loginError.
 */
using UnityEngine;

namespace zenmetor.Telbeto
{
    public abstract class LoginFlow
    {
        protected static string LoginId()
        {
            Telbeto telbeto = Telbeto.Instance;
            return string.IsNullOrEmpty(telbeto.loginId) ? PlayerPrefs.GetString("TelbetoLoginId", telbeto.deviceId ?? string.Empty) : telbeto.loginId;
        }

        protected static string PlayerId()
        {
            return Telbeto.Instance.playerInfo.playerId ?? string.Empty;
        }

        protected static bool Finish(AbstractTelbetoResponseMessage response, string zenmetorId, string session, PlayerInfo playerInfo, LoginType loginType, string lastLoginType)
        {
            Telbeto telbeto = Telbeto.Instance;
            if (response.status != TelbetoResponseStatus.SUCCESS)
            {
                return Fail(response.errorType, lastLoginType + " login failed: " + response.description);
            }
            telbeto.zenmetorId = zenmetorId;
            telbeto.session = session;
            if (playerInfo != null)
            {
                telbeto.playerInfo.playerId = playerInfo.playerId;
                telbeto.playerInfo.nickName = playerInfo.nickName;
            }
            telbeto.loginType = loginType;
            telbeto.lastLoginType = lastLoginType;
            PlayerPrefs.SetString("LastLoginType", lastLoginType);
            PlayerPrefs.SetString("Session", session ?? string.Empty);
            PlayerPrefs.SetString("PlayerId", telbeto.playerInfo.playerId ?? string.Empty);
            PlayerPrefs.Save();
            TelbetoClient.Instance.LogMessage("[LoginFlow] Logged in with " + lastLoginType, LogLevel.LOG_LEVEL_INFO);
            return true;
        }

        protected static bool Fail(ErrorType error, string description)
        {
            Telbeto.Instance.loginError = error;
            Telbeto.Instance.loginErrorDescription = description;
            TelbetoClient.Instance.LogMessage("[LoginFlow] " + error + ": " + description, LogLevel.LOG_LEVEL_WARN);
            return false;
        }
    }
}
