/*
 * Runs a client's device login against a game backend: it moves a connection through connecting,
 * authenticating, creating a missing account and disconnecting, and reports each outcome to
 * callbacks the caller supplies. AuthenticateDevice starts a login in one of two ways. If a stored
 * session exists it calls AuthenticateSession, which answers in OnAuthorizedSession. Otherwise it
 * sends loginId and password through AuthenticatePlayer, which answers in OnAuthorized, and a
 * not-found reply there chains into CreatePlayer and OnCreated. Each handler copies the player
 * data it receives into the shared Telbeto.Instance, updates m_state and m_connection_state, and
 * then either calls onAuthenticated or tears the connection down. OnDiscoWithDescription uses the
 * authenticationInProgress flag to report a dropped connection either as a failed login or as a
 * plain disconnect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using zenmetor.Telbeto;
using zenmetor.Telbeto.Internal;
using ResponseStatus = zenmetor.Telbeto.TelbetoResponseStatus;

public class AuthenticatePlayerFlow {

    /// <summary>
    /// Login progress of this flow. It is tracked apart from ConnectionState, so a player can be
    /// Authenticated while the link is already Disconnecting (see IsAuthenticated).
    /// </summary>
    public enum AuthenticatePlayerFlowState {
        NotAuthenticated,
        Authenticating,
        Authenticated,
        AccountNotExist,
        AccountCreating,
        Disconnecting,
        Error
    }

    /// <summary>
    /// Transport state as this flow sees it. OnConnected only acts when this value is Connecting.
    /// </summary>
    public enum ConnectionState {
        NotConnected,
        Connecting,
        Connected,
        Disconnecting,
        Error
    }

    public delegate void OnAuthenticated(bool success);
    public delegate void OnDisconnected(DisconnectReason dr);
    public delegate void OnChangedNickName(bool success, List<string> suggestedNames);
    public delegate void OnDisconnectedWithDescription(DisconnectReason dr, string description);

    /// <summary>
    /// Set by AuthenticateDevice. Every authentication outcome is delivered here: the success paths
    /// pass true, and failures pass false either directly or through OnDiscoWithDescription after a
    /// disconnect.
    /// </summary>
    public OnAuthenticated onAuthenticated = null;
    public OnChangedNickName onChangedNickname = null;
    public OnDisconnectedWithDescription onDisconnectedWithDescription = null;

    /// <summary>
    /// Stored by ChangeNickName and passed on with its request. No other method here reads it.
    /// </summary>
    public float? timeout;

    /// <summary>
    /// These four fields hold the request objects most recently returned by TelbetoInternal. This
    /// class only null-checks them to decide whether to log that a request was created.
    /// </summary>
    private AuthenticatePlayerMessage     authenticatePlayerMessage   =   null;
    private AuthenticateSessionMessage    authenticateSessionMessage  =   null;
    private CreatePlayerMessage           createPlayerMessage         =   null;
    private ChangeNickNameMessage         changeNickNameMessage       =   null;

    public ConnectionState m_connection_state = ConnectionState.NotConnected;
    public AuthenticatePlayerFlowState m_state = AuthenticatePlayerFlowState.NotAuthenticated;

    /// <summary>
    /// True from AuthenticateDevice until a handler settles the outcome. While it is true, a
    /// disconnect is reported to onAuthenticated(false) instead of to
    /// onDisconnectedWithDescription.
    /// </summary>
    private bool authenticationInProgress = false;

    public AuthenticatePlayerFlow()
    {
        // These are plain assignments on the singleton client, so the most recently constructed
        // flow replaces the handlers of any earlier instance.
        TelbetoClient.Instance.OnConnected = OnConnected;
        TelbetoClient.Instance.OnDisconnectedWithDescription = OnDiscoWithDescription;
    }

    /// <summary>
    /// Disconnecting also counts as authenticated, so a session still reads as live while a
    /// Disconnect is in flight. Any value of m_state other than Authenticated returns false.
    /// </summary>
    public bool IsAuthenticated() {
        return m_state == AuthenticatePlayerFlowState.Authenticated &&
            (m_connection_state == ConnectionState.Connected ||
             m_connection_state == ConnectionState.Disconnecting);
    }
		
	/// <summary>
	/// Holds the name from the most recent ChangeNickName call. OnChangeNickName writes this value,
	/// not a name from the server reply, into playerInfo on success.
	/// </summary>
	private string _proposedName;
    /// <summary>
    /// Starts a nickname change without touching the login states. The result arrives
    /// asynchronously in OnChangeNickName, which then calls onChange.
    /// </summary>
    public void ChangeNickName(string currentName, string proposedName, OnChangedNickName onChange, float? timeout) {
        _proposedName = proposedName;
		this.onChangedNickname = onChange;
        this.timeout = timeout;
		TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] ChangeNickName() started! ConnectionState: " + m_connection_state +
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
		// OnChangeNickName is passed as the completion handler. A null return only skips the log
		// line and is not reported to onChange.
		changeNickNameMessage = TelbetoInternal.ChangeNickName(currentName, proposedName, OnChangeNickName, timeout);
		if (changeNickNameMessage != null) {
			TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] ChangeNickNameMessage Created!");
		}
	}

	/// <summary>
	/// Sets both states before asking the client to disconnect, so IsAuthenticated already returns
	/// false once this returns. If the client later reports the drop through
	/// OnDiscoWithDescription, onDisco receives it there, unless an authentication is still in
	/// progress.
	/// </summary>
	public void Disconnect(OnDisconnectedWithDescription onDisco) {
		this.onDisconnectedWithDescription = onDisco;
		m_connection_state = ConnectionState.Disconnecting;
		m_state = AuthenticatePlayerFlowState.NotAuthenticated;
		TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Disconnect() called! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
		TelbetoClient.Instance.Disconnect();
	}
		
    /// <summary>
    /// Connection result from the client. Calls that arrive while m_connection_state is anything
    /// other than Connecting are logged and ignored.
    /// </summary>
    private void OnConnected(bool success) {
        TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] OnConnected() called! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
        if (m_connection_state == ConnectionState.Connecting) {
            if (success) {
                m_connection_state = ConnectionState.Connected;
                m_state = AuthenticatePlayerFlowState.Authenticating;

                TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Now Authenticating! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
                Telbeto zenmetor = Telbeto.Instance;
                // Credentials, game id, platform and store all come from the Telbeto.Instance
                // singleton, so they must be filled in before the connection completes. The reply
                // is handled by OnAuthorized.
                authenticatePlayerMessage = TelbetoInternal.AuthenticatePlayer(zenmetor.loginId, zenmetor.password, zenmetor.gameId, zenmetor.platform, zenmetor.store, OnAuthorized);
                if (authenticatePlayerMessage != null) {
                    TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] AuthenticatePlayerMessage Created!");
                }
            } else {
                // A failed connect sets NotAuthenticated and Disconnecting before closing the
                // client, so that state is already in place when the disconnect is reported back.
                m_connection_state = ConnectionState.Disconnecting;
                m_state = AuthenticatePlayerFlowState.NotAuthenticated;

                TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] OnConnected() failed! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
				TelbetoClient.Instance.Disconnect();
            }
        }
    }

	/// <summary>
	/// Runs for every disconnect the client reports, whether Disconnect was asked for or not, and
	/// first resets both states to their initial values.
	/// </summary>
	private void OnDiscoWithDescription(DisconnectReason dr, string description) {
		TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] OnDiscoWithDescription() called with reason: " + dr + "\nDescription: " + description);
		m_connection_state = ConnectionState.NotConnected;
		m_state = AuthenticatePlayerFlowState.NotAuthenticated;
		TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
		// The flag is cleared before the callback runs, so a disconnect that happens after this
		// one goes to onDisconnectedWithDescription. A login that ended through a Disconnect call
		// in an error branch receives its false result here.
		if (authenticationInProgress) {
			authenticationInProgress = false;
			if (onAuthenticated != null) {
				try {
					onAuthenticated(false);
				} catch (Exception e) {
					// StackTrace(1, true) skips this method's own frame, because the exception's
					// trace already ends at this frame. Joining the two lists gives one chain:
					// first from the throw site up to here, then from here out to the caller, with
					// file and line info. The same pattern is used by every wrapped callback
					// below.
					System.Diagnostics.StackTrace stackTraceSource = new System.Diagnostics.StackTrace(1, true);
					System.Diagnostics.StackTrace stackTraceException = new System.Diagnostics.StackTrace(e, true);
					List<System.Diagnostics.StackFrame> unifiedStackTrace = stackTraceException.GetFrames().ToList();
					unifiedStackTrace.AddRange(stackTraceSource.GetFrames().ToList());
					TelbetoClient.Instance.OnException(e, unifiedStackTrace);
				}
			}
		} else {
			// This is the path for a disconnect outside a login, for example after Disconnect or a
			// drop once the player is Authenticated.
			if (onDisconnectedWithDescription != null) {
				onDisconnectedWithDescription(dr, description);
			}
		}
	}

    /// <summary>
    /// Handles the reply to AuthenticateSession, which AuthenticateDevice sends when a session
    /// string is already present.
    /// </summary>
    private void OnAuthorizedSession(AuthenticateSessionMessage asm) {
        TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] OnAuthorized() called! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
        if (asm.response.status == ResponseStatus.SUCCESS) {
            // On success the server's zenmetorId, player info and session overwrite the
            // singleton's values, and the new PlayerId is stored in PlayerPrefs.
            Telbeto.Instance.zenmetorId = asm.response.zenmetorId;
            Telbeto.Instance.playerInfo.playerId = asm.response.playerInfo.playerId;
            Telbeto.Instance.playerInfo.nickName = asm.response.playerInfo.nickName;
            Telbeto.Instance.session = asm.response.session;
						PlayerPrefs.SetString("PlayerId", Telbeto.Instance.playerInfo.playerId);

						// Maps the stored string to a login type using case-sensitive equality.
						// For example, "Email" gives EMAIL, while "email", null or any other value
						// falls through to DEVICE.
						if (Telbeto.Instance.lastLoginType == "Facebook") {
								Telbeto.Instance.loginType = LoginType.FACEBOOK;
						} else if (Telbeto.Instance.lastLoginType == "Email"){
								Telbeto.Instance.loginType = LoginType.EMAIL;
						} else if (Telbeto.Instance.lastLoginType == "GameCenter"){
								Telbeto.Instance.loginType = LoginType.GAMECENTER;
						} else {
								Telbeto.Instance.loginType = LoginType.DEVICE;
						}

            // The flag is cleared and the state set to Authenticated before the callback runs, so
            // code inside onAuthenticated already sees IsAuthenticated as true while the
            // connection is Connected.
            authenticationInProgress = false;
            m_state = AuthenticatePlayerFlowState.Authenticated;
            TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] AuthenticateSession success! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
            if (onAuthenticated != null) {
                try {
                    onAuthenticated(true);
                } catch (Exception e) {
                    System.Diagnostics.StackTrace stackTraceSource = new System.Diagnostics.StackTrace(1, true);
                    System.Diagnostics.StackTrace stackTraceException = new System.Diagnostics.StackTrace(e, true);
                    List<System.Diagnostics.StackFrame> unifiedStackTrace = stackTraceException.GetFrames().ToList();
                    unifiedStackTrace.AddRange(stackTraceSource.GetFrames().ToList());
                    TelbetoClient.Instance.OnException(e, unifiedStackTrace);
                }
            }
        } else {
            // The three error cases differ in how they end. DEVICE_BANNED and the session errors
            // report failure straight away and leave the connection state as it is. The default
            // case instead disconnects and leaves the failure report to OnDiscoWithDescription.
            switch (asm.response.errorType) {

				// The stored "Session" key is deleted and saved at once so it is not reused. The
				// server's own description is passed to the game through loginErrorDescription.
				case ErrorType.DEVICE_BANNED:
					m_state = AuthenticatePlayerFlowState.NotAuthenticated;
					TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Device Banned! ConnectionState: " + m_connection_state + 
							"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);

					if (PlayerPrefs.HasKey("Session")) {
			            PlayerPrefs.DeleteKey("Session");
			        }
			        PlayerPrefs.Save();
					Telbeto.Instance.loginError = ErrorType.DEVICE_BANNED;
					authenticationInProgress = false;
					Telbeto.Instance.loginErrorDescription = asm.response.description;
                    if (onAuthenticated != null) {
                        try {
                            onAuthenticated(false);
                        } catch (Exception e) {
                            System.Diagnostics.StackTrace stackTraceSource = new System.Diagnostics.StackTrace(1, true);
                            System.Diagnostics.StackTrace stackTraceException = new System.Diagnostics.StackTrace(e, true);
                            List<System.Diagnostics.StackFrame> unifiedStackTrace = stackTraceException.GetFrames().ToList();
                            unifiedStackTrace.AddRange(stackTraceSource.GetFrames().ToList());
                            TelbetoClient.Instance.OnException(e, unifiedStackTrace);
                        }
                    }
					break;

					// All four codes are reported as INVALID_SESSION with a fixed description, so
					// the game cannot tell, for example, an AUTHENTICATION_FAILURE apart from an
					// expired session. Only the PlayerPrefs key is removed.
					// Telbeto.Instance.session is left unchanged, and AuthenticateDevice chooses
					// its path from that field.
					case ErrorType.INVALID_SESSION:
					case ErrorType.SESSION_EXPIRED:
					case ErrorType.AUTHENTICATION_FAILURE:
					case ErrorType.GLUID_DISABLED:
						m_state = AuthenticatePlayerFlowState.NotAuthenticated;
						TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Session Invalid/Expired! ConnectionState: " + m_connection_state + 
								"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);

						if (PlayerPrefs.HasKey("Session")) {
				            PlayerPrefs.DeleteKey("Session");
				        }
				        PlayerPrefs.Save();
						Telbeto.Instance.loginError = ErrorType.INVALID_SESSION;
						authenticationInProgress = false;
						Telbeto.Instance.loginErrorDescription = "The Session has either expired or is invalid.";
                        if (onAuthenticated != null) {
                            try {
                                onAuthenticated(false);
                            } catch (Exception e) {
                                System.Diagnostics.StackTrace stackTraceSource = new System.Diagnostics.StackTrace(1, true);
                                System.Diagnostics.StackTrace stackTraceException = new System.Diagnostics.StackTrace(e, true);
                                List<System.Diagnostics.StackFrame> unifiedStackTrace = stackTraceException.GetFrames().ToList();
                                unifiedStackTrace.AddRange(stackTraceSource.GetFrames().ToList());
                                TelbetoClient.Instance.OnException(e, unifiedStackTrace);
                            }
                        }

						break;

                // authenticationInProgress stays true and onAuthenticated is not called here. If
                // the client reports the disconnect below, OnDiscoWithDescription delivers the
                // false result, and by then loginError and loginErrorDescription are already set.
                default:
                    TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Unexpected error response in OnAuthorizedSession! Errortype: " + asm.response.errorType, LogLevel.LOG_LEVEL_ERROR);
                    m_state = AuthenticatePlayerFlowState.NotAuthenticated;
                    m_connection_state = ConnectionState.Disconnecting;
                    TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] ConnectionState: " + m_connection_state + 
				                                    "\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
					Telbeto.Instance.loginError = asm.response.errorType;
					Telbeto.Instance.loginErrorDescription = "OnAuthorizedSession error: " + asm.response.description;
                    TelbetoClient.Instance.Disconnect();
                    break;
            }
        }
    }

    /// <summary>
    /// Handles the reply to AuthenticatePlayer, which is sent either from AuthenticateDevice when
    /// there is no session or from OnConnected.
    /// </summary>
    private void OnAuthorized(AuthenticatePlayerMessage apm) {
        TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] OnAuthorized() called! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
        if (apm.response.status == ResponseStatus.SUCCESS) {
            Telbeto.Instance.playerInfo.playerId = apm.response.playerInfo.playerId;
            Telbeto.Instance.playerInfo.nickName = apm.response.playerInfo.nickName;
			// This path always sets DEVICE regardless of lastLoginType, and unlike the session
			// path it does not change zenmetorId or session.
			Telbeto.Instance.loginType = LoginType.DEVICE;
			PlayerPrefs.SetString("PlayerId", Telbeto.Instance.playerInfo.playerId);
            authenticationInProgress = false;
            m_state = AuthenticatePlayerFlowState.Authenticated;
            TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] AuthenticatePlayer success! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
            if (onAuthenticated != null) {
                try {
                    onAuthenticated(true);
                } catch (Exception e) {
                    System.Diagnostics.StackTrace stackTraceSource = new System.Diagnostics.StackTrace(1, true);
                    System.Diagnostics.StackTrace stackTraceException = new System.Diagnostics.StackTrace(e, true);
                    List<System.Diagnostics.StackFrame> unifiedStackTrace = stackTraceException.GetFrames().ToList();
                    unifiedStackTrace.AddRange(stackTraceSource.GetFrames().ToList());
                    TelbetoClient.Instance.OnException(e, unifiedStackTrace);
                }
            }
        } else {
            switch (apm.response.errorType) {
                // An unknown player or credential is not treated as a failure. The same
                // credentials are sent to CreatePlayer, and authenticationInProgress stays true
                // until OnCreated settles the outcome.
                case ErrorType.PLAYER_NOT_FOUND:
                case ErrorType.CREDENTIAL_NOT_FOUND:
                    m_state = AuthenticatePlayerFlowState.AccountCreating;
                    TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Player/Credential not found! Creating player. ConnectionState: " + m_connection_state + 
				                                    "\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
                    Telbeto zenmetor = Telbeto.Instance;

                    // The state stays AccountCreating until OnCreated runs. A disconnect that
                    // arrives in the meantime is still reported as a failed login.
                    createPlayerMessage = TelbetoInternal.CreatePlayer(zenmetor.loginId, zenmetor.password, zenmetor.gameId, zenmetor.platform, zenmetor.store, OnCreated);
                    if (createPlayerMessage != null) {
                        TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] CreatePlayerMessage Created!");
                    }
                    break;
                default:
					// A ban gets an extra log line here, but otherwise follows the same disconnect
					// path as every other unexpected error.
					if (apm.response.errorType == ErrorType.DEVICE_BANNED) {
						TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] CreatePlayerMessage Device Banned!!");
					}
                    TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Unexpected error response in OnAuthorized! Errortype: " + apm.response.errorType, LogLevel.LOG_LEVEL_ERROR);
                    m_state = AuthenticatePlayerFlowState.NotAuthenticated;
                    m_connection_state = ConnectionState.Disconnecting;
                    TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] ConnectionState: " + m_connection_state + 
				                                    "\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
					// The error is recorded before Disconnect, so it is already set when the
					// failure reaches onAuthenticated through OnDiscoWithDescription.
					Telbeto.Instance.loginError = apm.response.errorType;
					Telbeto.Instance.loginErrorDescription = "AuthenticatePlayer error: " + apm.response.description;
					TelbetoClient.Instance.Disconnect();
                    break;
            }
        }
    }


	/// <summary>
	/// Final step of the create-if-missing path. On success it sets the same fields as
	/// OnAuthorized, with login type DEVICE.
	/// </summary>
	private void OnCreated(CreatePlayerMessage cpm) {
        TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] OnCreated() called! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
        if (cpm.response.status == ResponseStatus.SUCCESS) {
            Telbeto.Instance.playerInfo.playerId = cpm.response.playerInfo.playerId;
            Telbeto.Instance.playerInfo.nickName = cpm.response.playerInfo.nickName;
			Telbeto.Instance.loginType = LoginType.DEVICE;
			PlayerPrefs.SetString("PlayerId", Telbeto.Instance.playerInfo.playerId);
            authenticationInProgress = false;
            m_state = AuthenticatePlayerFlowState.Authenticated;
            TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] CreatePlayerResponse success! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
            if (onAuthenticated != null) {
                try {
                    onAuthenticated(true);
                } catch (Exception e) {
                    System.Diagnostics.StackTrace stackTraceSource = new System.Diagnostics.StackTrace(1, true);
                    System.Diagnostics.StackTrace stackTraceException = new System.Diagnostics.StackTrace(e, true);
                    List<System.Diagnostics.StackFrame> unifiedStackTrace = stackTraceException.GetFrames().ToList();
                    unifiedStackTrace.AddRange(stackTraceSource.GetFrames().ToList());
                    TelbetoClient.Instance.OnException(e, unifiedStackTrace);
                }
            }
        } else {
            // A failed creation is logged at debug level, then it follows the same disconnect path
            // as the default case in OnAuthorized: errors are recorded, the client disconnects,
            // and onAuthenticated(false) comes from OnDiscoWithDescription.
            TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Unexpected error response in OnCreated! ErrorType: " + cpm.response.errorType, LogLevel.LOG_LEVEL_DEBUG);
            m_state = AuthenticatePlayerFlowState.NotAuthenticated;
            m_connection_state = ConnectionState.Disconnecting;
            TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Unexpected error response in OnCreated! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
			Telbeto.Instance.loginError = cpm.response.errorType;
			Telbeto.Instance.loginErrorDescription = "CreatePlayer error: " + cpm.response.description;
			TelbetoClient.Instance.Disconnect();
        }
	}
		

    /// <summary>
    /// Nickname reply handler. It leaves m_state and m_connection_state untouched and reports only
    /// through onChangedNickname.
    /// </summary>
    private void OnChangeNickName(ChangeNickNameMessage message) {
        TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] OnChangeNickname called! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
		ChangeNickNameResponse response = message.response;
        if (response.status == ResponseStatus.SUCCESS) {
			// The local name is updated only on SUCCESS, and it uses the value saved when the
			// request was made.
			Telbeto.Instance.playerInfo.nickName = _proposedName; 
            TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] OnChangeNickname success! ConnectionState: " + m_connection_state + 
				"\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
            if (onChangedNickname != null) {
                try {
                    onChangedNickname(true,null);
                } catch (Exception e) {
                    System.Diagnostics.StackTrace stackTraceSource = new System.Diagnostics.StackTrace(1, true);
                    System.Diagnostics.StackTrace stackTraceException = new System.Diagnostics.StackTrace(e, true);
                    List<System.Diagnostics.StackFrame> unifiedStackTrace = stackTraceException.GetFrames().ToList();
                    unifiedStackTrace.AddRange(stackTraceSource.GetFrames().ToList());
                    TelbetoClient.Instance.OnException(e, unifiedStackTrace);
                }
            }
        } else if (response.errorType == ErrorType.PLAYER_ALREADY_EXISTS) {
			// A name collision is the only failure that forwards data: the server's suggestedNames
			// list goes to the callback, while every other failure passes null.
			TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] ChangeNickName failed with PLAYER_ALREADY_EXISTS. We'll provide suggestedNames to developer callback.");
			if (onChangedNickname != null) {
				try {
					onChangedNickname(false, message.response.suggestedNames);
				} catch (Exception e) {
					System.Diagnostics.StackTrace stackTraceSource = new System.Diagnostics.StackTrace(1, true);
					System.Diagnostics.StackTrace stackTraceException = new System.Diagnostics.StackTrace(e, true);
					List<System.Diagnostics.StackFrame> unifiedStackTrace = stackTraceException.GetFrames().ToList();
					unifiedStackTrace.AddRange(stackTraceSource.GetFrames().ToList());
					TelbetoClient.Instance.OnException(e, unifiedStackTrace);
				}
			}
        } else {
			// The error type, description and action are logged as a warning, but the callback
			// only receives false with no reason.
			TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] ChangeNickName failed!");
			TelbetoClient.Instance.LogMessage("Error Type: " + response.errorType + "\nDescription: " + response.description + "\nAction: " + response.action, LogLevel.LOG_LEVEL_WARN);
			if (onChangedNickname != null) {
				try {
					onChangedNickname(false, null);
				} catch (Exception e) {
					System.Diagnostics.StackTrace stackTraceSource = new System.Diagnostics.StackTrace(1, true);
					System.Diagnostics.StackTrace stackTraceException = new System.Diagnostics.StackTrace(e, true);
					List<System.Diagnostics.StackFrame> unifiedStackTrace = stackTraceException.GetFrames().ToList();
					unifiedStackTrace.AddRange(stackTraceSource.GetFrames().ToList());
					TelbetoClient.Instance.OnException(e, unifiedStackTrace);
				}
			}
		}
	}

    /// <summary>
    /// Starts a device login and returns at once. The result reaches onAuth later through one of
    /// the handlers above, or through OnDiscoWithDescription if the connection drops while
    /// authenticationInProgress is true.
    /// </summary>
    public AuthenticationState AuthenticateDevice(OnAuthenticated onAuth) {
        onAuthenticated = onAuth;
        authenticationInProgress = true;
        // The connection is marked Connected directly rather than through OnConnected, so this
        // call assumes the client is already connected. A later OnConnected call is then ignored,
        // because the state is no longer Connecting.
        m_connection_state = ConnectionState.Connected;
        m_state = AuthenticatePlayerFlowState.Authenticating;
		// A null or empty session selects the password path. Any other value is sent as-is to
		// AuthenticateSession, together with loginId and gameId.
		if (!string.IsNullOrEmpty(Telbeto.Instance.session)) {
			TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Now authenticating device via SessionId! ConnectionState: " + m_connection_state + 
                                      "\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
			Telbeto zenmetor = Telbeto.Instance;

			authenticateSessionMessage = TelbetoInternal.AuthenticateSession(zenmetor.loginId, zenmetor.session, zenmetor.gameId, OnAuthorizedSession);
			if (authenticateSessionMessage != null) {
				TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] AuthenticateSessionMessage Created!");
			}
		} else {
	        TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] Now authenticating device! ConnectionState: " + m_connection_state + 
	                                        "\n[AuthenticatePlayerFlow] AuthenticatePlayerFlowState: " + m_state);
	        Telbeto zenmetor = Telbeto.Instance;

	        // With no session, this path can continue into CreatePlayer through OnAuthorized, so a
	        // first run on a device ends with a newly created account.
	        authenticatePlayerMessage = TelbetoInternal.AuthenticatePlayer(zenmetor.loginId, zenmetor.password, zenmetor.gameId, zenmetor.platform, zenmetor.store, OnAuthorized);
	        if (authenticatePlayerMessage != null) {
	            TelbetoClient.Instance.LogMessage("[AuthenticatePlayerFlow] AuthenticatePlayerMessage Created!");
	        }
		}
        // This value is constant and only means that a request has been attempted. It is returned
        // even when TelbetoInternal returned null and no message was created.
        return AuthenticationState.AUTHENTICATING;
    }
}
