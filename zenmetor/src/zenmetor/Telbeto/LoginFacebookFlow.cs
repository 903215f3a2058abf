/*
 * Logs in, registers or associates a Facebook account: it logs in through the FacebookWrapper
 * given to InitTelbeto, unless that is logged in already, and sends its access token.
 */
using System;
using UnityEngine;

namespace zenmetor.Telbeto
{
    public class LoginFacebookFlow : LoginFlow
    {
        public delegate void OnFacebookLoginCompleteDelegate(bool success);

        public void LoginFacebookPlayer(OnFacebookLoginCompleteDelegate onComplete)
        {
            Telbeto telbeto = Telbeto.Instance;
            WithToken(onComplete, token => new AuthenticateFacebookPlayerMessage(LoginId(), token, null, null, telbeto.gameId, telbeto.platform, telbeto.store)
                .Send(m => onComplete(Keep(Finish(m.response, m.response.zenmetorId, m.response.session, m.response.playerInfo, LoginType.FACEBOOK, "Facebook")))));
        }

        public void RegisterFacebookPlayer(OnFacebookLoginCompleteDelegate onComplete)
        {
            WithToken(onComplete, token => new RegisterFacebookPlayerMessage(LoginId(), token, null, null, Telbeto.Instance.gameId)
                .Send(m => onComplete(Keep(Finish(m.response, m.response.zenmetorId, m.response.session, m.response.playerInfo, LoginType.FACEBOOK, "Facebook")))));
        }

        public void AssociateFacebookToAdditionalPlayer(OnFacebookLoginCompleteDelegate onComplete)
        {
            Telbeto telbeto = Telbeto.Instance;
            WithToken(onComplete, token => new AssociateFacebookToAdditionalPlayerMessage(LoginId(), token, null, null, telbeto.gameId, telbeto.platform, telbeto.store)
                .Send(m => onComplete(Keep(Finish(m.response, m.response.zenmetorId, m.response.session, m.response.playerInfo, LoginType.FACEBOOK, "Facebook")))));
        }

        public string GetFacebookName()
        {
            FacebookWrapper wrapper = Telbeto.Instance.facebookWrapper;
            return !string.IsNullOrEmpty(Telbeto.Instance.facebookName) || wrapper == null ? Telbeto.Instance.facebookName : wrapper.name;
        }

        public bool FacebookLogout()
        {
            FacebookWrapper wrapper = Telbeto.Instance.facebookWrapper;
            Telbeto.Instance.facebookId = null;
            Telbeto.Instance.facebookName = null;
            PlayerPrefs.DeleteKey("FacebookId");
            PlayerPrefs.DeleteKey("FacebookName");
            PlayerPrefs.Save();
            if (wrapper == null)
            {
                return false;
            }
            wrapper.Logout();
            return true;
        }

        private static void WithToken(OnFacebookLoginCompleteDelegate onComplete, Action<string> send)
        {
            FacebookWrapper wrapper = Telbeto.Instance.facebookWrapper;
            if (wrapper == null)
            {
                onComplete(Fail(ErrorType.FACEBOOK_CREDENTIAL_VALIDATION_ERROR, "No Facebook wrapper was given to InitTelbeto"));
            }
            else if (wrapper.status == FacebookStatus.COMPLETE && !string.IsNullOrEmpty(wrapper.auth))
            {
                send(wrapper.auth);
            }
            else
            {
                wrapper.Login(loggedIn =>
                {
                    if (loggedIn && !string.IsNullOrEmpty(wrapper.auth))
                    {
                        send(wrapper.auth);
                    }
                    else
                    {
                        onComplete(Fail(ErrorType.FACEBOOK_CREDENTIAL_VALIDATION_ERROR, "Facebook login failed"));
                    }
                });
            }
        }

        private static bool Keep(bool success)
        {
            FacebookWrapper wrapper = Telbeto.Instance.facebookWrapper;
            if (success)
            {
                Telbeto.Instance.facebookId = wrapper.id;
                Telbeto.Instance.facebookName = wrapper.name;
                PlayerPrefs.SetString("FacebookId", wrapper.id ?? string.Empty);
                PlayerPrefs.SetString("FacebookName", wrapper.name ?? string.Empty);
                PlayerPrefs.Save();
            }
            return success;
        }
    }
}
