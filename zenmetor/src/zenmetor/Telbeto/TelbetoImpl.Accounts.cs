/*
 * Runs the account operations of the shared Telbeto session: logging in, registering, or linking a
 * Facebook, GameCenter or Email identity, and logging out of Facebook and GameCenter. Each public
 * entry point checks loginId and loginType right away, stores its arguments and the caller's
 * completion delegate in instance fields, starts a Connect, Reset or DisconnectInternal step, and
 * returns LOGIN_IN_PROGRESS at once. The step's completion handler passes the stored values to
 * loginFacebookFlow, loginGameCenterFlow or loginEmailFlow, and the result comes back through a
 * handler here or straight to the caller's delegate. When a register or associate attempt fails,
 * the handler copies loginError and its description aside, re-authenticates the device, then puts
 * the copied error back before calling the caller's delegate with false. Each operation keeps its
 * arguments and delegate in single fields, so starting the same operation again before its
 * callbacks finish replaces the stored values.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace zenmetor.Telbeto {
    public sealed partial class TelbetoImpl : Telbeto {

        #region Facebook

        /// <summary>
        /// Links a Facebook identity over an existing session. It returns LOGIN_IN_PROGRESS only
        /// after starting a disconnect. Every other return happens at once and leaves loginError
        /// and loginErrorDescription saying why, and on those paths the caller's delegate is never
        /// stored or invoked.
        /// </summary>
        public override LoginState AssociateFacebookToAdditionalPlayer(LoginFacebookFlow.OnFacebookLoginCompleteDelegate onFacebookLoginComplete) {
            try {
                // loginId comes from PlayerPrefs under TelbetoLoginId first, and from the device
                // identifier only when that key is absent or empty. If both give an empty string,
                // the call fails with SEND_ERROR below.
                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = PlayerPrefs.GetString("TelbetoLoginId", string.Empty);
                }

                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = this.getDeviceIdentifier();
                }

                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Unable to set the device Id";
                    return LoginState.ERROR;
                }

                // NONE means no device login has happened yet. The three named identity types mean
                // an account login is already active and must be logged out first. Only other
                // login types get through to the disconnect.
                if (this.loginType == LoginType.NONE) {
                    this.loginError = ErrorType.NOT_LOGGED_IN;
                    this.loginErrorDescription = "The device login method must be called successfully prior to AssociateFacebookToAdditionalPlayer";
                    return LoginState.ERROR;
                }
                else if (this.loginType == LoginType.EMAIL || 
                      this.loginType == LoginType.FACEBOOK || 
                      this.loginType == LoginType.GAMECENTER) {
                    this.loginError = ErrorType.ALREADY_LOGGED_IN;
                    this.loginErrorDescription = "Already Logged in with: " + this.loginType + ", need to first Logout";
                    return LoginState.ALREADY_LOGGED_IN;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Disconnecting as prerequisite for Facebook login...", LogLevel.LOG_LEVEL_DEBUG);
                // The delegate is stored before the disconnect starts, because the chain begun by
                // OnDisconnectedForAssociateFacebook ends by invoking callersOnAssociateFacebook.
                callersOnAssociateFacebook = onFacebookLoginComplete;
                DisconnectInternal(OnDisconnectedForAssociateFacebook);

                return LoginState.LOGIN_IN_PROGRESS;
            } catch (Exception e) {
                // Any exception from the checks or from starting the disconnect is logged with the
                // current stack trace and reported as EXCEPTION. loginErrorDescription is left
                // unchanged on this path.
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        /// <summary>
        /// Runs when the disconnect finishes. It hands the Facebook association to
        /// loginFacebookFlow with OnAssociateFacebook as the result handler, so the caller's
        /// delegate is reached only through that handler.
        /// </summary>
        void OnDisconnectedForAssociateFacebook() {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] Disconnected (for AssociateFacebookToAdditionalPlayer) - now we can AssociateFacebookToAdditionalPlayer", LogLevel.LOG_LEVEL_DEBUG);

            this.loginFacebookFlow.AssociateFacebookToAdditionalPlayer(OnAssociateFacebook);

            // _deviceId is refreshed from getDeviceIdentifier once the association has been
            // started. The other login, register and associate handlers do the same after their
            // flow call.
            _deviceId = this.getDeviceIdentifier();

        }

        /// <summary>
        /// A success goes straight to the caller. On failure the device has to log in again after
        /// the earlier disconnect, so the Facebook error is kept aside while the device
        /// re-authenticates, and restored before the caller hears false.
        /// </summary>
        void OnAssociateFacebook(bool success) {
            if (success) {
                this.callersOnAssociateFacebook(success);
            } else {
                //Failed to Login with Facebook, now re-login to device, even if it fails, return the details of the Facebook failure
                TelbetoClient.Instance.LogMessage("Since Association failed we need to re-login to device", LogLevel.LOG_LEVEL_DEBUG);

                // Enum.Parse on the value's own name, case-insensitively, gives back the same
                // ErrorType; for example, NOT_LOGGED_IN stays NOT_LOGGED_IN. This copies
                // loginError before AuthenticateDevice runs, so the Facebook error can be handed
                // back afterwards.
                this.associateFacebookError = (ErrorType)Enum.Parse(typeof(ErrorType), this.loginError.ToString(), true);
                this.associateFacebookErrorDescription = this.loginErrorDescription;

                // AUTHENTICATING means the device login is under way and
                // OnDeviceLoginForFailedAssociateFacebook will finish the job. In that case this
                // method returns without calling the caller.
                AuthenticationState authState = AuthenticateDevice(OnDeviceLoginForFailedAssociateFacebook);

                // Any other state means no completion callback is expected. The saved Facebook
                // error is restored, the caller receives false, and only then is the session
                // reported as disconnected by the client.
                if (authState != AuthenticationState.AUTHENTICATING) {
                    TelbetoClient.Instance.LogMessage("AuthenticateDevice returned "+authState+" after AssociateFacebookToAdditionalPlayer failed, this was not expected.. trigger developer's AssociateFacebookToAdditionalPlayer callback and OnDisconnected", LogLevel.LOG_LEVEL_WARN);
                    //Return the original Facebook error details
                    this.loginError = (ErrorType)Enum.Parse(typeof(ErrorType), this.associateFacebookError.ToString(), true);
                    this.loginErrorDescription = this.associateFacebookErrorDescription;
                    this.callersOnAssociateFacebook(false);
                    OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after AssociateFacebookToAdditionalPlayer failed");
                }
            }
        }

        /// <summary>
        /// Completes the device re-login that follows a failed association. Both branches report
        /// false to the caller, since the Facebook association did not happen. They differ only in
        /// whether the saved error is restored and a disconnect is reported.
        /// </summary>
        void OnDeviceLoginForFailedAssociateFacebook(bool success) {
            if (success) { //AuthenticateDevice, past the authentication stage, with token.. nice. Allow the wrapper to OnDisconnected
                this.callersOnAssociateFacebook(false);
            } else {
                // The log records the device login's own error before it is overwritten with the
                // saved Facebook error that the caller receives.
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] AuthenticateDevice failed after AssociateFacebookToAdditionalPlayer failure, loginError: " + loginError + ", loginErrorDescription: " + loginErrorDescription, LogLevel.LOG_LEVEL_WARN);
                //Return the original Facebook error details
                this.loginError = (ErrorType)Enum.Parse(typeof(ErrorType), this.associateFacebookError.ToString(), true);
                this.loginErrorDescription = this.associateFacebookErrorDescription;
                this.callersOnAssociateFacebook(false);
                // This runs after the caller's delegate, so the caller already sees the restored
                // Facebook error when the disconnect notice follows.
                OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after AssociateFacebookToAdditionalPlayer failed");

            }
        }

        /// <summary>
        /// Sets loginType to NONE before anything that can throw, so the session counts as logged
        /// out even if the Facebook logout or the disconnect fails. The returned bool is the result
        /// of FacebookLogout alone. The caller's delegate fires later, from
        /// OnDisconnectedForLogoutFacebook.
        /// </summary>
        private bool LogoutFacebook(Telbeto.OnLogoutDelegate OnLogoutFacebook) {
            bool logoutResult = false;
            try {
                Telbeto.Instance.loginType = LoginType.NONE;
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logging out of Facebook, then disconnecting", LogLevel.LOG_LEVEL_INFO);
	      
                logoutResult = loginFacebookFlow.FacebookLogout();
                // The delegate is stored after FacebookLogout but before DisconnectInternal, whose
                // completion path is the one that invokes it.
                onLogoutFacebookInternal = OnLogoutFacebook;
                DisconnectInternal(OnDisconnectedForLogoutFacebook);
                return logoutResult;
            } catch (Exception e) {
                // If FacebookLogout threw, logoutResult is still false and false is returned. If
                // it returned true and storing or disconnecting then threw, true is returned.
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return logoutResult;
            }
        }

        /// <summary>
        /// Completion of the logout disconnect. It invokes the delegate stored by LogoutFacebook.
        /// </summary>
        void OnDisconnectedForLogoutFacebook() {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] OnDisconnectedForLogoutFacebook hit, trigger OnLogoutFacebook callback", LogLevel.LOG_LEVEL_DEBUG);
            this.onLogoutFacebookInternal();
        }




        #endregion

        #region GameCenter

        /// <summary>
        /// Starts a GameCenter login from a fully logged-out state, the reverse of the register and
        /// associate methods, which need an existing non-account login. It clears the error fields,
        /// stores the id and delegate, and begins Connect. The connect result arrives in
        /// OnConnectForLoginGameCenterPlayer.
        /// </summary>
        public override LoginState LoginGameCenterPlayer(string gameCenterId, LoginGameCenterFlow.OnGameCenterLoginCompleteDelegate onGameCenterLoginComplete) {
            try {
                // Any login type other than NONE is rejected here, including a plain device login.
                if (this.loginType != LoginType.NONE) {
                    this.loginError = ErrorType.ALREADY_LOGGED_IN;
                    this.loginErrorDescription = "Already Logged in with: " + this.loginType + ", need to first Logout";
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] " + this.loginErrorDescription, LogLevel.LOG_LEVEL_DEBUG);
                    return LoginState.ALREADY_LOGGED_IN;
                }
                // Clearing the error to NO_ERROR matters because the connect failure handler
                // writes its generic SEND_ERROR only when it still finds NO_ERROR. This way a more
                // specific error set during Connect survives.
                Telbeto.Instance.loginError = ErrorType.NO_ERROR;
                Telbeto.Instance.loginErrorDescription = string.Empty;

                // The player flow is created once and reused. Its disconnect-with-description
                // notice goes to OnDisconnectedUninitiatedWithDescription.
                if (this.authenticatePlayerFlow == null) {
                    this.authenticatePlayerFlow = new AuthenticatePlayerFlow();
                    this.authenticatePlayerFlow.onDisconnectedWithDescription = OnDisconnectedUninitiatedWithDescription;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logging in with GameCenter...", LogLevel.LOG_LEVEL_INFO);

                this.loginGameCenterId = gameCenterId;
                this.callersOnLoginGameCenter = onGameCenterLoginComplete;
                Connect(OnConnectForLoginGameCenterPlayer);

                return LoginState.LOGIN_IN_PROGRESS;
            } catch (Exception e) {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        /// <summary>
        /// Receives Connect's result for a GameCenter login. The client's OnConnected handler is
        /// cleared first, so this one-shot completion is not run again by a later connect event.
        /// </summary>
        void OnConnectForLoginGameCenterPlayer(bool success) {
            TelbetoClient.Instance.OnConnected = null;
            if (success) {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connect success, now login GameCenter player in GameCenter Flow", LogLevel.LOG_LEVEL_DEBUG);

                // On success the caller's own delegate goes to loginGameCenterFlow, so the flow
                // reports the login result straight to the caller without passing back through
                // this class.
                loginGameCenterFlow.LoginGamecenterPlayer(this.loginGameCenterId, this.callersOnLoginGameCenter);
                _deviceId = getDeviceIdentifier();
            } else {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connect failed, set error details and return developer AuthGameCenter callback...", LogLevel.LOG_LEVEL_DEBUG);
                // Keeps any error set during Connect. The generic SEND_ERROR is used only when
                // nothing was recorded.
                if ( Telbeto.Instance.loginError == ErrorType.NO_ERROR ) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Connect failed prior to Email login";
                }

                this.callersOnLoginGameCenter(false);
            }

        }

        /// <summary>
        /// Registers a GameCenter id for a player logged in with a type other than NONE, EMAIL,
        /// FACEBOOK or GAMECENTER. It resolves loginId like the other register and associate
        /// methods, stores the id and delegate, and calls Reset rather than Connect.
        /// OnResetForRegisterGameCenterPlayer continues the work.
        /// </summary>
        public override LoginState RegisterGameCenter(string gameCenterId, LoginGameCenterFlow.OnGameCenterLoginCompleteDelegate onGameCenterLoginComplete) {
            try {
                // loginId falls back from the stored PlayerPrefs value to the device identifier.
                // The value found is kept on the singleton for later calls.
                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = PlayerPrefs.GetString("TelbetoLoginId", string.Empty);
                }

                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = this.getDeviceIdentifier();
                }

                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Unable to set the device Id";
                    return LoginState.ERROR;
                }

                // The login type checks run after loginId is settled, so an empty id is reported
                // as SEND_ERROR even when the login type would also fail.
                if (this.loginType == LoginType.NONE) {
                    this.loginError = ErrorType.NOT_LOGGED_IN;
                    this.loginErrorDescription = "The device login method must be called successfully prior to RegisterGameCenter";
                    return LoginState.ERROR;
                } else if (this.loginType == LoginType.EMAIL || 
                      this.loginType == LoginType.FACEBOOK || 
                      this.loginType == LoginType.GAMECENTER) {
                    this.loginError = ErrorType.ALREADY_LOGGED_IN;
                    this.loginErrorDescription = "Already Logged in with: " + this.loginType + ", need to first Logout";
                    return LoginState.ALREADY_LOGGED_IN;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logged in with DEVICE as intended, resetting, then calling RegisterEmail...", LogLevel.LOG_LEVEL_DEBUG);

                // These fields are read only by the reset handler, so they must be set before
                // Reset is called.
                this.registerGameCenterId = gameCenterId;
                this.callersOnRegisterGameCenter = onGameCenterLoginComplete;

                Reset(OnResetForRegisterGameCenterPlayer);

                return LoginState.LOGIN_IN_PROGRESS;
            } catch (Exception e) {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        /// <summary>
        /// Receives the reset result for GameCenter registration. Success starts registration in
        /// loginGameCenterFlow with OnRegisterGameCenter as the handler. Failure reports false to
        /// the caller right away, with no device re-login.
        /// </summary>
        void OnResetForRegisterGameCenterPlayer(bool success) {
            if (success) {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset success, now register GameCenter player in GameCenter Flow", LogLevel.LOG_LEVEL_DEBUG);
                loginGameCenterFlow.RegisterGameCenterPlayer(this.registerGameCenterId, OnRegisterGameCenter);

                _deviceId = getDeviceIdentifier();
            } else {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset failed, set error details and return developer RegisterGameCenter callback...", LogLevel.LOG_LEVEL_DEBUG);
                // A reset failure keeps any error already recorded, and otherwise falls back to
                // SEND_ERROR with a generic description.
                if ( Telbeto.Instance.loginError == ErrorType.NO_ERROR ) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Connection reset failed prior to GameCenter register";
                }

                this.callersOnRegisterGameCenter(false);
            }
        }

        /// <summary>
        /// Receives the GameCenter registration result. True goes to the caller unchanged. False
        /// triggers a device re-login, with the registration error saved first so it can be handed
        /// back to the caller.
        /// </summary>
        void OnRegisterGameCenter(bool success) {
            if (success) {
                callersOnRegisterGameCenter(success);
            } else {
                //Failed to register with GameCenter, now re-login to device, even if it fails, return the details of the GameCenter failure
                TelbetoClient.Instance.LogMessage("Since Register failed we need to re-login to device", LogLevel.LOG_LEVEL_DEBUG);

                // Snapshot of the error left by the failed registration. The description is copied
                // alongside it so both are restored together.
                this.registerGameCenterError = (ErrorType)Enum.Parse(typeof(ErrorType), loginError.ToString(), true);
                this.registerGameCenterErrorDescription = loginErrorDescription;

                AuthenticationState authState = AuthenticateDevice(this.OnDeviceLoginForRegisterGameCenterFailure);

                // Only a state other than AUTHENTICATING is handled here. With AUTHENTICATING,
                // OnDeviceLoginForRegisterGameCenterFailure completes the call and the caller
                // hears nothing yet.
                if (authState != AuthenticationState.AUTHENTICATING) {
                    TelbetoClient.Instance.LogMessage("AuthenticateDevice returned "+authState+" after RegisterGameCenter failed, this was not expected.. trigger developer's RegisterGameCenter callback and OnDisconnected", LogLevel.LOG_LEVEL_WARN);

                    //Return the original GameCenter error details
                    this.loginError = (ErrorType)Enum.Parse(typeof(ErrorType), this.registerGameCenterError.ToString(), true);
                    this.loginErrorDescription = this.registerGameCenterErrorDescription;
                    // The caller is told first and the client-initiated disconnect notice follows,
                    // the same order the asynchronous failure handler uses.
                    this.callersOnRegisterGameCenter(false);
                    OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after RegisterGameCenter failed");
                }
            }
        }

        /// <summary>
        /// Receives the device re-login outcome after a failed GameCenter registration. Success
        /// restores the session but still reports false, because the GameCenter id was not
        /// registered. Failure restores the saved error, reports false, then signals a
        /// client-initiated disconnect.
        /// </summary>
        void OnDeviceLoginForRegisterGameCenterFailure(bool success) {
            if (success) { //AuthenticateDevice, past the authentication stage, with token.. nice. Allow the wrapper to OnDisconnected
                this.callersOnRegisterGameCenter(false);
            } else {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] AuthenticateDevice failed after RegisterGameCenter failure, loginError: " + loginError + ", loginErrorDescription: " + loginErrorDescription, LogLevel.LOG_LEVEL_WARN);
                //Return the original GameCenter error details
                this.loginError = (ErrorType)Enum.Parse(typeof(ErrorType), this.registerGameCenterError.ToString(), true);
                this.loginErrorDescription = this.registerGameCenterErrorDescription;
                this.callersOnRegisterGameCenter(false);
                OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after RegisterGameCenter failed");

            }
        }

        /// <summary>
        /// Links a GameCenter id to another player over the current session, with the same
        /// preconditions as RegisterGameCenter. After that, Reset runs and
        /// OnResetForAssociateGameCenterPlayer hands the id to loginGameCenterFlow.
        /// </summary>
        public override LoginState AssociateGameCenterToAdditionalPlayer(string gameCenterId, LoginGameCenterFlow.OnGameCenterLoginCompleteDelegate onGameCenterLoginComplete) {
            try {
                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = PlayerPrefs.GetString("TelbetoLoginId", string.Empty);
                }

                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = this.getDeviceIdentifier();
                }

                // If PlayerPrefs holds nothing and getDeviceIdentifier also gives an empty or null
                // string, the call stops here with SEND_ERROR and no reset is made.
                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Unable to set the device Id";
                    return LoginState.ERROR;
                }

                if (this.loginType == LoginType.NONE) {
                    this.loginError = ErrorType.NOT_LOGGED_IN;
                    this.loginErrorDescription = "The device login method must be called successfully prior to AssociateEmailToAdditionalPlayer";
                    return LoginState.ERROR;
                } else if (this.loginType == LoginType.EMAIL || 
                      this.loginType == LoginType.FACEBOOK || 
                      this.loginType == LoginType.GAMECENTER) {
                    this.loginError = ErrorType.ALREADY_LOGGED_IN;
                    this.loginErrorDescription = "Already Logged in with: " + this.loginType + ", need to first Logout";
                    return LoginState.ALREADY_LOGGED_IN;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logged in with DEVICE as intended, resetting, then calling AssociateGameCenterToAdditionalPlayer...", LogLevel.LOG_LEVEL_DEBUG);

                // The id and delegate are kept in fields separate from the register path, so a
                // registration and an association each keep their own values.
                this.associateGameCenterId = gameCenterId;
                this.callersOnAssociateGameCenter = onGameCenterLoginComplete;

                Reset(OnResetForAssociateGameCenterPlayer);

                return LoginState.LOGIN_IN_PROGRESS;
            } catch (Exception e) {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        /// <summary>
        /// Receives the reset result for GameCenter association. On success loginGameCenterFlow
        /// receives the saved id and OnAssociateGameCenter, and _deviceId is refreshed. On failure
        /// the caller gets false directly.
        /// </summary>
        void OnResetForAssociateGameCenterPlayer(bool success) {
            if (success) {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset success, now associate GameCenter player in GameCenter Flow", LogLevel.LOG_LEVEL_DEBUG);
                loginGameCenterFlow.AssociateGameCenterToAdditionalPlayer(this.associateGameCenterId, OnAssociateGameCenter);

                _deviceId = getDeviceIdentifier();
            } else {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset failed, set error details and return developer AssociateGameCenter callback...", LogLevel.LOG_LEVEL_DEBUG);
                if ( Telbeto.Instance.loginError == ErrorType.NO_ERROR ) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Connection reset failed prior to Email association";
                }

                this.callersOnAssociateGameCenter(false);
            }
        }

        /// <summary>
        /// Receives the association result. True passes straight through. False saves the
        /// association error, re-authenticates the device and holds the saved error for the caller,
        /// following the same pattern as the register handlers.
        /// </summary>
        void OnAssociateGameCenter(bool success) {
            if (success) {
                callersOnAssociateGameCenter(success);
            } else {
                //Failed to associate GameCenter, now re-login to device, even if it fails, return the details of the GameCenter failure
                TelbetoClient.Instance.LogMessage("Since association failed we need to re-login to device", LogLevel.LOG_LEVEL_DEBUG);

                this.associateGameCenterError = (ErrorType)Enum.Parse(typeof(ErrorType), loginError.ToString(), true);
                this.associateGameCenterErrorDescription = loginErrorDescription;

                // The handler passed here is the one that reports to callersOnAssociateGameCenter
                // once the device login completes.
                AuthenticationState authState = AuthenticateDevice(this.OnDeviceLoginForAssociateGameCenterFailure);

                // When AuthenticateDevice does not report AUTHENTICATING, no completion is
                // expected, so the failure is reported to the caller at once.
                if (authState != AuthenticationState.AUTHENTICATING) {
                    TelbetoClient.Instance.LogMessage("AuthenticateDevice returned "+authState+" after AssociateGameCenterToAnotherPlayer failed, this was not expected.. trigger developer's AssociateGameCenterToAnotherPlayer callback and OnDisconnected", LogLevel.LOG_LEVEL_WARN);

                    //Return the original GameCenter error details
                    this.loginError = (ErrorType)Enum.Parse(typeof(ErrorType), this.associateGameCenterError.ToString(), true);
                    this.loginErrorDescription = this.associateGameCenterErrorDescription;
                    this.callersOnAssociateGameCenter(false);
                    OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after AssociateGameCenterToAdditionalPlayer failed");
                }
            }
        }

        /// <summary>
        /// Both outcomes give the caller false. Only the failure branch puts back the saved
        /// association error and reports a client-initiated disconnect after the caller's delegate.
        /// </summary>
        void OnDeviceLoginForAssociateGameCenterFailure(bool success) {
            if (success) { //AuthenticateDevice, past the authentication stage, with token.. nice. Allow the wrapper to OnDisconnected
                this.callersOnAssociateGameCenter(false);
            } else {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] AuthenticateDevice failed after AssociateGameCenterToAdditionalPlayer failure, loginError: " + loginError + ", loginErrorDescription: " + loginErrorDescription, LogLevel.LOG_LEVEL_WARN);
                //Return the original GameCenter error details
                this.loginError = (ErrorType)Enum.Parse(typeof(ErrorType), this.associateGameCenterError.ToString(), true);
                this.loginErrorDescription = this.associateGameCenterErrorDescription;
                this.callersOnAssociateGameCenter(false);
                OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after AssociateGameCenterToAdditionalPlayer failed");
            }
        }

        /// <summary>
        /// Logs out of GameCenter without calling loginGameCenterFlow. It sets loginType to NONE,
        /// stores the delegate, removes the GameCenterId key from PlayerPrefs and saves, then
        /// disconnects. It returns true once the disconnect has started and false if any step
        /// threw. The delegate runs from OnDisconnectedForLogoutGameCenter.
        /// </summary>
        private bool LogoutGameCenter(Telbeto.OnLogoutDelegate OnLogoutGameCenter) {
            try {
                Telbeto.Instance.loginType = LoginType.NONE;
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logging out of GameCenter.", LogLevel.LOG_LEVEL_INFO);

                onLogoutGameCenterInternal = OnLogoutGameCenter;
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Resetting gameCenterId in PlayerPrefs, then disconnecting", LogLevel.LOG_LEVEL_DEBUG);
                // Because of the key check, a missing GameCenterId is not an error.
                // PlayerPrefs.Save writes the change to disk either way.
                if ( PlayerPrefs.HasKey("GameCenterId") ) {
                    PlayerPrefs.DeleteKey("GameCenterId");
                }
                PlayerPrefs.Save();

                DisconnectInternal(OnDisconnectedForLogoutGameCenter);
		      
                return true;
            } catch (Exception e) {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Completion of the GameCenter logout disconnect. It calls the delegate stored by
        /// LogoutGameCenter.
        /// </summary>
        void OnDisconnectedForLogoutGameCenter() {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] OnDisconnectedForLogoutGameCenter hit, trigger OnLogoutGameCenter callback", LogLevel.LOG_LEVEL_DEBUG);
            this.onLogoutGameCenterInternal();
        }



        #endregion

        #region Email
        /// <summary>
        /// Starts an email login from a logged-out state. The email, password and delegate are
        /// stored in fields, and the password also in rawPassword, before Connect starts.
        /// OnConnectForLoginEmailPlayer carries on with loginEmailFlow.
        /// </summary>
        public override LoginState LoginEmailPlayer(string email, string password, LoginEmailFlow.OnEmailLoginCompleteDelegate onEmailLoginComplete) {
            try {
                // Unlike RegisterEmail, this requires loginType to be NONE, and no loginId lookup
                // is done on this path.
                if (this.loginType != LoginType.NONE) {
                    this.loginError = ErrorType.ALREADY_LOGGED_IN;
                    this.loginErrorDescription = "Already Logged in with: " + this.loginType + ", need to first Logout";
                    return LoginState.ALREADY_LOGGED_IN;
                }
                // Set to NO_ERROR so the connect failure handler can tell whether Connect left a
                // more specific error.
                Telbeto.Instance.loginError = ErrorType.NO_ERROR;
                Telbeto.Instance.loginErrorDescription = string.Empty;

                if (this.authenticatePlayerFlow == null) {
                    this.authenticatePlayerFlow = new AuthenticatePlayerFlow();
                    this.authenticatePlayerFlow.onDisconnectedWithDescription = OnDisconnectedUninitiatedWithDescription;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logging in with Email...", LogLevel.LOG_LEVEL_INFO);

                this.loginEmailEmailAddress = email;
                this.loginEmailPassword = password;
                this.rawPassword = password;
                this.callersOnLoginEmail = onEmailLoginComplete;
                Connect(OnConnectForLoginEmailPlayer);

                return LoginState.LOGIN_IN_PROGRESS;
            } catch (Exception e) {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        /// <summary>
        /// Receives Connect's result for the email login. The client's OnConnected is cleared
        /// before branching. On success the stored credentials and the caller's own delegate go to
        /// loginEmailFlow.
        /// </summary>
        void OnConnectForLoginEmailPlayer(bool success) {
            TelbetoClient.Instance.OnConnected = null;
            if (success) {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connect success, now login email player in Email Flow", LogLevel.LOG_LEVEL_DEBUG);

                loginEmailFlow.LoginEmailPlayer(this.loginEmailEmailAddress, this.loginEmailPassword, this.callersOnLoginEmail);
                _deviceId = getDeviceIdentifier();
            } else {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connect failed, set error details and return developer AuthEmail callback...", LogLevel.LOG_LEVEL_DEBUG);
                // SEND_ERROR is written only when nothing more specific was recorded. Then the
                // caller's delegate gets false.
                if ( Telbeto.Instance.loginError == ErrorType.NO_ERROR ) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Connect failed prior to Email login";
                }

                this.callersOnLoginEmail(false);
            }
        }

        /// <summary>
        /// Registers an email account for a session logged in with a type other than NONE, EMAIL,
        /// FACEBOOK or GAMECENTER. loginId is resolved from PlayerPrefs or the device identifier,
        /// the credentials and delegate are stored, and Reset starts the chain that continues in
        /// OnResetForRegisterEmailPlayer.
        /// </summary>
        public override LoginState RegisterEmail(string email, string password, LoginEmailFlow.OnEmailLoginCompleteDelegate onEmailLoginComplete) {
            try {
                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = PlayerPrefs.GetString("TelbetoLoginId", string.Empty);
                }

                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = this.getDeviceIdentifier();
                }

                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Unable to set the device Id";
                    return LoginState.ERROR;
                }

                // As the error text says, the device login must come first. A session already
                // holding an account type is turned away in the next branch.
                if (this.loginType == LoginType.NONE) {
                    this.loginError = ErrorType.NOT_LOGGED_IN;
                    this.loginErrorDescription = "The device login method must be called successfully prior to RegisterEmail";
                    return LoginState.ERROR;
                }
                else if (this.loginType == LoginType.EMAIL || 
                      this.loginType == LoginType.FACEBOOK || 
                      this.loginType == LoginType.GAMECENTER) {
                    this.loginError = ErrorType.ALREADY_LOGGED_IN;
                    this.loginErrorDescription = "Already Logged in with: " + this.loginType + ", need to first Logout";
                    return LoginState.ALREADY_LOGGED_IN;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logged in with DEVICE as intended, resetting, then calling RegisterEmail...", LogLevel.LOG_LEVEL_DEBUG);

                // The register fields are separate from the login and associate fields, and each
                // email operation also overwrites rawPassword.
                this.registerEmailEmailAddress = email;
                this.registerEmailPassword = password;
                this.rawPassword = password;
                this.callersOnRegisterEmail = onEmailLoginComplete;

                Reset(OnResetForRegisterEmailPlayer);

                return LoginState.LOGIN_IN_PROGRESS;
            } catch (Exception e) {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        /// <summary>
        /// Receives the reset result for email registration. On success the stored address and
        /// password go to loginEmailFlow with OnRegisterEmail as the handler.
        /// </summary>
        void OnResetForRegisterEmailPlayer(bool success) {
            if (success) {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset success, now register email player in Email Flow", LogLevel.LOG_LEVEL_DEBUG);
                loginEmailFlow.RegisterEmailPlayer(this.registerEmailEmailAddress, this.registerEmailPassword, OnRegisterEmail);

                _deviceId = getDeviceIdentifier();
            } else {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset failed, set error details and return developer RegisterEmail callback...", LogLevel.LOG_LEVEL_DEBUG);
                if ( Telbeto.Instance.loginError == ErrorType.NO_ERROR ) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Connection reset failed prior to Email register";
                }

                this.callersOnRegisterEmail(false);
            }
        }

        /// <summary>
        /// Receives the registration result. On false the email error is saved and the device
        /// re-authenticated. With AUTHENTICATING, the reply to the caller waits for
        /// OnDeviceLoginForRegisterEmailFailure. Otherwise it is given here, along with a
        /// client-initiated disconnect.
        /// </summary>
        void OnRegisterEmail(bool success) {
            if (success) {
                callersOnRegisterEmail(success);
            } else {
                //Failed to register with Email, now re-login to device, even if it fails, return the details of the Email failure
                TelbetoClient.Instance.LogMessage("Since Register failed we need to re-login to device", LogLevel.LOG_LEVEL_DEBUG);

                // Taken before AuthenticateDevice, so the registration error can be restored if
                // the device login changes loginError.
                this.registerEmailError = (ErrorType)Enum.Parse(typeof(ErrorType), loginError.ToString(), true);
                this.registerEmailErrorDescription = loginErrorDescription;

                AuthenticationState authState = AuthenticateDevice(this.OnDeviceLoginForRegisterEmailFailure);

                if (authState != AuthenticationState.AUTHENTICATING) {
                    TelbetoClient.Instance.LogMessage("AuthenticateDevice returned "+authState+" after RegisterEmail failed, this was not expected.. trigger developer's RegisterEmail callback and OnDisconnected", LogLevel.LOG_LEVEL_WARN);

                    //Return the original Email error details
                    this.loginError = (ErrorType)Enum.Parse(typeof(ErrorType), this.registerEmailError.ToString(), true);
                    this.loginErrorDescription = this.registerEmailErrorDescription;
                    this.callersOnRegisterEmail(false);
                    OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after RegisterEmail failed");
                }
            }
        }

        /// <summary>
        /// Whichever way the device login goes, the caller is told false, because the email account
        /// was not registered. On failure, the saved error replaces the device login's error first.
        /// </summary>
        void OnDeviceLoginForRegisterEmailFailure(bool success) {
            if (success) { //AuthenticateDevice, past the authentication stage, with token.. nice. Allow the wrapper to OnDisconnected
                this.callersOnRegisterEmail(false);
            } else {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] AuthenticateDevice failed after RegisterEmail failure, loginError: " + loginError + ", loginErrorDescription: " + loginErrorDescription, LogLevel.LOG_LEVEL_WARN);
                //Return the original Email error details
                this.loginError = (ErrorType)Enum.Parse(typeof(ErrorType), this.registerEmailError.ToString(), true);
                this.loginErrorDescription = this.registerEmailErrorDescription;
                this.callersOnRegisterEmail(false);
                OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after RegisterEmail failed");

            }
        }

        /// <summary>
        /// Links an email account to another player. The preconditions and loginId resolution match
        /// RegisterEmail, and Reset leads to OnResetForAssociateEmailPlayer.
        /// </summary>
        public override LoginState AssociateEmailToAdditionalPlayer(string email, string password, LoginEmailFlow.OnEmailLoginCompleteDelegate onEmailLoginComplete) {
            try {
                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = PlayerPrefs.GetString("TelbetoLoginId", string.Empty);
                }

                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    Telbeto.Instance.loginId = this.getDeviceIdentifier();
                }

                // Last loginId check. If both sources leave it empty, the call fails with
                // SEND_ERROR and nothing is stored.
                if (String.IsNullOrEmpty(Telbeto.Instance.loginId)) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Unable to set the device Id";
                    return LoginState.ERROR;
                }

                if (this.loginType == LoginType.NONE) {
                    this.loginError = ErrorType.NOT_LOGGED_IN;
                    this.loginErrorDescription = "The device login method must be called successfully prior to AssociateEmailToAdditionalPlayer";
                    return LoginState.ERROR;
                } else if (this.loginType == LoginType.EMAIL || 
                      this.loginType == LoginType.FACEBOOK || 
                      this.loginType == LoginType.GAMECENTER) {
                    this.loginError = ErrorType.ALREADY_LOGGED_IN;
                    this.loginErrorDescription = "Already Logged in with: " + this.loginType + ", need to first Logout";
                    return LoginState.ALREADY_LOGGED_IN;
                }

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logged in with DEVICE as intended, resetting, then calling AssociateEmailToAdditionalPlayer...", LogLevel.LOG_LEVEL_DEBUG);

                // Stored before Reset because the reset handler reads them. rawPassword is
                // overwritten here, as in the other email operations.
                this.associateEmailEmailAddress = email;
                this.associateEmailPassword = password;
                this.rawPassword = password;
                this.callersOnAssociateEmail = onEmailLoginComplete;

                Reset(OnResetForAssociateEmailPlayer);

                return LoginState.LOGIN_IN_PROGRESS;
            } catch (Exception e) {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                this.loginError = ErrorType.EXCEPTION;
                return LoginState.ERROR;
            }
        }

        /// <summary>
        /// Receives the reset result for email association. Success gives the stored address and
        /// password to loginEmailFlow with OnAssociateEmail as the handler, then refreshes
        /// _deviceId. Failure keeps any recorded error or sets SEND_ERROR, then calls the caller's
        /// delegate with false.
        /// </summary>
        void OnResetForAssociateEmailPlayer(bool success) {
            if (success) {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset success, now associate email player in Email Flow", LogLevel.LOG_LEVEL_DEBUG);
                loginEmailFlow.AssociateEmailToAdditionalPlayer(this.associateEmailEmailAddress, this.associateEmailPassword, OnAssociateEmail);

                _deviceId = getDeviceIdentifier();
            } else {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Reset failed, set error details and return developer AssociateEmail callback...", LogLevel.LOG_LEVEL_DEBUG);
                if ( Telbeto.Instance.loginError == ErrorType.NO_ERROR ) {
                    this.loginError = ErrorType.SEND_ERROR;
                    this.loginErrorDescription = "Connection reset failed prior to Email association";
                }

                this.callersOnAssociateEmail(false);
            }
        }
        #endregion
    }
}
