/*
 * Configures and drives the client session singleton on top of TelbetoClient.Instance. Setup builds
 * the load-balancer URI from the endpoint stage, the game id and the environment number, records
 * the device platform, and wires the log, exception and disconnect callbacks. It also turns on
 * compression and encryption, as far as the server permits them. The public init overloads record
 * the store and any load-balancer override before the private InitTelbeto runs, and apply encryption
 * or compression opt-outs after it, because InitTelbeto switches both on. Disconnects go through
 * authenticatePlayerFlow, and the completion handler that is passed decides which callback fires;
 * every handler resets loginType to NONE. Reset chains an internal disconnect into a reconnect,
 * and the login entry points hand off to the single-argument Login.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;


namespace zenmetor.Telbeto 
{
	public sealed partial class TelbetoImpl : Telbeto 
	{
		////
		// Authorization
		////
		public AuthenticatePlayerFlow authenticatePlayerFlow;

		////
		// Login
		////
		private OnLoginDelegate callersOnLogin;
		private OnLogoutDelegate callersOnLogout;
		/// <summary>
		/// Caller-supplied disconnect handler set by InitTelbeto. Client-initiated and unexpected
		/// disconnects forward their reason and description to it, and a failed reconnect during
		/// Reset reports NetworkError through it.
		/// </summary>
		public TelbetoClient.OnDisconnectedDelegateWithDescription onDisconnectedToClient;
		/// <summary>
		/// Holds the delegate passed to DisconnectInternal until
		/// OnDisconnectedInternalWithDescription runs it. Each call overwrites it, so only the
		/// latest caller is notified.
		/// </summary>
		private OnDisconnectedDelegateInternal onDisconnectedInternal;
		/// <summary>
		/// Set by Reset before any disconnect starts, so that OnConnectedForReset can report the
		/// reconnect outcome once the chain completes.
		/// </summary>
		private OnResetDelegate onResetInternal;
		private OnLogoutDelegate onLogoutEmailInternal;
		private OnLogoutDelegate onLogoutFacebookInternal;
		private OnLogoutDelegate onLogoutGameCenterInternal;

		// Settings for login
		private LoginFacebookFlow.OnFacebookLoginCompleteDelegate callersOnLoginFacebook;
		private LoginEmailFlow.OnEmailLoginCompleteDelegate callersOnLoginEmail;
		private LoginGameCenterFlow.OnGameCenterLoginCompleteDelegate callersOnLoginGameCenter;
		private string loginEmailEmailAddress;
		private string loginEmailPassword;
		private string loginGameCenterId;

		////
		// Register
		////
		private LoginFacebookFlow.OnFacebookLoginCompleteDelegate callersOnRegisterFacebook;
		private LoginEmailFlow.OnEmailLoginCompleteDelegate callersOnRegisterEmail;
		private LoginGameCenterFlow.OnGameCenterLoginCompleteDelegate callersOnRegisterGameCenter;
		private string registerEmailEmailAddress;
		private string registerEmailPassword;
		private string registerGameCenterId;

		////
		// Associate
		////
		private LoginFacebookFlow.OnFacebookLoginCompleteDelegate callersOnAssociateFacebook;
		private LoginEmailFlow.OnEmailLoginCompleteDelegate callersOnAssociateEmail;
		private LoginGameCenterFlow.OnGameCenterLoginCompleteDelegate callersOnAssociateGameCenter;
		private string associateEmailEmailAddress;
		private string associateEmailPassword;
		private string associateGameCenterId;

		////
		// New/Refactored login Process
		////
		private bool newLoginMethod = false;
		public string rawPassword;

		////
		// Facebook
		////
		// Temp variable to hold description in case of an error.
		private LoginFacebookFlow loginFacebookFlow;
		ErrorType registerFacebookError;
		string registerFacebookErrorDescription;
		ErrorType associateFacebookError;
		string associateFacebookErrorDescription;

		////
		// Game Center
		////
		private LoginGameCenterFlow loginGameCenterFlow;
		ErrorType registerGameCenterError;
		string registerGameCenterErrorDescription;
		ErrorType associateGameCenterError;
		string associateGameCenterErrorDescription;


		////
		// Email
		////
		private LoginEmailFlow loginEmailFlow;
		ErrorType registerEmailError;
		string registerEmailErrorDescription;
		ErrorType associateEmailError;
		string associateEmailErrorDescription;


		////
		// Get UTC Time
		////
		private GetCurrentUTCTimeMessage getCurrentUTCTimeMessage;
		GetCurrentUTCTimeMessage.OnResponse callersUTCTimeDelegate;
		float? callersUTCTimeTimeout;


		////
		// Forgot password via email flow
		////
		private ForgotEmailPasswordMessage forgotEmailPasswordMessage;
		ForgotEmailPasswordMessage.OnResponse callersForgotEmailDelegate;
		float? callersForgotEmailTimeout;


		////
		// Update email/password
		////
		private UpdateEmailPasswordMessage updateEmailPasswordMessage;
		UpdateEmailPasswordMessage.OnResponse callersUpdateEmailDelegate;
		float? callersUpdateEmailTimeout;

		////
		// Custom Server
		////
		OnCustomGameServerNotification onCustomGameServer;

		////
		// Chat Server
		////
		OnReceivePrivateMessageNotification onReceivePrivateMessage;
		OnReceiveRoomMessageNotification onReceiveRoomMessage;
		public OnRoomChangeNotification onRoomChange;

		////
		// Social Server
		///
		OnBroadcastEdgeUserGroupsNotification onBroadcastEdgeUserGroups; 
		OnJoinEdgeUserGroupNotification onJoinEdgeUserGroup;
		OnGroupAttributesModifiedNotification onGroupAttributesModified;
		OnGroupInviteNotification onGroupInvite;
		OnGroupMembershipModifiedNotification onGroupMembershipModified;
		OnGroupStateModifiedNotification onGroupStateModified;


		////
		// Mail Server
		///
		OnMailMessageNotification onMailMessage;

		#region "Intitialization"
		/// <summary>
		/// Private, so the only instance is the one that Instance creates.
		/// </summary>
		private TelbetoImpl() {}

		/// <summary>
		/// Lock object used only to guard the first creation in Instance.
		/// </summary>
		private static readonly object _instanceMutex = new object();
		private static TelbetoImpl _instance = null;
		public static TelbetoImpl Instance
		{
			get 
			{
				// Double-checked creation: the outer test skips the lock once an instance exists,
				// and the inner test stops two threads that both saw null from each building an
				// instance.
				if (_instance == null)
				{
					lock(_instanceMutex)
					{
						if (_instance == null) 
                        {
							_instance = new TelbetoImpl();
                        }
					}
				}

				return _instance;
			}
		}
		#endregion

		/// <summary>
		/// Per-tick pump forwarded to TelbetoClient. Any exception is written to the error log
		/// instead of propagating, so a failure in one tick never reaches the caller.
		/// </summary>
		public override void Think()
		{
			try
			{
				TelbetoClient.Instance.Think();
			}
			catch(Exception e)
            {
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
            }
		}

        public override bool UseWebSockets
        {
            get { return base.UseWebSockets; }
            set
            {
				// Only a request for true logs the warning; the value is still stored both on the
				// base class and on TelbetoClient.
				if(value)
					TelbetoClient.Instance.LogMessage("[TelbetoImpl] Telbeto doesn't currently support WebSockets, so this will revert to a Raw socket protocol",LogLevel.LOG_LEVEL_WARN);
                base.UseWebSockets = value;
                TelbetoClient.Instance.UseWebSockets = value;
            }
        }

        public override bool encryption
        {
            get { return base.encryption;  }
            set 
            {
                // Server permission overrides the caller: with allowEncryption false, setting true
                // stores false. When permission is granted, the change is logged only if the new
                // value differs from the stored one.
                if (TelbetoClient.Instance.allowEncryption == true)
                {
                    if (value != base.encryption)
                    {
                        TelbetoClient.Instance.LogMessage("[TelbetoImpl] Setting encryption flag to " + value, LogLevel.LOG_LEVEL_WARN);
                    }
                    base.encryption = value;
                }
                else
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Server has set allowEncryption to false, so we will not allow encryption from client ", LogLevel.LOG_LEVEL_WARN);
                    base.encryption = false;
                }
            }
        }

        public override bool compression
        {
            get { return base.compression; }
            set 
            {
                // Same rule as encryption: if allowCompression is false, the stored flag becomes
                // false whatever value was requested.
                if (TelbetoClient.Instance.allowCompression == true)
                {
                    if( value != base.compression )
                    {
                        TelbetoClient.Instance.LogMessage("[TelbetoImpl] Setting compression flag to " + value, LogLevel.LOG_LEVEL_WARN);
                    }
                    base.compression = value;
                }
                else
                {
                    TelbetoClient.Instance.LogMessage("[TelbetoImpl] Server has set allowCompression to false, so we will not allow compression from client ", LogLevel.LOG_LEVEL_WARN);
                    base.compression = false;
                }
            }
        }

		/// <summary>
		/// Core setup shared by both public overloads. It wires the callbacks into TelbetoClient,
		/// creates the flow objects and builds edgeDistribtorUri, then detects the platform. It
		/// adopts the computed URI only if no load-balancer URL is already set.
		/// </summary>
		private void InitTelbeto(string gameId, FacebookWrapper facebookWrapper, TelbetoClient.OnLogMessageDelegate onLogMessage, TelbetoClient.OnDisconnectedDelegateWithDescription onDisconnected, TelbetoClient.OnExceptionDelegate onException, Endpoint endpoint, int environmentNum) 
		{
			onDisconnectedToClient = onDisconnected;
			// A null host and a port of -1 mean no edge address is set; in this class, only
			// TestSetEdgeUri fills them.
			TelbetoClient.Instance.host = null;
			TelbetoClient.Instance.port = -1;
			TelbetoClient.Instance.OnUtcHeartbeat = OnUtcHeartbeat;
			TelbetoClient.Instance.OnLogMessage = onLogMessage;
			TelbetoClient.Instance.OnException = onException;
		    
            // Copies the base-class value across, so the client matches it even if the
            // UseWebSockets setter was never called.
            TelbetoClient.Instance.UseWebSockets = base.UseWebSockets;
			_facebookWrapper = facebookWrapper;
			RegisterNotifications();
			// Both flags go through the setters above, so they end up true only where the server
			// allows them; the public overloads may switch them off afterwards.
			compression = true;
			encryption = true;

			_gameId = gameId;

			authenticatePlayerFlow = new AuthenticatePlayerFlow();
			// Unexpected disconnects reported by the flow are routed to the handler that forwards
			// them to onDisconnectedToClient.
			authenticatePlayerFlow.onDisconnectedWithDescription = OnDisconnectedUninitiatedWithDescription;

			loginFacebookFlow = new LoginFacebookFlow();
			loginEmailFlow = new LoginEmailFlow();
			loginGameCenterFlow = new LoginGameCenterFlow();

			// Each case sets only the stage-specific part. The product name is prefixed below, and
			// the short forms also get a host suffix appended.
			switch(endpoint)
			{

				case Endpoint.LOCAL:
					Config.edgeDistribtorUri = "lb.local.backend.example:8015/edgeServer";
					break;

				case Endpoint.STAGE1:
					Config.edgeDistribtorUri = "lb.stage1.backend.example:8015/edgeServer";
					break;

				case Endpoint.STAGE2:
					Config.edgeDistribtorUri = "lb.stage2.backend.example:8015/edgeServer";
					break;
				case Endpoint.PREPROD:
					Config.edgeDistribtorUri = "preprod-lb.backend.example:8015/edgeServer";
					break;

				case Endpoint.DEV:
					Config.edgeDistribtorUri = "lb.dev";
					break;

				case Endpoint.TEST:
					Config.edgeDistribtorUri = "lb.test";
					break;

				case Endpoint.LOAD:
					Config.edgeDistribtorUri = "lb.load";
					break;

				case Endpoint.CERT:
					Config.edgeDistribtorUri = "lb.cert";
					break;
				case Endpoint.SUBMISSION:
					Config.edgeDistribtorUri = "lb.sub";
					break;
				case Endpoint.PROD:
				// Any unlisted endpoint value falls through to the production prefix.
				default:
					Config.edgeDistribtorUri = "lb.prod";
					break;
			}

			// The product name is the third dot-separated part of gameId, so gameId needs at least
			// three parts or RemoveRange throws. Example: a.b.game.x leaves [game, x] after two
			// parts are removed, which gives productName game.
			var gameIdParts = gameId.Split('.').ToList();
			gameIdParts.RemoveRange(0,2);
			var gameIdArray = gameIdParts.ToArray();
			var productName = gameIdArray[0];
			Config.edgeDistribtorUri = productName + "." + Config.edgeDistribtorUri;

			// Only the short-form stages get the shared host suffix; the four excluded stages
			// already hold a full host and path. An environmentNum of 2 or more goes before the
			// suffix, so DEV with 3 gives game.lb.dev3 plus the suffix, while 0 or 1 adds no
			// number.
			if(endpoint != Endpoint.STAGE1 && endpoint != Endpoint.STAGE2 && endpoint != Endpoint.PREPROD && endpoint != Endpoint.LOCAL)
			{
				if(environmentNum >= 2)
				{
					Config.edgeDistribtorUri = Config.edgeDistribtorUri + environmentNum + ".backend.example:8015/edgeServer";
				}
				else
				{
					Config.edgeDistribtorUri = Config.edgeDistribtorUri + ".backend.example:8015/edgeServer";
				}
			}

			// Sets platform on Telbeto.Instance from Unity's runtime platform. Editors count as
			// their desktop platform, and anything unlisted becomes UNKNOWN.
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) 
			{
				Telbeto.Instance.platform = PlatformType.PC;
			} 
			else if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor) 
			{
				Telbeto.Instance.platform = PlatformType.MAC;
			} 
			else if (Application.platform == RuntimePlatform.Android) 
			{
				Telbeto.Instance.platform = PlatformType.ANDROID;
			} 
			else if (Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				Telbeto.Instance.platform = PlatformType.IOS;
			} 
			else if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
            {
				Telbeto.Instance.platform = PlatformType.WEB;
			} 
			else 
			{
				Telbeto.Instance.platform = PlatformType.UNKNOWN;
			}
		    
            // The scheme is added last, after all the host pieces have been joined.
            Config.edgeDistribtorUri = "http://" + Config.edgeDistribtorUri;

            // A URL set before this call, for example by the loadBalancerUrl overload, wins over
            // the computed one; only a null or empty value is replaced.
            if ( String.IsNullOrEmpty( TelbetoClient.Instance.loadBalancerUrl ) == true )
            {
                TelbetoClient.Instance.loadBalancerUrl = Config.edgeDistribtorUri;
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Telbeto SLOBBER (Load Balancer) URL: " + TelbetoClient.Instance.loadBalancerUrl, LogLevel.LOG_LEVEL_INFO);
            }
            else
            {
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Telbeto SLOBBER (Load Balancer) URL - using override URL from TestSetLoadBalancerUrl: " + TelbetoClient.Instance.loadBalancerUrl, LogLevel.LOG_LEVEL_WARN);
            }
			TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Telbeto initialized.", LogLevel.LOG_LEVEL_INFO);
        }

		/// <summary>
		/// The store is recorded before core setup. The encryption and compression opt-outs are
		/// applied after it, because InitTelbeto turns both flags on and would undo an earlier false.
		/// Passing true leaves whatever the server permission allowed.
		/// </summary>
		public override void InitTelbeto(string gameId, FacebookWrapper facebookWrapper, TelbetoClient.OnLogMessageDelegate onLogMessage, TelbetoClient.OnDisconnectedDelegateWithDescription onDisconnected, TelbetoClient.OnExceptionDelegate onException, Endpoint endpoint, int environmentNum, string store = null, bool enableEncryption = true, bool enableCompression = true) 
		{
			if(store != null)
			{
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] StoreType has been set! StoreType: " + 
												 store + " PlatformType: " +  Application.platform, 
												 LogLevel.LOG_LEVEL_INFO);
				Telbeto.Instance.store = store;
			}

			InitTelbeto(gameId, facebookWrapper, onLogMessage, onDisconnected, onException, endpoint, environmentNum);

			if (!enableEncryption) {
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] enableEncryption manually set to: " + enableEncryption, LogLevel.LOG_LEVEL_WARN);
				encryption = enableEncryption;
			}

			if (!enableCompression) {
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] enableCompression manually set to: " + enableCompression, LogLevel.LOG_LEVEL_WARN);
				compression = enableCompression;
			}
		}

        /// <summary>
        /// Uses a caller-given load-balancer URL instead of the computed one. The URL is stored
        /// before InitTelbeto, so the empty check there keeps it. The PROD URI with environment 1 is
        /// still built, but it is adopted only when loadBalancerUrl is null or empty.
        /// </summary>
        public override void InitTelbeto(string gameId, FacebookWrapper facebookWrapper, TelbetoClient.OnLogMessageDelegate onLogMessage, TelbetoClient.OnDisconnectedDelegateWithDescription onDisconnected, TelbetoClient.OnExceptionDelegate onException, string loadBalancerUrl, string store = null, bool enableEncryption = true, bool enableCompression = true)
        {
			if (store != null) 
			{
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] StoreType has been set! StoreType: " + 
					store + " PlatformType: " + Application.platform, 
					LogLevel.LOG_LEVEL_INFO);
				Telbeto.Instance.store = store;
			}

			if (!string.IsNullOrEmpty(loadBalancerUrl)) {
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] SLOBBER Url manually set to " + loadBalancerUrl, LogLevel.LOG_LEVEL_WARN);
                TelbetoClient.Instance.loadBalancerUrl = loadBalancerUrl;
			}

			InitTelbeto(gameId, facebookWrapper, onLogMessage, onDisconnected, onException, Endpoint.PROD, 1);
			
			if (!enableEncryption) {
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] enableEncryption manually set to: " + enableEncryption, LogLevel.LOG_LEVEL_WARN);
				encryption = enableEncryption;
			}
			
			if (!enableCompression) {
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] enableCompression manually set to: " + enableCompression, LogLevel.LOG_LEVEL_WARN);
				compression = enableCompression;
			}
		}

		/// <summary>
		/// Points the client straight at a fixed edge host and port, and sets redBlackLoginComplete
		/// to true alongside them.
		/// </summary>
		public override void TestSetEdgeUri(string testUri, int testPort)
		{
			TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Edge Uri manually set to " + testUri + ":" + testPort + "\n**** ONLY USE FOR TESTING! DO NOT PUSH TO PRODUCTION! ***", LogLevel.LOG_LEVEL_WARN);
			TelbetoClient.Instance.redBlackLoginComplete = true;
			TelbetoClient.Instance.host = testUri;
			TelbetoClient.Instance.port = testPort;
		}

		#region Login/Logout
		// Clean up our last login type & session data upon Silent Login.
		// We want to obliterate this stuff if we run into an error upon Silent Login,
		// then upon re-connect, we won't try and Silent Login again, but proceed to the LoginUnknown flow.
		public override void ClearLastLoginHistory()
		{
			// Each key is deleted only if it exists. Save then writes the deletions to disk at
			// once instead of leaving them until Unity saves on quit.
			TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Erasing LastLoginType and Session keys from PlayerPrefs...", LogLevel.LOG_LEVEL_DEBUG);
			if (PlayerPrefs.HasKey("LastLoginType")) 
			{
				PlayerPrefs.DeleteKey("LastLoginType");
			}
			if (PlayerPrefs.HasKey("Session")) 
			{
				PlayerPrefs.DeleteKey("Session"); 
			}

			if (PlayerPrefs.HasKey("TelbetoLoginId")) 
			{
                PlayerPrefs.DeleteKey("TelbetoLoginId");
			}
            if (PlayerPrefs.HasKey("PlayerId")) 
			{
                PlayerPrefs.DeleteKey("PlayerId");
			}

			PlayerPrefs.Save();
		}

		/// <summary>
		/// When connected, the flow disconnects and then calls OnDisconnectedByClient. When not
		/// connected, that handler is called at once with ClientInitiated, so the caller's
		/// disconnect callback fires in both cases.
		/// </summary>
		public override void Disconnect() 
		{
			try 
			{
				if (TelbetoClient.Instance.IsConnected()) 
				{
					TelbetoClient.Instance.LogMessage ("[TelbetoImpl] DEPRECATED - Logout() should be used instead", LogLevel.LOG_LEVEL_WARN);
					authenticatePlayerFlow.Disconnect(OnDisconnectedByClient);
				} 
				else 
				{
					TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Disconnect called but we're already disconnected, trigger callback", LogLevel.LOG_LEVEL_DEBUG);
					OnDisconnectedByClient(DisconnectReason.ClientInitiated, "Already disconnected");
				}
			}
			catch(Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
            }
		}

		/// <summary>
		/// Clears loginType so that IsAuthenticated returns false, then forwards to the caller's
		/// handler. An exception thrown by that handler is reported through TelbetoClient.OnException
		/// rather than the error log.
		/// </summary>
		private void OnDisconnectedByClient(DisconnectReason dr, string description)
		{
			try
			{
				Telbeto.Instance.loginType = LoginType.NONE;
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Disconnected (client initiated)", LogLevel.LOG_LEVEL_INFO);
				// Call the delegate that TelbetoClient called us on.
				if(onDisconnectedToClient != null)
				{
					try
					{
						onDisconnectedToClient(dr, description);
					}
					catch(Exception e)
					{	
						// Joins the exception's own frames with the frames of this method's
						// callers (skipping this frame), so the report shows both where the
						// handler threw and how it was reached.
						var stackCurrent = new System.Diagnostics.StackTrace(1, true);
						var stackException = new System.Diagnostics.StackTrace(e, true);
						var stackFrames = stackException.GetFrames().ToList();
						stackFrames.AddRange(stackCurrent.GetFrames().ToList());
						TelbetoClient.Instance.OnException(e, stackFrames);
					}
				}
			}
			catch(Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
			}
		}

		/// <summary>
		/// The delegate is stored in both branches before any callback can run, because
		/// OnDisconnectedInternalWithDescription reads the field. In the already-disconnected
		/// branch, that handler runs synchronously.
		/// </summary>
		public void DisconnectInternal(TelbetoImpl.OnDisconnectedDelegateInternal callersDelegate)
		{
			try{
				if (TelbetoClient.Instance.IsConnected()) {
					TelbetoClient.Instance.LogMessage ("[TelbetoImpl] SDK initiated disconnect internally...", LogLevel.LOG_LEVEL_DEBUG);
					onDisconnectedInternal = callersDelegate;
					authenticatePlayerFlow.Disconnect(OnDisconnectedInternalWithDescription);
				} 
				else 
				{
					TelbetoClient.Instance.LogMessage ("[TelbetoImpl] DisconnectInternal called but we're already disconnected, trigger callback", LogLevel.LOG_LEVEL_DEBUG);
					onDisconnectedInternal = callersDelegate;
					OnDisconnectedInternalWithDescription(DisconnectReason.ClientInitiated, "Already disconnected");
				}
			}
			catch(Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
            }
		}
		
		/// <summary>
		/// Clears loginType and runs the stored internal delegate, which is OnDisconnectForReset
		/// when called from Reset. It then points the flow's unexpected-disconnect handler back at
		/// OnDisconnectedUninitiatedWithDescription; the caller's onDisconnectedToClient is not
		/// called on this path.
		/// </summary>
		private void OnDisconnectedInternalWithDescription(DisconnectReason dr, string description)
		{
			try
			{			
				Telbeto.Instance.loginType = LoginType.NONE;
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Disconnected internally with Description (SDK initiated)", LogLevel.LOG_LEVEL_DEBUG);
				if (onDisconnectedInternal != null) 
				{
					onDisconnectedInternal();
				}
				// Revert back to OnDisconnectedUninitiated
				authenticatePlayerFlow.onDisconnectedWithDescription = OnDisconnectedUninitiatedWithDescription;
			}
			catch(Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
			}
		}

		/// <summary>
		/// Handles disconnects that nobody requested. It clears loginType and passes the reason and
		/// description straight to onDisconnectedToClient, and any exception from that handler is
		/// reported through OnException.
		/// </summary>
		private void OnDisconnectedUninitiatedWithDescription(DisconnectReason dr, string description)
		{
			try
			{
				Telbeto.Instance.loginType = LoginType.NONE;
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Disconnected from Edge unexpectedly, triggering onDisconnectedToClient callback with reason.", LogLevel.LOG_LEVEL_DEBUG);
				// Call the delegate that TelbetoClient called us on.
				try
				{
					if (onDisconnectedToClient != null)
						onDisconnectedToClient(dr, description);
				}
				catch(Exception e)
				{
			
					var stackCurrent = new System.Diagnostics.StackTrace(1, true);
					var stackException = new System.Diagnostics.StackTrace(e, true);
					var stackFrames = stackException.GetFrames().ToList();
					stackFrames.AddRange(stackCurrent.GetFrames().ToList());
					TelbetoClient.Instance.OnException(e, stackFrames);
				}
			}
			catch(Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
            }
		}

		/// <summary>
		/// The chain runs DisconnectInternal, then OnDisconnectForReset, then Connect, and ends in
		/// OnConnectedForReset, which passes the outcome to onReset. onResetInternal is stored
		/// first because the whole chain may finish synchronously.
		/// </summary>
		public void Reset(OnResetDelegate onReset)
		{
			try
			{
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Reset called...", LogLevel.LOG_LEVEL_DEBUG);
				onResetInternal = onReset;
				if (TelbetoClient.Instance.IsConnected()) {
					DisconnectInternal(OnDisconnectForReset);
				} else 
				{
					TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Skipping Disconnect since we are not actually connected - triggering OnDisconnectForReset directly", LogLevel.LOG_LEVEL_DEBUG);
					// The disconnect handlers that would normally clear loginType are skipped on
					// this path, so it is cleared here directly.
					loginType = LoginType.NONE;
					OnDisconnectForReset();
				}
			}
			catch(Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
            }
		}

		private void OnDisconnectForReset()
		{
			try
			{
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] OnDisconnectForReset called! Let's connect again...", LogLevel.LOG_LEVEL_DEBUG);
				// If a connection already exists, Connect calls OnConnectedForReset at once with
				// true.
				Connect (OnConnectedForReset);
		
			}
			catch(Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
            }
		}

		// Let's try our best to trigger the callback.
		private void OnConnectedForReset(bool success)
		{
			// Clears the callback that Connect installed, so a later connection event doesn't run
			// the reset completion again.
			TelbetoClient.Instance.OnConnected = null;
			if (success) {
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Connect success, invoking Reset callback", LogLevel.LOG_LEVEL_DEBUG);
				onResetInternal (true);
			} else {
				// failed
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Connect failed during Reset, need to trigger developers OnDisconnected", LogLevel.LOG_LEVEL_WARN);
				// A failed reconnect is reported twice, in this order: as a NetworkError
				// disconnect to the caller's handler if one was given, then as false to the reset delegate.
				if (onDisconnectedToClient != null)
					onDisconnectedToClient(DisconnectReason.NetworkError, "Unable to connect during a Reset");
				onResetInternal (false);
			}
		}


		/// <summary>
		/// Judged only by loginType, which every disconnect handler resets to NONE; the connection
		/// state is not checked.
		/// </summary>
		private bool IsAuthenticated()
		{
			try
			{
				if (loginType != LoginType.NONE) 
				{
					return true;
				}

				return false;
			}
			catch(Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return false;
			}
		}
		#endregion
		#region "Standard Connect"

		/// <summary>
		/// If not connected, the callback is stored on TelbetoClient, to be called when the connect
		/// attempt finishes. If already connected, it is called synchronously with true, so callers
		/// must cope with it running before Connect returns.
		/// </summary>
		public void Connect(TelbetoClient.OnConnectedDelegate OnConnected) 
		{
			if (!TelbetoClient.Instance.IsConnected()) 
			{
				TelbetoClient.Instance.OnConnected = OnConnected;
				TelbetoClient.Instance.Connect();
			} 
			else 
			{
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Connect called but we're already connected - we'll just fire the callback with success", LogLevel.LOG_LEVEL_DEBUG);
				OnConnected (true);
			}
		}

		/// <summary>
		/// Same as Connect, but the callback goes into the client slot kept for the UTC time
		/// request, so it doesn't replace a pending general OnConnected.
		/// </summary>
		public void ConnectForGetCurrentUTCTime(TelbetoClient.OnConnectedDelegate OnConnected) 
		{
			if (!TelbetoClient.Instance.IsConnected()) 
			{
				TelbetoClient.Instance.OnConnectedForGetCurrentUTCTime = OnConnected;
				TelbetoClient.Instance.Connect();
			} 
			else 
			{
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Connect called but we're already connected - we'll just fire the callback with success", LogLevel.LOG_LEVEL_DEBUG);
				OnConnected (true);
			}
		}

		/// <summary>
		/// Same pattern, using the client slot kept for the forgot-password request.
		/// </summary>
		public void ConnectForForgotEmailPassword(TelbetoClient.OnConnectedDelegate OnConnected) 
		{
			if (!TelbetoClient.Instance.IsConnected()) 
			{
				TelbetoClient.Instance.OnConnectedForForgotEmailPassword = OnConnected;
				TelbetoClient.Instance.Connect();
			} 
			else 
			{
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Connect called but we're already connected - we'll just fire the callback with success", LogLevel.LOG_LEVEL_DEBUG);
				OnConnected (true);
			}
		}

		/// <summary>
		/// Same pattern, using the client slot kept for the update email/password request.
		/// </summary>
		public void ConnectForUpdateEmailPassword(TelbetoClient.OnConnectedDelegate OnConnected) 
		{
			if (!TelbetoClient.Instance.IsConnected()) 
			{
				TelbetoClient.Instance.OnConnectedForUpdateEmailPassword = OnConnected;
				TelbetoClient.Instance.Connect();
			} 
			else 
			{
				TelbetoClient.Instance.LogMessage ("[TelbetoImpl] Connect called but we're already connected - we'll just fire the callback with success", LogLevel.LOG_LEVEL_DEBUG);
				OnConnected (true);
			}
		}

		#endregion


		#region Login

		/// <summary>
		/// Records the login id and marks the newer login path, then hands off to the
		/// single-argument Login and returns its LoginState unchanged.
		/// </summary>
		public override LoginState LogInToTelbeto(string loginId,OnLoginDelegate onLogin)
		{
			_loginId = loginId;
			newLoginMethod=true;
			return Login(onLogin);
		}

		/// <summary>
		/// Keeps any _loginId that was set earlier.
		/// </summary>
		public override LoginState LogInToTelbeto(OnLoginDelegate onLogin)
		{	
			newLoginMethod=true;
			return Login(onLogin);
		}

		/// <summary>
		/// Works like LogInToTelbeto with an id, but leaves newLoginMethod unchanged, so it stays
		/// true once any LogInToTelbeto call has set it.
		/// </summary>
		public override LoginState Login(string loginId,OnLoginDelegate onLogin)
		{
			_loginId = loginId;
			return Login(onLogin);
		}
		#endregion
	}
}
