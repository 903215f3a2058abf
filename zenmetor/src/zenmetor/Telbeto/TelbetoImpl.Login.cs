/*
 * Implements login, logout and the related account calls by restoring the last login method saved
 * in Unity PlayerPrefs and continuing through a chain of asynchronous callbacks. Login reads
 * LastLoginType, Session, PlayerId and per-method details, then picks one of several paths:
 * connect and authenticate the device or session, log in with Facebook, log in with decrypted
 * stored email credentials, or log in with a GameCenter id. The completion callbacks end in
 * InvokeOnLoginDelegateSuccess or InvokeOnLoginDelegateFail, which call the delegate that Login
 * stored in callersOnLogin. While TelbetoClient.Instance.redBlackLoginComplete is false, a success
 * instead calls Reset and then runs Login again. Logout clears the shared identity fields and
 * PlayerPrefs keys, and Facebook login and registration both disconnect first and continue in
 * disconnect callbacks.
 */
using System.Collections.Generic;
using System.Text;
using zenmetor.Telbeto.Internal;
using UnityEngine;

using Debug = UnityEngine.Debug;

namespace zenmetor.Telbeto
{
    public sealed partial class TelbetoImpl : Telbeto
    {
        /// <summary>
        /// Login to Telbeto
        /// </summary>
        /// <returns><see cref="LoginState"/></returns>
        public override LoginState Login(Telbeto.OnLoginDelegate onLogin)
        {
            // The flag only changes which warning is logged here. It also chooses the identifier
            // source in getDeviceIdentifier, so switching it can change the device id for players
            // who have no TelbetoLoginId saved.
            if (!this.newLoginMethod)
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] TO BE DEPRECATED - If this is a new game using Telbeto (no previous SDK version used in production), please use the new LogInToTelbeto() method instead!", LogLevel.LOG_LEVEL_WARN);
            }
            else
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] If this game is already in production and was upgraded from a previous SDK version, please use the old Login() method instead!", LogLevel.LOG_LEVEL_WARN);
            }

            // Any exception thrown below is logged, loginError is set to EXCEPTION and ERROR is
            // returned synchronously; the stored delegate is not called from this handler.
            try
            {
                // Starting at ERROR lets an unrecognised LastLoginType with no saved session fall
                // through to the final return as ERROR.
                LoginState loginState = LoginState.ERROR;

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Beginning Login, first make sure we're not already logged in", LogLevel.LOG_LEVEL_DEBUG);

                // Any loginType other than NONE returns ALREADY_LOGGED_IN at once, before the
                // error fields are cleared or the delegate is replaced, so an earlier callback and
                // error survive this call.
                if (this.loginType != LoginType.NONE)
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] User was already logged in with loginType: " + this.loginType, LogLevel.LOG_LEVEL_DEBUG);
                    loginState = LoginState.ALREADY_LOGGED_IN;
                    return loginState;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connecting to Edge...", LogLevel.LOG_LEVEL_DEBUG);

                // Clearing the error first matters because the later callbacks set SEND_ERROR only
                // while the value is still NO_ERROR, which keeps a more specific error recorded
                // during the flow.
                Telbeto.Instance.loginError = ErrorType.NO_ERROR;
                Telbeto.Instance.loginErrorDescription = string.Empty;

                // The flow object is created once and reused by later logins; its disconnect
                // handler is attached only when it is created here.
                if (this.authenticatePlayerFlow == null)
                {
                    this.authenticatePlayerFlow = new AuthenticatePlayerFlow();
                    this.authenticatePlayerFlow.onDisconnectedWithDescription = OnDisconnectedUninitiatedWithDescription;
                }

                // The asynchronous callbacks in this file report to the caller through this stored
                // delegate, so it must be set before any flow is started.
                this.callersOnLogin = onLogin;

                // Each PlayerPrefs read falls back to an empty string, so on a first run
                // LastLoginType, Session and PlayerId are all empty, and the connect path below is
                // chosen.
                string lastLoginType = PlayerPrefs.GetString("LastLoginType", string.Empty);
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Last login type: " + lastLoginType, LogLevel.LOG_LEVEL_DEBUG);
                Telbeto.Instance.lastLoginType = lastLoginType;

                string sessionId = PlayerPrefs.GetString("Session", string.Empty);
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] SessionId present: " + !string.IsNullOrEmpty(sessionId), LogLevel.LOG_LEVEL_DEBUG);
                Telbeto.Instance.session = sessionId;

                string playerId = PlayerPrefs.GetString("PlayerId", string.Empty);
                if (!string.IsNullOrEmpty(playerId))
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] PlayerId from previous login: " + playerId, LogLevel.LOG_LEVEL_DEBUG);
                }
                // Assigned even when empty, which also clears a playerId left over from an earlier
                // login.
                Telbeto.Instance.playerInfo.playerId = playerId;

                // Facebook and email details are copied only when the saved type matches; for
                // other types those instance fields keep whatever they held before.
                if (Telbeto.Instance.lastLoginType == "Facebook")
                {
                    string facebookId = PlayerPrefs.GetString("FacebookId", string.Empty);
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] FacebookId: " + facebookId, LogLevel.LOG_LEVEL_DEBUG);
                    Telbeto.Instance.facebookId = facebookId;
                    string facebookName = PlayerPrefs.GetString("FacebookName", string.Empty);
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] facebookName: " + facebookName, LogLevel.LOG_LEVEL_DEBUG);
                    Telbeto.Instance.facebookName = facebookName;
                }

                if (Telbeto.Instance.lastLoginType == "Email")
                {
                    string emailAddress = PlayerPrefs.GetString("EmailAddress", string.Empty);
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] emailAddress: " + emailAddress, LogLevel.LOG_LEVEL_DEBUG);
                    Telbeto.Instance.emailAddress = emailAddress;
                }

                // A saved session wins over any stored method credentials. For example,
                // LastLoginType "Email" with a non-empty Session goes to Connect and never
                // decrypts EmailHash. An empty LastLoginType also lands here.
                if (string.IsNullOrEmpty(lastLoginType) || !string.IsNullOrEmpty(this.session))
                {
                    // Returns LOGIN_IN_PROGRESS right after starting the connection; the outcome
                    // arrives later through OnConnectedForLogin.
                    this.Connect(this.OnConnectedForLogin);
                    loginState = LoginState.LOGIN_IN_PROGRESS;
                    return loginState;
                }

                // The state returned by LoginFacebookPlayer (LOGIN_IN_PROGRESS, ALREADY_LOGGED_IN
                // or ERROR) is passed back unchanged, and only the in-progress case leads to
                // OnFacebookLoginCompleteForLogin.
                if (lastLoginType == "Facebook")
                {
                    loginState = this.LoginFacebookPlayer(this.OnFacebookLoginCompleteForLogin);
                    return loginState;
                }

                if (lastLoginType == "Email")
                {
                    string encryptedLoginEmailPasswordString = PlayerPrefs.GetString("EmailHash", string.Empty);
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] encryptedLoginEmailPasswordString present: " + !string.IsNullOrEmpty(encryptedLoginEmailPasswordString), LogLevel.LOG_LEVEL_DEBUG);
                    // If no credentials are stored, the email path is dropped. LastLoginType and
                    // Session are removed from PlayerPrefs and from memory so that the next run
                    // does not try email again, and login falls back to connect plus device
                    // authentication.
                    if (string.IsNullOrEmpty(encryptedLoginEmailPasswordString))
                    {
                        TelbetoClient.Instance.LogMessage("[TelbetoImpl] LastLoginType set to email, but no credentials were set in PlayerPrefs", LogLevel.LOG_LEVEL_WARN);
                        if (PlayerPrefs.HasKey("LastLoginType"))
                        {
                            PlayerPrefs.DeleteKey("LastLoginType");
                        }
                        if (PlayerPrefs.HasKey("Session"))
                        {
                            PlayerPrefs.DeleteKey("Session");
                        }
                        PlayerPrefs.Save();
                        lastLoginType = string.Empty;
                        this.session = string.Empty;
                        this.Connect(this.OnConnectedForLogin);
                        loginState = LoginState.LOGIN_IN_PROGRESS;
                        return loginState;
                    }
                    else
                    {
                        // EmailHash holds an AES-encrypted "email:password" string. It is
                        // decrypted with the constant key and decoded as UTF-8.
                        byte[] decryptedBytes = Encryption.DecryptAES(encryptedLoginEmailPasswordString, Constants.AesKey, true);
                        string decryptedLoginEmailPasswordString = Encoding.UTF8.GetString(decryptedBytes);

                        if (!string.IsNullOrEmpty(decryptedLoginEmailPasswordString))
                        {
                            string[] decryptedSeparated = decryptedLoginEmailPasswordString.Split(new char[] { ':' }, 2);
                            loginState = this.LoginEmailPlayer(decryptedSeparated[0], decryptedSeparated[1], this.OnEmailLoginCompleteForLogin);
                            return loginState;
                        }
                        else
                        {
                            // An empty decrypted string returns ERROR with INVALID_EMAIL and
                            // leaves PlayerPrefs untouched, so the next Login reads the same
                            // stored value again.
                            this.loginError = ErrorType.INVALID_EMAIL;
                            this.loginErrorDescription = "The email/password in PlayerPrefs is invalid, please have the user login again!";
                            return LoginState.ERROR;
                        }
                    }
                }

                // The saved GameCenter id is passed to LoginGameCenterPlayer, and its returned
                // state goes back to the caller unchanged.
                if (lastLoginType == "GameCenter")
                {
                    string playerGameCenterId = PlayerPrefs.GetString("GameCenterId", string.Empty);

                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] gameCenterId: " + gameCenterId, LogLevel.LOG_LEVEL_DEBUG);
                    loginState = this.LoginGameCenterPlayer(playerGameCenterId, this.OnGameCenterLoginCompleteForLogin);
                    return loginState;
                }

                // Reached only when LastLoginType is non-empty, there is no session, and the type
                // is none of Facebook, Email or GameCenter. It returns ERROR without calling the
                // delegate, and loginError stays NO_ERROR.
                return loginState;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        /// <summary>
        /// Completion handler for the Connect call made by Login. The client's OnConnected hook is
        /// cleared first so that a later connection event does not re-enter this login handler.
        /// </summary>
        private void OnConnectedForLogin(bool success)
        {
            TelbetoClient.Instance.OnConnected = null;

            // On a failed connect, SEND_ERROR and its description are filled in only when nothing
            // more specific was recorded, and the caller is told of the failure.
            if (!success)
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Failed to connect to Edge", LogLevel.LOG_LEVEL_DEBUG);
                if (Telbeto.Instance.loginError == ErrorType.NO_ERROR)
                {
                    Telbeto.Instance.loginError = ErrorType.SEND_ERROR;
                    Telbeto.Instance.loginErrorDescription = "Could not connect to Telbeto";
                }
                this.InvokeOnLoginDelegateFail();
            }
            else
            {
                // Only the log text differs between these branches. Device authentication runs in
                // both cases, and AuthenticateDevice logs the session-versus-device distinction
                // again.
                if (!string.IsNullOrEmpty(Telbeto.Instance.session))
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connected (for Login), SessionId exists, so we'll AuthenticateSession", LogLevel.LOG_LEVEL_DEBUG);
                }
                else
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connected (for Login), LastLoginType not set, so we'll just AuthenticateDevice", LogLevel.LOG_LEVEL_DEBUG);
                }

                this.AuthenticateDeviceForLogin();
            }
        }

        /// <summary>
        /// Only AUTHENTICATING means OnDeviceAuthenticatedForLogin will be called later. Any other
        /// state, including ALREADY_AUTHENTICATED, is reported as a failure immediately.
        /// </summary>
        private void AuthenticateDeviceForLogin()
        {
            AuthenticationState authenticationState = this.AuthenticateDevice(this.OnDeviceAuthenticatedForLogin);
            if (authenticationState == AuthenticationState.AUTHENTICATING)
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] AuthenticatePlayer in-progress", LogLevel.LOG_LEVEL_DEBUG);
            }
            else
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Authentication error before sending request: " + authenticationState, LogLevel.LOG_LEVEL_DEBUG);
                if (Telbeto.Instance.loginError == ErrorType.NO_ERROR)
                {
                    Telbeto.Instance.loginError = ErrorType.SEND_ERROR;
                    Telbeto.Instance.loginErrorDescription = "AuthenticateDevicePlayer returned " + authenticationState;
                }

                this.InvokeOnLoginDelegateFail();
            }
        }

        /// <summary>
        /// On success, InvokeOnLoginDelegateSuccess may still run the Reset pass before the caller
        /// hears about it.
        /// </summary>
        private void OnDeviceAuthenticatedForLogin(bool success)
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] AuthenticatePlayer (for Login) callback hit, with 'success': " + success, LogLevel.LOG_LEVEL_DEBUG);

            if (success)
            {
                this.InvokeOnLoginDelegateSuccess();
            }
            else if (Telbeto.Instance.loginError == ErrorType.INVALID_SESSION)
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Invalid Session hit, trying to login again (with the session now wiped from PlayerPrefs)...", LogLevel.LOG_LEVEL_DEBUG);

                LoginState loginState = Telbeto.Instance.Login(this.callersOnLogin);
                if (loginState != LoginState.LOGIN_IN_PROGRESS)
                {
                    this.InvokeOnLoginDelegateFail();
                }
            }
            else
            {
                this.InvokeOnLoginDelegateFail();
            }
        }

        /// <summary>
        /// Completion handler for the Facebook path chosen by Login. Success goes to
        /// InvokeOnLoginDelegateSuccess, and a failure is split by error type below.
        /// </summary>
        private void OnFacebookLoginCompleteForLogin(bool success)
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] LoginFacebook (for Login) callback hit, with 'success': " + success, LogLevel.LOG_LEVEL_DEBUG);

            if (success)
            {
                this.InvokeOnLoginDelegateSuccess();
            }
            else
            {
                // These errors come from the connection or service, not from the stored
                // credentials. PlayerPrefs is left as is, so the next Login tries the same saved
                // method again.
                if (this.loginError == ErrorType.SEND_ERROR ||
                    this.loginError == ErrorType.TIMEOUT ||
                    this.loginError == ErrorType.EMPTY_EDGELB_RESPONSE ||
                    this.loginError == ErrorType.SERVER_MAINTENANCE ||
                    this.loginError == ErrorType.OUT_OF_SERVICE ||
                    this.loginError == ErrorType.UPDATE_REQUIRED ||
                    this.loginError == ErrorType.INVALID_REGION ||
                    this.loginError == ErrorType.UNKNOWN_EDGELB_RESPONSE)
                {
                    // Resetting loginType keeps the next Login call from being rejected as
                    // ALREADY_LOGGED_IN.
                    this.loginType = LoginType.NONE;
                    this.InvokeOnLoginDelegateFail();
                }
                else
                {
                    // the issue is not a send error, so most likely an invalid session issue (which would need to be re-registered)
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Deleting LastLoginType from PlayerPrefs", LogLevel.LOG_LEVEL_DEBUG);
                    if (PlayerPrefs.HasKey("LastLoginType"))
                    {
                        PlayerPrefs.DeleteKey("LastLoginType");
                    }
                    if (PlayerPrefs.HasKey("Session"))
                    {
                        PlayerPrefs.DeleteKey("Session");
                    }
                    // The deletions are saved, and the in-memory copies cleared, so that both the
                    // next run and any Login later in this process take the connect and device
                    // path.
                    PlayerPrefs.Save();
                    this.lastLoginType = string.Empty;
                    this.session = string.Empty;

                    // When loginType is already NONE, success is reported straight away. Otherwise
                    // loginType is reset and device authentication runs, and
                    // OnDeviceAuthenticatedForLogin reports the final result.
                    if (this.loginType == LoginType.NONE)
                    {
                        this.InvokeOnLoginDelegateSuccess();
                    }
                    else
                    {
                        this.loginType = LoginType.NONE;
                        this.AuthenticateDeviceForLogin();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the email path with the same rules as the Facebook handler: service errors keep
        /// the saved method and report failure, while any other error wipes LastLoginType and
        /// Session and falls back as described there.
        /// </summary>
        private void OnEmailLoginCompleteForLogin(bool success)
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] LoginEmail (for Login) callback hit, with 'success': " + success, LogLevel.LOG_LEVEL_DEBUG);

            if (success)
            {
                this.InvokeOnLoginDelegateSuccess();
            }
            else
            {
                if (this.loginError == ErrorType.SEND_ERROR ||
                    this.loginError == ErrorType.TIMEOUT ||
                    this.loginError == ErrorType.EMPTY_EDGELB_RESPONSE ||
                    this.loginError == ErrorType.SERVER_MAINTENANCE ||
                    this.loginError == ErrorType.OUT_OF_SERVICE ||
                    this.loginError == ErrorType.UPDATE_REQUIRED ||
                    this.loginError == ErrorType.INVALID_REGION ||
                    this.loginError == ErrorType.UNKNOWN_EDGELB_RESPONSE)
                {
                    this.loginType = LoginType.NONE;
                    this.InvokeOnLoginDelegateFail();
                }
                else
                {
                    // the issue is not a send error, so most likely an invalid session issue (which would need to be re-registered)
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Deleting LastLoginType from PlayerPrefs", LogLevel.LOG_LEVEL_DEBUG);
                    if (PlayerPrefs.HasKey("LastLoginType"))
                    {
                        PlayerPrefs.DeleteKey("LastLoginType");
                    }
                    if (PlayerPrefs.HasKey("Session"))
                    {
                        PlayerPrefs.DeleteKey("Session");
                    }
                    PlayerPrefs.Save();
                    this.lastLoginType = string.Empty;
                    this.session = string.Empty;

                    if (this.loginType == LoginType.NONE)
                    {
                        this.InvokeOnLoginDelegateSuccess();
                    }
                    else
                    {
                        this.loginType = LoginType.NONE;
                        this.AuthenticateDeviceForLogin();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the GameCenter path with the same error split and fallback as the Facebook and
        /// email handlers.
        /// </summary>
        private void OnGameCenterLoginCompleteForLogin(bool success)
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] LoginGameCenter (for Login) callback hit, with 'success': " + success, LogLevel.LOG_LEVEL_DEBUG);

            if (success)
            {
                this.InvokeOnLoginDelegateSuccess();
            }
            else
            {
                if (this.loginError == ErrorType.SEND_ERROR ||
                    this.loginError == ErrorType.TIMEOUT ||
                    this.loginError == ErrorType.EMPTY_EDGELB_RESPONSE ||
                    this.loginError == ErrorType.SERVER_MAINTENANCE ||
                    this.loginError == ErrorType.OUT_OF_SERVICE ||
                    this.loginError == ErrorType.UPDATE_REQUIRED ||
                    this.loginError == ErrorType.INVALID_REGION ||
                    this.loginError == ErrorType.UNKNOWN_EDGELB_RESPONSE)
                {
                    this.loginType = LoginType.NONE;
                    this.InvokeOnLoginDelegateFail();
                }
                else
                {
                    // the issue is not a send error, so most likely an invalid session issue (which would need to be re-registered)
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Deleting LastLoginType from PlayerPrefs", LogLevel.LOG_LEVEL_DEBUG);
                    if (PlayerPrefs.HasKey("LastLoginType"))
                    {
                        PlayerPrefs.DeleteKey("LastLoginType");
                    }
                    if (PlayerPrefs.HasKey("Session"))
                    {
                        PlayerPrefs.DeleteKey("Session");
                    }
                    PlayerPrefs.Save();
                    this.lastLoginType = string.Empty;
                    this.session = string.Empty;

                    if (this.loginType == LoginType.NONE)
                    {
                        this.InvokeOnLoginDelegateSuccess();
                    }
                    else
                    {
                        this.loginType = LoginType.NONE;
                        this.AuthenticateDeviceForLogin();
                    }
                }
            }
        }

        /// <summary>
        /// Completion handler for the Reset started by InvokeOnLoginDelegateSuccess. On success the
        /// whole Login runs again with the stored delegate, and any synchronous result other than
        /// LOGIN_IN_PROGRESS, such as ALREADY_LOGGED_IN if loginType is still set, is reported as
        /// failure.
        /// </summary>
        private void OnResetForRedBlackConnection(bool success)
        {
            if (success)
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset success, now re-connect login flow with red/black", LogLevel.LOG_LEVEL_DEBUG);

                LoginState loginStateResponse = Telbeto.Instance.Login(this.callersOnLogin);
                if (loginStateResponse != LoginState.LOGIN_IN_PROGRESS)
                {
                    this.InvokeOnLoginDelegateFail();
                }
            }
            else
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset failed, set error details and return developer callback...", LogLevel.LOG_LEVEL_DEBUG);

                // A failed reset records SEND_ERROR only when no error was set earlier, then
                // reports failure without retrying.
                if (Telbeto.Instance.loginError == ErrorType.NO_ERROR)
                {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Connection reset failed after login trying to re-connect with red/black";
                }

                this.InvokeOnLoginDelegateFail();
            }
        }

        /// <summary>
        /// The caller is told of success only when redBlackLoginComplete is already true. For
        /// example, on the first success with the flag false, Reset runs,
        /// OnResetForRedBlackConnection calls Login again, and the success from that second pass is
        /// the one delivered, if the flag has been set by then.
        /// </summary>
        private void InvokeOnLoginDelegateSuccess()
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] Invoking developer delegate for OnLogin, notifying of success", LogLevel.LOG_LEVEL_DEBUG);

            if (!TelbetoClient.Instance.redBlackLoginComplete)
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Completed initial loign - Resetting login state and reconnecting to Telbeto for red/black support", LogLevel.LOG_LEVEL_DEBUG);
                this.Reset(this.OnResetForRedBlackConnection);
            }
            else
            {
                this.callersOnLogin(true);
            }
        }

        /// <summary>
        /// Failures go straight to the caller with no retry, which relies on Login having stored
        /// callersOnLogin beforehand.
        /// </summary>
        private void InvokeOnLoginDelegateFail()
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] Invoking developer delegate for OnLogin, notifying of error", LogLevel.LOG_LEVEL_DEBUG);
            this.callersOnLogin(false);
        }

        /// <summary>
        /// Resolves the login id and starts device or session authentication. Exceptions are logged
        /// and returned as ERROR.
        /// </summary>
        private AuthenticationState AuthenticateDevice(AuthenticatePlayerFlow.OnAuthenticated onAuthenticated)
        {
            try
            {
                // Already being authenticated returns early; AuthenticateDeviceForLogin treats
                // this state as a failure.
                if (this.IsAuthenticated())
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] AuthenticateDevice called when already authenticated", LogLevel.LOG_LEVEL_WARN);
                    return AuthenticationState.ALREADY_AUTHENTICATED;
                }

                if (!string.IsNullOrEmpty(Telbeto.Instance.session))
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Authenticating Session (via device flow)...", LogLevel.LOG_LEVEL_INFO);
                }
                else
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Authenticating device...", LogLevel.LOG_LEVEL_INFO);
                }

                // The login id is looked up in order: the cached field, then PlayerPrefs
                // "TelbetoLoginId", then the device identifier, which is saved so later runs reuse
                // it. For example, once an id is saved, toggling newLoginMethod no longer changes
                // the login id.
                if (string.IsNullOrEmpty(this._loginId))
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Checking PlayerPrefs for TelbetoLoginId in AuthenticateDevice()", LogLevel.LOG_LEVEL_DEBUG);
                    this._loginId = PlayerPrefs.GetString("TelbetoLoginId", string.Empty);
                    if (string.IsNullOrEmpty(this._loginId))
                    {
                        this._deviceId = getDeviceIdentifier();
                        if (string.IsNullOrEmpty(this._deviceId))
                        {
                            // With no login id and no device identifier, ERROR is returned before
                            // any request is sent.
                            return AuthenticationState.ERROR;
                        }
                        else
                        {
                            this._loginId = this._deviceId;
                            PlayerPrefs.SetString("TelbetoLoginId", this._loginId);
                            PlayerPrefs.Save();
                            TelbetoClient.Instance.LogMessage("[TelbetoImpl] loginId string saved into PlayerPrefs", LogLevel.LOG_LEVEL_DEBUG);
                        }
                    }
                }
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] loginId: " + this._loginId, LogLevel.LOG_LEVEL_INFO);

                this._password = "password";

                // When the login id came from the cache or PlayerPrefs, _deviceId may still be
                // empty, so it is filled here so that both values are set before the flow call.
                if (string.IsNullOrEmpty(this._deviceId))
                {
                    this._deviceId = getDeviceIdentifier();
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] deviceId: " + this._deviceId, LogLevel.LOG_LEVEL_INFO);
                }

                // The flow's state is returned unchanged; AUTHENTICATING means onAuthenticated
                // will be called later.
                return this.authenticatePlayerFlow.AuthenticateDevice(onAuthenticated);
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
                return AuthenticationState.ERROR;
            }
        }

        /// <summary>
        /// Logout of Telbeto
        /// </summary>
        public override bool Logout(Telbeto.OnLogoutDelegate onLogout)
        {
            // Clears the identity fields shared with Login before choosing a logout path based on
            // the current loginType.
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logout called, need to log out of: " + this.loginType, LogLevel.LOG_LEVEL_INFO);

            TelbetoClient.Instance.LogMessage("[TelbetoImpl] Resetting Instance variables and PlayerPrefs", LogLevel.LOG_LEVEL_DEBUG);

            Telbeto.Instance.zenmetorId = null;
            Telbeto.Instance.loginId = null;
            Telbeto.Instance.playerInfo.nickName = null;
            Telbeto.Instance.playerInfo.playerId = null;

            Telbeto.Instance.session = null;

            Telbeto.Instance.lastLoginType = string.Empty;
            // Clearing this flag means the next successful login goes through the
            // Reset-and-login-again pass again.
            TelbetoClient.Instance.redBlackLoginComplete = false;

            // TelbetoLoginId is deleted only after email, Facebook or GameCenter logins. A
            // device-only logout keeps it, so the next device login reuses the same id.
            if (Telbeto.Instance.loginType == LoginType.EMAIL ||
                Telbeto.Instance.loginType == LoginType.FACEBOOK ||
                Telbeto.Instance.loginType == LoginType.GAMECENTER)
            {
                PlayerPrefs.DeleteKey("TelbetoLoginId");
            }
            if (PlayerPrefs.HasKey("LastLoginType"))
            {
                PlayerPrefs.DeleteKey("LastLoginType");
            }
            if (PlayerPrefs.HasKey("Session"))
            {
                PlayerPrefs.DeleteKey("Session");
            }
            if (PlayerPrefs.HasKey("PlayerId"))
            {
                PlayerPrefs.DeleteKey("PlayerId");
            }
            // PlayerPrefs changes are saved before branching, so they persist whichever logout
            // path follows.
            PlayerPrefs.Save();

            // Each method-specific logout is delegated, and its return value is passed back;
            // loginType is not reset on these paths here.
            if (this.loginType == LoginType.FACEBOOK)
            {
                return this.LogoutFacebook(onLogout);
            }
            if (this.loginType == LoginType.EMAIL)
            {
                return this.LogoutEmail(onLogout);
            }
            if (this.loginType == LoginType.GAMECENTER)
            {
                return this.LogoutGameCenter(onLogout);
            }

            // For a device-only login, loginType is set to NONE, the callback is stored, and a
            // disconnect is requested. onLogout runs later from OnDisconnectedForLogout, while
            // true means only that the disconnect was started.
            if (this.loginType == LoginType.NONE)
            {
                try
                {
                    Telbeto.Instance.loginType = LoginType.NONE;

                    this.callersOnLogout = onLogout;

                    this.DisconnectInternal(this.OnDisconnectedForLogout);
                    return true;
                }
                catch (System.Exception e)
                {
                    TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
                    return false;
                }
            }

            // Reached for any other loginType value, and the callback is called synchronously.
            onLogout();
            return true;
        }

        /// <summary>
        /// Calls the logout delegate stored by Logout once the disconnect completes.
        /// </summary>
        private void OnDisconnectedForLogout()
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] OnDisconnectedForLogout hit, trigger OnLogout callback", LogLevel.LOG_LEVEL_DEBUG);
            this.callersOnLogout();
        }

        /// <summary>
        /// newLoginMethod picks the Android id from CommonAndroidPlugin; otherwise Unity's
        /// SystemInfo.deviceUniqueIdentifier is used. AuthenticateDevice and RegisterFacebook treat
        /// an empty result as failure.
        /// </summary>
        private string getDeviceIdentifier()
        {
            string deviceId;

            if (this.newLoginMethod)
            {
                deviceId = CommonAndroidPlugin.GetAndroidId();
            }
            else
            {
                deviceId = SystemInfo.deviceUniqueIdentifier;
            }

            return deviceId;
        }

        /// <summary>
        /// Change the Nick Name on the currently logged in player's ZenmetorAccount
        /// </summary>
        public override void ChangeNickName(string currentName, string proposedName,
                                            AuthenticatePlayerFlow.OnChangedNickName onChangedNickName,
                                            float? timeoutInSeconds)
        {
            try
            {
                // Null names return silently: no callback is invoked and nothing is logged.
                if (currentName == null || proposedName == null)
                {
                    return;
                }

                // The disconnect handler is attached again before each request. This expects
                // authenticatePlayerFlow to exist already; if it does not, the resulting exception
                // is caught and logged.
                this.authenticatePlayerFlow.onDisconnectedWithDescription = OnDisconnectedUninitiatedWithDescription;

                this.authenticatePlayerFlow.ChangeNickName(currentName, proposedName, onChangedNickName, timeoutInSeconds);
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
        }

        public override void RegisterPushNotification(string pushNotificationToken, List<string> tags,
                                                      RegisterPushNotificationTokenMessage.OnResponse onRegisterPushNotification,
                                                      float? timeoutInSeconds)
        {
            // Registers the token under the current login id with no local checks; there is no
            // try/catch here, so exceptions reach the caller.
            TelbetoInternal.RegisterPushNotificationToken(Telbeto.Instance.loginId, pushNotificationToken, tags, onRegisterPushNotification, timeoutInSeconds);
        }

        /// <summary>
        /// Add another Custom Game Service type to support
        /// </summary>
        /// <remarks>This should be called prior to the user logging in</remarks>
        public override void RegisterCGSType(System.Type type)
        {
            try
            {
                // A null type throws when its Name is read, and that exception is caught and
                // logged below.
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Registered CGS type: " + type.Name, LogLevel.LOG_LEVEL_INFO);
                TelbetoClient.Instance.MapTypeToAssembly(type);
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
        }

        /// <summary>
        /// Callback for Telbeto when it receives the latest UTC time
        /// </summary>
        public void OnUtcHeartbeat(System.DateTime currentTime)
        {
            try
            {
                // Keeps the server-reported time together with the local clock reading taken when
                // the heartbeat arrived.
                lastServerTime = currentTime;
                lastHeartbeatResponseTime = System.DateTime.Now;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
        }

        /// <summary>
        /// Get the current UTC time
        /// </summary>
        public override System.DateTime? GetUtcTime()
        {
            try
            {
                // Returns the currentUtc value; an exception while reading it is logged and turned
                // into null.
                return currentUtc;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns true exactly when loginType is FACEBOOK.
        /// </summary>
        private bool IsLoggedInToFacebook()
        {
            try
            {
                if (this.loginType == LoginType.FACEBOOK)
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Get the Name from the current Facebook user
        /// </summary>
        /// <remarks>Returns null on any error or if no user is logged in</remarks>
        public override string GetFacebookName()
        {
            try
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Getting Facebook Name...", LogLevel.LOG_LEVEL_INFO);

                // Returns null unless the current login is Facebook, so the Facebook flow is only
                // asked for a name in that case.
                if (!this.IsLoggedInToFacebook())
                {
                    return null;
                }

                return this.loginFacebookFlow.GetFacebookName();
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Only allowed when loginType is NONE; otherwise it records ALREADY_LOGGED_IN with a
        /// description. It clears errors, makes sure the flow object exists, stores the callback
        /// and disconnects, and the Facebook login itself starts in
        /// OnDisconnectedForLoginFacebookPlayer.
        /// </summary>
        public override LoginState LoginFacebookPlayer(LoginFacebookFlow.OnFacebookLoginCompleteDelegate onFacebookLoginComplete)
        {
            try
            {
                if (this.loginType != LoginType.NONE)
                {
                    this.loginError = ErrorType.ALREADY_LOGGED_IN;
                    this.loginErrorDescription = "Already Logged in with: " + this.loginType + ", need to first Logout";
                    return LoginState.ALREADY_LOGGED_IN;
                }

                Telbeto.Instance.loginError = ErrorType.NO_ERROR;
                Telbeto.Instance.loginErrorDescription = string.Empty;

                if (this.authenticatePlayerFlow == null)
                {
                    this.authenticatePlayerFlow = new AuthenticatePlayerFlow();
                    this.authenticatePlayerFlow.onDisconnectedWithDescription = OnDisconnectedUninitiatedWithDescription;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Make sure we're disconnected, then login with Facebook...", LogLevel.LOG_LEVEL_INFO);

                this.callersOnLoginFacebook = onFacebookLoginComplete;

                this.DisconnectInternal(this.OnDisconnectedForLoginFacebookPlayer);

                // LOGIN_IN_PROGRESS means only that the disconnect was requested; the result
                // arrives through the stored callback.
                return LoginState.LOGIN_IN_PROGRESS;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        private void OnDisconnectedForLoginFacebookPlayer()
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] Disconnected (for LoginFacebook) - now we can LoginFacebookPlayer", LogLevel.LOG_LEVEL_DEBUG);
            // Starts the Facebook login with the callback stored earlier, then refreshes
            // _deviceId.
            this.loginFacebookFlow.LoginFacebookPlayer(this.callersOnLoginFacebook);
            this._deviceId = getDeviceIdentifier();
        }

        /// <summary>
        /// Registration needs an existing device login. The login id is resolved from the instance,
        /// then PlayerPrefs, then the device identifier, before the loginType checks run, so it is
        /// set even when the request is rejected.
        /// </summary>
        public override LoginState RegisterFacebook(LoginFacebookFlow.OnFacebookLoginCompleteDelegate onFacebookLoginComplete)
        {
            try
            {
                if (string.IsNullOrEmpty(Telbeto.Instance.loginId))
                {
                    Telbeto.Instance.loginId = PlayerPrefs.GetString("TelbetoLoginId", string.Empty);
                }

                if (string.IsNullOrEmpty(Telbeto.Instance.loginId))
                {
                    Telbeto.Instance.loginId = getDeviceIdentifier();
                }

                if (string.IsNullOrEmpty(Telbeto.Instance.loginId))
                {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Unable to set the device Id";
                    return LoginState.ERROR;
                }

                // NONE means Login has not succeeded yet, and email, Facebook or GameCenter means
                // an account is already linked; only the remaining types go on to register.
                if (this.loginType == LoginType.NONE)
                {
                    this.loginError = ErrorType.NOT_LOGGED_IN;
                    this.loginErrorDescription = "LogInToTelbeto() must be called successfully prior to RegisterFacebook";
                    return LoginState.ERROR;
                }

                if (this.loginType == LoginType.EMAIL ||
                    this.loginType == LoginType.FACEBOOK ||
                    this.loginType == LoginType.GAMECENTER)
                {
                    this.loginError = ErrorType.ALREADY_LOGGED_IN;
                    this.loginErrorDescription = "Already Logged in with: " + this.loginType + ", need to first Logout";
                    return LoginState.ALREADY_LOGGED_IN;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Disconnecting as prerequisite for Facebook login...", LogLevel.LOG_LEVEL_DEBUG);

                this.callersOnRegisterFacebook = onFacebookLoginComplete;

                // Disconnecting comes first; OnDisconnectedForRegisterFacebook then starts the
                // registration and routes its result to OnRegisterFacebook.
                this.DisconnectInternal(this.OnDisconnectedForRegisterFacebook);

                return LoginState.LOGIN_IN_PROGRESS;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        private void OnDisconnectedForRegisterFacebook()
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] Disconnected (for RegisterFacebook) - now we can RegisterFacebook", LogLevel.LOG_LEVEL_DEBUG);
            this.loginFacebookFlow.RegisterFacebookPlayer(this.OnRegisterFacebook);
            this._deviceId = getDeviceIdentifier();
        }

        /// <summary>
        /// On failure the device login is restored, but the caller still receives false whatever
        /// that re-login does.
        /// </summary>
        private void OnRegisterFacebook(bool success)
        {
            if (success)
            {
                this.callersOnRegisterFacebook(success);
            }
            else
            {
                TelbetoClient.Instance.LogMessage("Since Register failed we need to re-login to device", LogLevel.LOG_LEVEL_DEBUG);

                // The registration error is copied aside because the device re-authentication may
                // overwrite loginError. Parsing the name back gives the same enum value.
                this.registerFacebookError = (ErrorType)System.Enum.Parse(typeof(ErrorType), this.loginError.ToString(), true);
                this.registerFacebookErrorDescription = this.loginErrorDescription;

                // Only AUTHENTICATING leads to OnDeviceLoginForFailedRegisterFacebook. Any other
                // state restores the saved error, reports false and raises a client-initiated
                // disconnect.
                AuthenticationState authenticationState = this.AuthenticateDevice(this.OnDeviceLoginForFailedRegisterFacebook);
                if (authenticationState != AuthenticationState.AUTHENTICATING)
                {
                    TelbetoClient.Instance.LogMessage("AuthenticateDevice returned " + authenticationState + " after RegisterFacebook failed, this was not expected.. trigger developer's RegisterFacebook callback and OnDisconnected", LogLevel.LOG_LEVEL_WARN);

                    this.loginError = (ErrorType)System.Enum.Parse(typeof(ErrorType), this.registerFacebookError.ToString(), true);
                    this.loginErrorDescription = this.registerFacebookErrorDescription;
                    this.callersOnRegisterFacebook(false);
                    this.OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after RegisterFacebook failed");
                }
            }
        }

        /// <summary>
        /// Either way the caller receives false. If the device re-login also fails, the
        /// registration error is put back into loginError first, and a client-initiated disconnect
        /// is raised.
        /// </summary>
        private void OnDeviceLoginForFailedRegisterFacebook(bool success)
        {
            if (success)
            {
                this.callersOnRegisterFacebook(false);
            }
            else
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] AuthenticateDevice failed after RegisterFacebook failure, loginError: " + this.loginError + ", loginErrorDescription: " + this.loginErrorDescription, LogLevel.LOG_LEVEL_WARN);
                this.loginError = (ErrorType)System.Enum.Parse(typeof(ErrorType), this.registerFacebookError.ToString(), true);
                this.loginErrorDescription = this.registerFacebookErrorDescription;
                this.callersOnRegisterFacebook(false);
                this.OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after RegisterFacebook failed");
            }
        }
    }
}
