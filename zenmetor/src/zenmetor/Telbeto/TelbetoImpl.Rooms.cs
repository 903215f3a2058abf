/*
 * Implements the public client API by turning each call into a typed request message. Most methods
 * build the message, call the Send overload that matches which of the optional callback and
 * timeout were supplied, and return the message as a handle. If anything throws, they log the
 * exception and return null. Password recovery, password change and server-time calls check the
 * connection first. When offline, they park the message and its callback and timeout in instance
 * fields and start a connection; the completion handler then sends the message or fills in a
 * failure response from the login error. Email logout clears stored email data and disconnects,
 * reporting through a callback kept in a field. A failed email association triggers a device
 * re-login and always ends by telling the association caller it failed.
 */
using zenmetor.Telbeto.Internal;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// BriroRex
    /// </summary>
    public sealed partial class TelbetoImpl : Telbeto
    {
        #region TelbetoImpl Core Members And Public API

        #region Associate Email

        /// <summary>
        /// Completion handler for an email association attempt. A success goes straight to the
        /// caller's callback. A failure starts a device re-login so a working session can be
        /// restored before the caller hears about the failure. The final report then comes either
        /// from here, when the re-login cannot start, or from
        /// OnDeviceLoginForAssociateEmailFailure.
        /// </summary>
        private void OnAssociateEmail(bool success)
        {
            // On success nothing is saved and no re-authentication happens; the caller's callback
            // receives true and the method ends.
            if (success == true)
            {
                callersOnAssociateEmail(success);
                return;
            }

            // Save results from AssociateEmailToAnotherPlayer, after we re-login we will
            // callback the caller of AssociateEmailToAnotherPlayer with this failure result

            // When we failed on logging in with temporary username & password, we did *not*
            // call disconnect, so there's no need to logout explicitly. It is OK to go ahead
            // with AuthenticateDevice and AuthenticatePlayer.

            TelbetoClient.Instance.LogMessage("Since association failed we need to re-login to device", LogLevel.LOG_LEVEL_DEBUG);

            // Save returned error from 'AssociateEmailToAnotherPlayer'
            associateEmailError = (ErrorType)Enum.Parse(typeof(ErrorType), loginError.ToString(), true);
            // The association error and its description are saved together. Later steps copy these
            // saved values back into loginError and loginErrorDescription rather than relying on
            // whatever those fields hold at that time. The error is carried over by its name
            // through a case-insensitive Enum.Parse, which throws if the name has no matching
            // ErrorType member.
            associateEmailErrorDescription = loginErrorDescription;

            // Passing OnDeviceLoginForAssociateEmailFailure lets the outcome be reported from that
            // handler when the login runs asynchronously. The returned state says whether that
            // asynchronous path was taken.
            AuthenticationState deviceAuthenticationResult = AuthenticateDevice(OnDeviceLoginForAssociateEmailFailure);
            // Only AUTHENTICATING leaves the rest of the work to the callback. Every other state is
            // handled right here as a complete failure, with no further callback awaited.
            if (deviceAuthenticationResult != AuthenticationState.AUTHENTICATING)
            {
                // AUTHENTICATED result indicates we are already authenticated so we can just treat this
                // as a full failure. FAILED means we are not authenticated and we need to do a fresh login
                // by calling AuthenticateDevice, which we just did, so again we fully fail at this point
                TelbetoClient.Instance.LogMessage("AuthenticateDevice returned " + deviceAuthenticationResult + " after AssociateEmailToAnotherPlayer failed, this was not expected.. trigger developer's AssociateEmailToAnotherPlayer callback and OnDisconnected", LogLevel.LOG_LEVEL_WARN);

                // The saved association error is put back, again by case-insensitive name, so the
                // caller's callback reads the association's error and not the state left by the
                // device login call.
                loginError = (ErrorType)Enum.Parse(typeof(ErrorType), associateEmailError.ToString(), true);
                loginErrorDescription = associateEmailErrorDescription;

                // The caller is told first, with the restored error already in place, and the
                // disconnect routine runs only after that callback returns.
                callersOnAssociateEmail(false);

                // The session is torn down because device authentication did not start an
                // asynchronous login, which leaves no usable login state to continue with.
                OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after AssociateEmailToAdditionalPlayer failed");
            }
        }


        /// <summary>
        /// Completion handler for the device re-login started by OnAssociateEmail. Either way the
        /// association caller receives false, because the association itself failed. The re-login
        /// result only decides whether the session survives or is disconnected.
        /// </summary>
        private void OnDeviceLoginForAssociateEmailFailure(bool success)
        {
            // True means the device session is back, so the connection stays up and only the
            // association failure needs reporting.
            if (success)
            {
                // We successfully logged back into device so pass the AssociateEmailToAnotherPlayer failure back to the caller
                callersOnAssociateEmail(false);
            }
            else
            {
                // We failed both AssociateEmailToAnotherPlayer and AuthenticateDevice, so the connection is now dead and we've lost all state
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] AuthenticateDevice failed after AssociateEmailToAdditionalPlayer failure, loginError: " + loginError.ToString() + ", loginErrorDescription: " + loginErrorDescription, LogLevel.LOG_LEVEL_WARN);

                // The warning above logs the current error first. Only after that is it replaced
                // with the saved association error, so the log keeps the re-login's error while
                // the caller receives the association's error.
                loginError = (ErrorType)Enum.Parse(typeof(ErrorType), associateEmailError.ToString(), true);
                loginErrorDescription = associateEmailErrorDescription;

                // The callback comes before the disconnect routine, the same order
                // OnAssociateEmail uses for its failure path.
                callersOnAssociateEmail(false);

                // Trigger OnDisconnectedByClient to perform disconnection routine here
                OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Failed to re-Login with device after AssociateEmailToAdditionalPlayer failed");
            }
        }
        #endregion // Associate Email

        #region Email

        /// <summary>
        /// Starts an email logout and reports whether it was started, not whether it finished. True
        /// means the disconnect was requested, and the caller's callback will arrive later through
        /// OnDisconnectedForLogoutEmail. False means an exception was logged partway through, and
        /// some of the clearing steps may already have taken effect.
        /// </summary>
        private bool LogoutEmail(OnLogoutDelegate OnLogoutEmail)
        {
            try
            {
                // The login type is cleared before any storage or network step, so it is already
                // reset even if a later step throws.
                Telbeto.Instance.loginType = LoginType.NONE;

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Logging out of Email.", LogLevel.LOG_LEVEL_INFO);

                // The callback is kept in a field because DisconnectInternal takes its own
                // parameterless handler, and that handler reads this field to reach the caller. A
                // second logout started before the first completes replaces the stored callback.
                onLogoutEmailInternal = OnLogoutEmail;

                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Resetting EncryptedLogin and EmailAddress in PlayerPrefs, then disconnecting", LogLevel.LOG_LEVEL_DEBUG);

                // The in-memory address is cleared to match the PlayerPrefs keys removed just
                // below.
                Telbeto.Instance.emailAddress = string.Empty;

                // Each key is deleted only if it is present, so a device that never stored email
                // data simply skips these steps.
                if (PlayerPrefs.HasKey("EmailHash"))
                {
                    PlayerPrefs.DeleteKey("EmailHash");
                }

                if (PlayerPrefs.HasKey("EmailAddress"))
                {
                    PlayerPrefs.DeleteKey("EmailAddress");
                }

                // PlayerPrefs.Save writes the deletions to storage now instead of leaving them
                // pending in memory until Unity saves later.
                PlayerPrefs.Save();

                // Disconnecting is the last step, so the stored email data is already gone by the
                // time the disconnect completes and the caller is notified.
                DisconnectInternal(OnDisconnectedForLogoutEmail);

                return true;
            }
            catch (Exception e)
            {
                // Environment.StackTrace captures the stack at this catch site and is logged
                // together with the exception's own details.
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Handler passed to DisconnectInternal. It only forwards to the callback saved by
        /// LogoutEmail, so the caller hears about the logout after the disconnect work, not when
        /// LogoutEmail returns.
        /// </summary>
        private void OnDisconnectedForLogoutEmail()
        {
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] OnDisconnectedForLogoutEmail hit, trigger OnLogoutEmail callback", LogLevel.LOG_LEVEL_DEBUG);

            onLogoutEmailInternal();
        }

        /// <summary>
        /// Returns a message handle on both paths. When connected, the work goes straight to
        /// TelbetoInternal and its message is returned. Otherwise the message is created here unsent,
        /// and it is sent, or given a failure response, only after the connection attempt
        /// completes.
        /// </summary>
        public override GetCurrentUTCTimeMessage GetCurrentUTCTime(GetCurrentUTCTimeMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            if (TelbetoClient.Instance.IsConnected())
            {
                return TelbetoInternal.GetCurrentUTCTime(deleg, timeoutInSeconds);
            }

            // We need to connect before we want to call GetCurrentUTCTime - seamlessly call it on the developer's behalf
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] We need to connect in order to GetCurrentUTCTime...", LogLevel.LOG_LEVEL_DEBUG);
            // These three fields carry the request across the asynchronous connect, and
            // OnConnectedForGetCurrentUTCTime reads them back. They hold exactly one pending
            // request, so a second offline call made before the connect finishes replaces the
            // message, the callback and the timeout.
            getCurrentUTCTimeMessage = new GetCurrentUTCTimeMessage();
            callersUTCTimeDelegate = deleg;
            callersUTCTimeTimeout = timeoutInSeconds;
            ConnectForGetCurrentUTCTime(OnConnectedForGetCurrentUTCTime);
            // The caller receives the same object that will later be sent or filled with a failure
            // response, so it can be inspected even when no callback was given.
            return getCurrentUTCTimeMessage;
        }

        /// <summary>
        /// Runs when the connection attempt for GetCurrentUTCTime completes. It finishes the parked
        /// request using the message, callback and timeout that GetCurrentUTCTime stored.
        /// </summary>
        private void OnConnectedForGetCurrentUTCTime(bool success)
        {
            // The handler property on TelbetoClient is set to null before the request is sent or
            // failed.
            TelbetoClient.Instance.OnConnectedForGetCurrentUTCTime = null;

            if (success)
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connected - now we can GetCurrentUTCTime", LogLevel.LOG_LEVEL_DEBUG);

                // The four branches pass only the values the caller actually supplied. For
                // example, a timeout of 5 with no callback takes the second branch and calls
                // Send(timeoutInSeconds: 5f). Each cast runs only after its null check, so
                // converting the nullable never throws here.
                if (callersUTCTimeTimeout != null && callersUTCTimeDelegate != null)
                {
                    getCurrentUTCTimeMessage.Send(callersUTCTimeDelegate, (float)callersUTCTimeTimeout);
                }
                else if (callersUTCTimeTimeout != null)
                {
                    getCurrentUTCTimeMessage.Send(timeoutInSeconds: (float)callersUTCTimeTimeout);
                }
                else if (callersUTCTimeDelegate != null)
                {
                    getCurrentUTCTimeMessage.Send(callersUTCTimeDelegate);
                }
                else
                {
                    // With neither a callback nor a timeout, Send runs with its own defaults.
                    getCurrentUTCTimeMessage.Send();
                }
            }
            else
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Failed to connect to Edge for GetCurrentUTCTime", LogLevel.LOG_LEVEL_WARN);

                // Without a connection the message is never sent. A response is therefore built
                // locally, so the handle the caller already holds ends in a definite FAILURE state
                // instead of staying empty.
                getCurrentUTCTimeMessage.response = new GetCurrentUTCTimeResponse();
                getCurrentUTCTimeMessage.response.status = TelbetoResponseStatus.FAILURE;
                // The error type and description are copied from the login error fields on
                // Telbeto.Instance, because the connect result passed in is only a bool and carries
                // no error of its own.
                getCurrentUTCTimeMessage.response.errorType = Telbeto.Instance.loginError;
                getCurrentUTCTimeMessage.response.description = Telbeto.Instance.loginErrorDescription;
                getCurrentUTCTimeMessage.response.action = ErrorAction.DISCARD;

                // With no callback, the failure is visible only through the response on the
                // message returned earlier.
                if (callersUTCTimeDelegate != null)
                {
                    callersUTCTimeDelegate(getCurrentUTCTimeMessage);
                }
            }
        }

        // Forgot Email Password
        public override ForgotEmailPasswordMessage ForgotEmailPassword(string email, string gameId, ForgotEmailPasswordMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            // Same connect-first pattern as GetCurrentUTCTime, but with its own parked fields and
            // its own handler. A pending time request and a pending password request therefore do
            // not overwrite each other.
            if (TelbetoClient.Instance.IsConnected())
            {
                return TelbetoInternal.ForgotEmailPassword(email, gameId, deleg, timeoutInSeconds);
            }

            // We need to connect before we want to call ForgotEmailPassword - seamlessly call it on the developer's behalf
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] We need to connect in order to call ForgotEmailPassword...", LogLevel.LOG_LEVEL_DEBUG);
            // The message is built from the arguments right away, so email and gameId are fixed at
            // call time even though sending waits for the connection.
            forgotEmailPasswordMessage = new ForgotEmailPasswordMessage(email, gameId);
            callersForgotEmailDelegate = deleg;
            callersForgotEmailTimeout = timeoutInSeconds;
            ConnectForForgotEmailPassword(OnConnectedForForgotEmailPassword);
            return forgotEmailPasswordMessage;
        }

        /// <summary>
        /// Overload that also passes a language code into the message. It shares the parked fields
        /// and the completion handler with the overload above, so only one pending
        /// ForgotEmailPassword request of either form is held at a time.
        /// </summary>
        public override ForgotEmailPasswordMessage ForgotEmailPassword(string email, string gameId, string languageCode, ForgotEmailPasswordMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            if (TelbetoClient.Instance.IsConnected())
            {
                return TelbetoInternal.ForgotEmailPassword(email, gameId, languageCode, deleg, timeoutInSeconds);
            }

            // We need to connect before we want to call ForgotEmailPassword - seamlessly call it on the developer's behalf
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] We need to connect in order to call ForgotEmailPassword...", LogLevel.LOG_LEVEL_DEBUG);
            // The language code goes into the message here, so the shared completion handler needs
            // no separate field for it.
            forgotEmailPasswordMessage = new ForgotEmailPasswordMessage(email, gameId, languageCode);
            callersForgotEmailDelegate = deleg;
            callersForgotEmailTimeout = timeoutInSeconds;
            ConnectForForgotEmailPassword(OnConnectedForForgotEmailPassword);
            return forgotEmailPasswordMessage;
        }

        /// <summary>
        /// Completion handler for both ForgotEmailPassword overloads. Any language code is already
        /// inside the parked message, so this handler treats both forms the same way.
        /// </summary>
        private void OnConnectedForForgotEmailPassword(bool success)
        {
            // The matching TelbetoClient handler property is set to null before the request is sent
            // or failed.
            TelbetoClient.Instance.OnConnectedForForgotEmailPassword = null;

            if (success)
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connected - now we can call ForgotEmailPassword", LogLevel.LOG_LEVEL_DEBUG);

                // Same branching as the time request. For example, a callback with a null timeout
                // takes the third branch, Send(callersForgotEmailDelegate), leaving the timeout to
                // Send's default.
                if (callersForgotEmailTimeout != null && callersForgotEmailDelegate != null)
                {
                    forgotEmailPasswordMessage.Send(callersForgotEmailDelegate, (float)callersForgotEmailTimeout);
                }
                else if (callersForgotEmailTimeout != null)
                {
                    forgotEmailPasswordMessage.Send(timeoutInSeconds: (float)callersForgotEmailTimeout);
                }
                else if (callersForgotEmailDelegate != null)
                {
                    forgotEmailPasswordMessage.Send(callersForgotEmailDelegate);
                }
                else
                {
                    forgotEmailPasswordMessage.Send();
                }
            }
            else
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Failed to connect to Edge for ForgotEmailPassword", LogLevel.LOG_LEVEL_WARN);

                // The failure response is built locally in the same shape as the other
                // connect-first requests: FAILURE status, the login error fields and DISCARD.
                forgotEmailPasswordMessage.response = new ForgotEmailPasswordResponse();
                forgotEmailPasswordMessage.response.status = TelbetoResponseStatus.FAILURE;
                forgotEmailPasswordMessage.response.errorType = Telbeto.Instance.loginError;
                forgotEmailPasswordMessage.response.description = Telbeto.Instance.loginErrorDescription;
                forgotEmailPasswordMessage.response.action = ErrorAction.DISCARD;

                // Without a callback, the caller only sees this failure by reading the response on
                // the returned message.
                if (callersForgotEmailDelegate != null)
                {
                    callersForgotEmailDelegate(forgotEmailPasswordMessage);
                }
            }
        }

        // Update Email Password
        public override UpdateEmailPasswordMessage UpdateEmailPassword(string email, string oldPassword, string newPassword, string gameId, UpdateEmailPasswordMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            // Connect-first wrapper for changing a password. The email, the old and new passwords
            // and the gameId are captured into the message when it is built below, before any
            // connection exists.
            if (TelbetoClient.Instance.IsConnected())
            {
                return TelbetoInternal.UpdateEmailPassword(email, oldPassword, newPassword, gameId, deleg, timeoutInSeconds);
            }

            // We need to connect before we want to call UpdateEmailPassword - seamlessly call it on the developer's behalf
            TelbetoClient.Instance.LogMessage("[TelbetoImpl] We need to connect in order to call UpdateEmailPassword...", LogLevel.LOG_LEVEL_DEBUG);
            // The message is built immediately, so the returned handle already carries the request
            // data while the connection is being set up.
            updateEmailPasswordMessage = new UpdateEmailPasswordMessage(email, oldPassword, newPassword, gameId);
            callersUpdateEmailDelegate = deleg;
            callersUpdateEmailTimeout = timeoutInSeconds;
            ConnectForUpdateEmailPassword(OnConnectedForUpdateEmailPassword);
            return updateEmailPasswordMessage;
        }

        /// <summary>
        /// Completion handler for the parked UpdateEmailPassword request. It reads
        /// updateEmailPasswordMessage together with the callback and timeout fields stored by
        /// UpdateEmailPassword.
        /// </summary>
        private void OnConnectedForUpdateEmailPassword(bool success)
        {
            TelbetoClient.Instance.OnConnectedForUpdateEmailPassword = null;

            if (success)
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Connected - now we can call UpdateEmailPassword", LogLevel.LOG_LEVEL_DEBUG);

                // Only the supplied values are passed to Send. For example, both set takes the
                // first branch with the timeout cast to float.
                if (callersUpdateEmailTimeout != null && callersUpdateEmailDelegate != null)
                {
                    updateEmailPasswordMessage.Send(callersUpdateEmailDelegate, (float)callersUpdateEmailTimeout);
                }
                else if (callersUpdateEmailTimeout != null)
                {
                    updateEmailPasswordMessage.Send(timeoutInSeconds: (float)callersUpdateEmailTimeout);
                }
                else if (callersUpdateEmailDelegate != null)
                {
                    updateEmailPasswordMessage.Send(callersUpdateEmailDelegate);
                }
                else
                {
                    updateEmailPasswordMessage.Send();
                }
            }
            else
            {
                TelbetoClient.Instance.LogMessage("[TelbetoImpl] Failed to connect to Edge for UpdateEmailPassword", LogLevel.LOG_LEVEL_WARN);

                // A locally built FAILURE response lets the handle complete even though nothing
                // was sent.
                updateEmailPasswordMessage.response = new UpdateEmailPasswordResponse();
                updateEmailPasswordMessage.response.status = TelbetoResponseStatus.FAILURE;
                updateEmailPasswordMessage.response.errorType = Telbeto.Instance.loginError;
                updateEmailPasswordMessage.response.description = Telbeto.Instance.loginErrorDescription;
                updateEmailPasswordMessage.response.action = ErrorAction.DISCARD;

                if (callersUpdateEmailDelegate != null)
                {
                    callersUpdateEmailDelegate(updateEmailPasswordMessage);
                }
            }
        }
        #endregion // Email

        #region Calendar
        /// <summary>
        /// Sends immediately with no connection check, unlike the connect-first methods above.
        /// startTime, endTime and timezone go into the message unchanged, with no range or ordering
        /// check in this method.
        /// </summary>
        public override GetCalendarEventSummariesMessage GetCalendarEventSummaries(List<string> calendarNames, List<string> eventNames, long startTime, long endTime, int timezone, GetCalendarEventSummariesMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var message = new GetCalendarEventSummariesMessage(calendarNames, eventNames, startTime, endTime, timezone);
                // The Send overload is chosen by which optional values are present, and a null
                // timeout is never cast.
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                // The returned message is the same object that was sent, so the caller can read
                // its response later.
                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                // Null means the request was not completed here. Callers have to check for it, and
                // the callback is not invoked from this method on this path.
                return null;
            }
        }

        /// <summary>
        /// Single-event form of the calendar lookup. It is built and sent the same way, and the
        /// arguments are passed through unchanged.
        /// </summary>
        public override GetCalendarEventSummaryMessage GetCalendarEventSummary(string calendarName, string eventName, int timezone, GetCalendarEventSummaryMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var message = new GetCalendarEventSummaryMessage(calendarName, eventName, timezone);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }
        #endregion // Calendar

        #region Catalog
        /// <summary>
        /// Requests one page of a catalog. pageIndex and productsPerPage are passed through with no
        /// range check here, and the sorting list goes into the message as given.
        /// </summary>
        public override GetCatalogMessage GetCatalog(String baseCatalogName, List<String> variantCatalogNames, List<CatalogSort> sorting, Int32 pageIndex, Int32 productsPerPage, GetCatalogMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // Both lists are handed to the message as they are; null or empty lists are not
                // checked in this method.
                var message = new GetCatalogMessage(baseCatalogName, variantCatalogNames, sorting, pageIndex, productsPerPage);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }
        #endregion // Catalog

        #region CustomGameServer
        /// <summary>
        /// The payload is typed as object and handed to the message untouched, so what can be sent
        /// depends on CustomGameServerMessageMessage, and cgsId is passed alongside it.
        /// </summary>
        public override CustomGameServerMessageMessage CustomGameServerMessage(object payload, string cgsId, CustomGameServerMessageMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var message = new CustomGameServerMessageMessage(payload, cgsId);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Adds the handler to a multicast delegate. Adding the same handler twice makes it run
        /// twice per notification, and adding null leaves the list unchanged.
        /// </summary>
        public override void AddCustomGameServerCallback(OnCustomGameServerNotification deleg)
        {
            onCustomGameServer += deleg;
        }

        public override void RemoveCustomGameServerCallback(OnCustomGameServerNotification deleg)
        {
            // Removes the last matching occurrence of the handler. Removing one that was never
            // added leaves the list unchanged.
            onCustomGameServer -= deleg;
        }
        #endregion // CustomGameServer

        #region Room
        // GetJoinedRoomsMessage
        public override GetJoinedRoomsMessage GetJoinedRooms(GetJoinedRoomsMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // This request takes no arguments; it is identified by its type alone.
                var message = new GetJoinedRoomsMessage();
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        // GetChatRoomMembersMessage
        public override GetChatRoomMembersMessage GetChatRoomMembers(string roomName, string lastId, GetChatRoomMembersMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // roomName and lastId are both handed to the message unchanged, with no null or
                // empty checks here.
                var message = new GetChatRoomMembersMessage(roomName, lastId);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        // JoinRoom
        public override JoinRoomMessage JoinRoom(string roomName, JoinRoomMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // Built and sent right away with the room name. Any failure before the return is
                // logged, and null is returned.
                var message = new JoinRoomMessage(roomName);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        // DeleteRoomMessage
        public override DeleteRoomMessage DeleteRoom(string roomName, DeleteRoomMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // Same immediate send pattern as JoinRoom; the room name goes into the message
                // unchanged.
                var message = new DeleteRoomMessage(roomName);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        // LeaveRoomMessage
        public override LeaveRoomMessage LeaveRoom(string roomName, LeaveRoomMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // Same immediate send pattern; the room name is passed through as given.
                var message = new LeaveRoomMessage(roomName);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        // RemoveMembersFromRoomMessage
        public override RemoveMembersFromRoomMessage RemoveMembersFromRoom(List<string> playerIds, string roomName, RemoveMembersFromRoomMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // The caller's list of player ids is handed to the message together with the room
                // name, with no validation or de-duplication here.
                var message = new RemoveMembersFromRoomMessage(playerIds, roomName);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }
        #endregion // Room

        #region Notification

        /// <summary>
        /// Register a callback to be called when a private message is sent
        /// </summary>
        /// <param name="deleg"></param>
        public override void AddReceivePrivateMessageCallback(OnReceivePrivateMessageNotification deleg)
        {
            // Same multicast rules as the custom server callbacks: a handler added twice runs
            // twice.
            onReceivePrivateMessage += deleg;
        }

        /// <summary>
        /// Unregister a callback that was called when a private message was sent
        /// </summary>
        /// <param name="deleg"></param>
        public override void RemoveReceivePrivateMessageCallback(OnReceivePrivateMessageNotification deleg)
        {
            // Removing a handler that was never added leaves the list unchanged.
            onReceivePrivateMessage -= deleg;
        }

        /// <summary>
        /// Register a callback to be called when a room message is broadcast
        /// </summary>
        /// <param name="deleg"></param>
        public override void AddReceiveRoomMessageCallback(OnReceiveRoomMessageNotification deleg)
        {
            // Adds to the multicast delegate that holds the room message handlers.
            onReceiveRoomMessage += deleg;
        }

        /// <summary>
        /// Unregister a callback that was called when a room message was broadcast
        /// </summary>
        /// <param name="deleg"></param>
        public override void RemoveReceiveRoomMessageCallback(OnReceiveRoomMessageNotification deleg)
        {
            onReceiveRoomMessage -= deleg;
        }

        /// <summary>
        /// Register a callback to be called when the membership changes for a room that the user has joined
        /// </summary>
        /// <param name="deleg"></param>
        public override void AddRoomChangeCallback(OnRoomChangeNotification deleg)
        {
            // Adds to the multicast delegate that holds the room membership change handlers,
            // following the same add and remove rules as the other callbacks.
            onRoomChange += deleg;
        }

        /// <summary>
        /// Unregister a callback that was called when the membership changed for a room that the user has joined
        /// </summary>
        /// <param name="deleg"></param>
        public override void RemoveRoomChangeCallback(OnRoomChangeNotification deleg)
        {
            onRoomChange -= deleg;
        }
        #endregion // Notification

        #endregion // TelbetoImpl Core Members And Public API
        #region Room
        /// <summary>
        /// The parameter named message holds the text, so the built object is named
        /// messageStructure to keep the two apart.
        /// </summary>
        public override SendPrivateMessageMessage SendPrivateMessage(string to, string message, SendPrivateMessageMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var messageStructure = new SendPrivateMessageMessage(to, message);
                if (timeoutInSeconds != null && deleg != null)
                {
                    messageStructure.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    messageStructure.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    messageStructure.Send(deleg);
                }
                else
                {
                    messageStructure.Send();
                }

                return messageStructure;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        // SendRoomMessageMessage
        public override SendRoomMessageMessage SendRoomMessage(string room, string message, SendRoomMessageMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // The room name and text go into the message unchanged; the rest follows the same
                // send pattern as SendPrivateMessage.
                var messageStructure = new SendRoomMessageMessage(room, message);
                if (timeoutInSeconds != null && deleg != null)
                {
                    messageStructure.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    messageStructure.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    messageStructure.Send(deleg);
                }
                else
                {
                    messageStructure.Send();
                }

                return messageStructure;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        // GetRoomInfoMessage
        public override GetRoomInfoMessage GetRoomInfo(List<string> rooms, GetRoomInfoMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // The caller's list of room names is handed to the message as given.
                var messageStructure = new GetRoomInfoMessage(rooms);
                if (timeoutInSeconds != null && deleg != null)
                {
                    messageStructure.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    messageStructure.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    messageStructure.Send(deleg);
                }
                else
                {
                    messageStructure.Send();
                }

                return messageStructure;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        // JoinManagedRoomMessage
        public override JoinManagedRoomMessage JoinManagedRoom(string playerId, string groupBy, JoinManagedRoomMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // playerId and groupBy are passed through unchanged, with no checks here.
                var messageStructure = new JoinManagedRoomMessage(playerId, groupBy);
                if (timeoutInSeconds != null && deleg != null)
                {
                    messageStructure.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    messageStructure.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    messageStructure.Send(deleg);
                }
                else
                {
                    messageStructure.Send();
                }

                return messageStructure;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        // BroadcastRoomMessageMessage
        public override BroadcastRoomMessageMessage BroadcastRoomMessage(List<string> rooms, string groupBy, string fromPlayerId, string gameId, string message, DateTime timestamp, BroadcastRoomMessageMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // The timestamp comes from the caller and is not read from a clock here, so the
                // message carries whatever time the caller supplies.
                var messageStructure = new BroadcastRoomMessageMessage(rooms, groupBy, fromPlayerId, gameId, message, timestamp);
                if (timeoutInSeconds != null && deleg != null)
                {
                    messageStructure.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    messageStructure.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    messageStructure.Send(deleg);
                }
                else
                {
                    messageStructure.Send();
                }

                return messageStructure;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }
        #endregion // Room

        #region Document
        /// <summary>
        /// Immediate send of a delete by document id, following the same pattern and
        /// null-on-exception rule as the rest of this group.
        /// </summary>
        public override DeleteDocumentByIdMessage DeleteDocumentById(string documentId, DeleteDocumentByIdMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var message = new DeleteDocumentByIdMessage(documentId);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        public override DeleteDocumentsMessage DeleteDocuments(List<String> tags, DeleteDocumentsMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // Deletes by a list of tags instead of an id. The list goes into the message
                // unchanged, with no check for null or empty here.
                var message = new DeleteDocumentsMessage(tags);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        public override GetDocumentByIdMessage GetDocumentById(string documentId, GetDocumentByIdMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // Fetch by document id. The document content arrives later on the returned message
                // or through the callback.
                var message = new GetDocumentByIdMessage(documentId);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        public override GetDocumentsMessage GetDocuments(DocumentOwnerType ownerType, string ownerId, List<String> tags, GetDocumentsMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // ownerType, ownerId and the tag list together select the documents. All three are
                // passed through unchanged.
                var message = new GetDocumentsMessage(ownerType, ownerId, tags);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        public override SetDocumentByIdMessage SetDocumentById(byte[] document, List<String> tags, string documentId, SetDocumentByIdMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // The document is given as raw bytes along with its tags and target id, and the
                // bytes reach the message as the caller provided them.
                var message = new SetDocumentByIdMessage(document, tags, documentId);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }

        public override SetDocumentMessage SetDocument(byte[] document, List<String> tags, ExistingDocumentMode mode, SetDocumentMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // No id is given here, unlike SetDocumentById. The mode is passed into the message
                // along with the bytes and tags.
                var message = new SetDocumentMessage(document, tags, mode);
                if (timeoutInSeconds != null && deleg != null)
                {
                    message.Send(deleg, (float)timeoutInSeconds);
                }
                else if (timeoutInSeconds != null)
                {
                    message.Send(timeoutInSeconds: (float)timeoutInSeconds);
                }
                else if (deleg != null)
                {
                    message.Send(deleg);
                }
                else
                {
                    message.Send();
                }

                return message;
            }
            catch (Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
                return null;
            }
        }
        #endregion // Document
    }
}
