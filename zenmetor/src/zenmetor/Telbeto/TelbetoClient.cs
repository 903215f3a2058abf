/*
 * The one connection to the game server's edge. Connect asks the load balancer (an HTTP GET on
 * loadBalancerUrl, answered with "host:port" or with an error word) for the edge, then opens a
 * RawSocketConnection to it. Think, called every frame, runs on the game's thread: it takes the
 * socket's events, hands each response to the message that waits for its passthrough and each
 * notification to the subscribers of its type, fails requests that time out, runs the
 * conditional callbacks and sends a GetCurrentUTCTime heartbeat every HeartbeatIntervalInSeconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Keeps one lazily created client whose state is shared by Connect, Send and Think: the
    /// current edge connection, the requests waiting by passthrough, the completions put off to the
    /// next frame, the subscribers by message type and the conditional callbacks. Connect either
    /// reuses a stored host and port or resolves them through the load balancer, and the outcome
    /// reaches callers through FireConnected. Send records a deadline before writing to the socket.
    /// Dispatch, the timeout sweep in Think or a disconnect later removes that entry, and done runs
    /// once for each entry they remove. User callbacks run inside Guard, so their exceptions are
    /// logged and don't leave Think.
    /// </summary>
    public class TelbetoClient
    {
        public delegate void OnLogMessageDelegate(string messageText, LogLevel logLevel, int systemId);
        public delegate void OnDisconnectedDelegateWithDescription(DisconnectReason dr, string description);
        public delegate void OnExceptionDelegate(Exception e, List<StackFrame> stackFrames);
        public delegate void OnConnectedDelegate(bool success);
        public delegate void OnUtcHeartbeatDelegate(DateTime currentTime);
        public delegate void OnMessageDelegate(object message);
        /// <summary>Runs on each Think until it returns true.</summary>
        public delegate bool ConditionalCallback();

        /// <summary>
        /// Think sets the next heartbeat this far after sending one, so a heartbeat sent at t makes
        /// the next one due at t + 30 seconds.
        /// </summary>
        public const float HeartbeatIntervalInSeconds = 30f;

        /// <summary>
        /// The lock covers only the lazy creation in Instance, so two threads reading it at once
        /// get the same object; no other member takes it.
        /// </summary>
        private static readonly object instanceLock = new object();
        private static TelbetoClient instance;

        public static TelbetoClient Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new TelbetoClient();
                    }
                    return instance;
                }
            }
        }

        public string host;
        /// <summary>
        /// -1 means no edge is known; Connect reuses the stored edge only when port &gt; 0 and host
        /// is not empty.
        /// </summary>
        public int port = -1;
        public string loadBalancerUrl;
        public string sessionKey;
        public bool allowEncryption;
        public bool allowCompression;
        public bool UseWebSockets;
        /// <summary>
        /// Set once the edge was asked for with a known player id, so the player sits on the edge
        /// the load balancer keeps for them; until then a login reconnects once (TelbetoImpl).
        /// </summary>
        public bool redBlackLoginComplete;

        /// <summary>
        /// FireConnected calls each of these four slots that is not null, with the same success
        /// flag.
        /// </summary>
        public OnConnectedDelegate OnConnected;
        public OnConnectedDelegate OnConnectedForGetCurrentUTCTime;
        public OnConnectedDelegate OnConnectedForForgotEmailPassword;
        public OnConnectedDelegate OnConnectedForUpdateEmailPassword;
        public OnDisconnectedDelegateWithDescription OnDisconnectedWithDescription;
        public OnLogMessageDelegate OnLogMessage;
        public OnExceptionDelegate OnException;
        public OnUtcHeartbeatDelegate OnUtcHeartbeat;

        /// <summary>
        /// One request waiting for its outcome: deadline is in UTC, and error is what done gets
        /// when no reply comes (TIMEOUT from Send, NOT_CONNECTED after a disconnect, or the value
        /// given to Fail).
        /// </summary>
        private class Pending
        {
            public DateTime deadline;
            public ErrorType error;
            public Action<AbstractTelbetoResponseMessage, ErrorType> done;
        }

        /// <summary>
        /// Null while no socket is open; Think compares each event's connection with this field to
        /// tell the current connection from a dropped one.
        /// </summary>
        private EdgeConnection connection;
        /// <summary>
        /// True while a load balancer request is outstanding; it makes a repeated Connect return
        /// early, and OnEdgeResolved drops an answer once Disconnect has cleared it.
        /// </summary>
        private bool resolvingEdge;
        /// <summary>
        /// Kept from Connect so OnEdgeResolved sets redBlackLoginComplete only when the lookup
        /// carried a player id.
        /// </summary>
        private bool askedWithPlayerId;
        private int passthroughSequence;
        /// <summary>
        /// DateTime.MaxValue while connecting holds heartbeats back; a successful ConnectEvent sets
        /// it to now, so the first heartbeat goes out on the next Think.
        /// </summary>
        private DateTime nextHeartbeat;
        /// <summary>
        /// Keyed by passthrough; sending again with a passthrough that is still waiting replaces
        /// the earlier entry.
        /// </summary>
        private readonly Dictionary<string, Pending> pending = new Dictionary<string, Pending>();
        /// <summary>
        /// Completions run on the next Think without a reply: requests that never went out (Fail)
        /// and requests dropped by a disconnect.
        /// </summary>
        private readonly List<Pending> failed = new List<Pending>();
        /// <summary>
        /// Looked up by the message's exact runtime type, so a subscription on a base type does not
        /// receive derived messages.
        /// </summary>
        private readonly Dictionary<Type, OnMessageDelegate> subscribers = new Dictionary<Type, OnMessageDelegate>();
        private readonly List<ConditionalCallback> conditionalCallbacks = new List<ConditionalCallback>();

        private TelbetoClient()
        {
        }

        public bool IsConnected()
        {
            // The field is read once, so the null check and the IsConnected call see the same
            // connection.
            EdgeConnection conn = connection;
            return conn != null && conn.IsConnected();
        }

        public void Connect()
        {
            if (connection != null || resolvingEdge)
            {
                LogMessage("[TelbetoClient] Connect called while a connection is open or under way", LogLevel.LOG_LEVEL_DEBUG);
                return;
            }
            // Skips the load balancer only after a lookup with a player id succeeded; with port -1
            // or no host it falls through to a fresh lookup.
            if (redBlackLoginComplete && !string.IsNullOrEmpty(host) && port > 0)
            {
                OpenConnection();
                return;
            }
            if (string.IsNullOrEmpty(loadBalancerUrl))
            {
                ConnectFailed(ErrorType.EMPTY_EDGELB_RESPONSE, "No load balancer URL is set");
                return;
            }
            string playerId = Telbeto.Instance.playerInfo != null ? Telbeto.Instance.playerInfo.playerId : null;
            askedWithPlayerId = !string.IsNullOrEmpty(playerId);
            string url = loadBalancerUrl;
            // Adds "&playerId=" when the URL already has a query and "?playerId=" otherwise;
            // escaping keeps characters such as '&' or spaces in the id from splitting the query.
            if (askedWithPlayerId)
            {
                url += (url.Contains("?") ? "&" : "?") + "playerId=" + Uri.EscapeDataString(playerId);
            }
            LogMessage("[TelbetoClient] Asking the load balancer for an edge: " + url, LogLevel.LOG_LEVEL_INFO);
            // Set before the request starts, because OnEdgeResolved ignores any answer that
            // arrives while this is false.
            resolvingEdge = true;
            new WebRequest(url, OnEdgeResolved);
        }

        private void OnEdgeResolved(WebRequest wr)
        {
            if (!resolvingEdge)
            {
                return;
            }
            resolvingEdge = false;
            // Trimming removes a trailing newline that would otherwise end up in the port number
            // and make int.TryParse fail.
            string text = wr.text == null ? null : wr.text.Trim();
            if (!wr.isDone)
            {
                ConnectFailed(ErrorType.TIMEOUT, "The load balancer did not answer");
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                ConnectFailed(ErrorType.EMPTY_EDGELB_RESPONSE, "The load balancer sent no edge");
                return;
            }
            ErrorType error;
            // Only these four error words fail the connect with their own error; any other enum
            // name, or a bare number, falls through and is then rejected by the host:port check
            // for lacking a colon.
            if (Enum.TryParse(text, out error) && (error == ErrorType.SERVER_MAINTENANCE || error == ErrorType.OUT_OF_SERVICE ||
                error == ErrorType.UPDATE_REQUIRED || error == ErrorType.INVALID_REGION))
            {
                ConnectFailed(error, "The load balancer answered " + text);
                return;
            }
            // LastIndexOf lets the host part contain colons: "gs1:9000" gives host "gs1" and port
            // 9000, while ":9000", "gs1:0" and "gs1:x" are all rejected.
            int colon = text.LastIndexOf(':');
            int edgePort;
            if (colon <= 0 || !int.TryParse(text.Substring(colon + 1), out edgePort) || edgePort <= 0)
            {
                ConnectFailed(ErrorType.UNKNOWN_EDGELB_RESPONSE, "Unknown load balancer answer: " + text);
                return;
            }
            host = text.Substring(0, colon);
            port = edgePort;
            if (askedWithPlayerId)
            {
                redBlackLoginComplete = true;
            }
            OpenConnection();
        }

        private void OpenConnection()
        {
            LogMessage("[TelbetoClient] Connecting to edge " + host + ":" + port, LogLevel.LOG_LEVEL_INFO);
            // Heartbeats stay off until the success ConnectEvent; the result of connection.Connect
            // arrives as an event that Think dequeues.
            nextHeartbeat = DateTime.MaxValue;
            connection = new RawSocketConnection();
            connection.Connect(host, port);
        }

        private void ConnectFailed(ErrorType error, string description)
        {
            LogMessage("[TelbetoClient] " + description, LogLevel.LOG_LEVEL_WARN);
            // The error is stored before the callbacks run, so they can read it from
            // Telbeto.Instance.
            Telbeto.Instance.loginError = error;
            Telbeto.Instance.loginErrorDescription = description;
            FireConnected(false);
        }

        /// <summary>
        /// Calls every waiting connect callback; each one clears its own slot when it runs.
        /// </summary>
        private void FireConnected(bool success)
        {
            // The slots are copied into an array first, so a callback that clears its own slot
            // doesn't change this pass; Guard keeps one throwing callback from stopping the rest.
            OnConnectedDelegate[] callbacks = { OnConnected, OnConnectedForGetCurrentUTCTime, OnConnectedForForgotEmailPassword, OnConnectedForUpdateEmailPassword };
            foreach (OnConnectedDelegate callback in callbacks)
            {
                if (callback != null)
                {
                    Guard(() => callback(success));
                }
            }
        }

        public void Disconnect()
        {
            // A load balancer answer that arrives later is now ignored; the connection field
            // itself is cleared only when Handle processes a DisconnectEvent for it.
            resolvingEdge = false;
            if (connection != null)
            {
                connection.Disconnect(DisconnectReason.ClientInitiated);
            }
        }

        public void Think()
        {
            // Handle may null or replace the field while events are drained, so the loop keeps
            // reading from the connection it started with.
            EdgeConnection conn = connection;
            EdgeEvent edgeEvent;
            while (conn != null && conn.TryDequeueEvent(out edgeEvent))
            {
                // Once a connection is dropped, only its exceptions still get logged.
                if (conn == connection || edgeEvent is ExceptionEvent)
                {
                    Handle(conn, edgeEvent);
                }
            }

            for (int i = 0; i < conditionalCallbacks.Count; i++)
            {
                ConditionalCallback callback = conditionalCallbacks[i];
                // Starts as true so a callback that throws is removed instead of running again on
                // every frame.
                bool finished = true;
                Guard(() => finished = callback());
                if (finished)
                {
                    // Decrementing i after RemoveAt keeps the following callback from being
                    // skipped; callbacks added during the loop run in this same pass because Count
                    // is read again on every iteration.
                    conditionalCallbacks.RemoveAt(i--);
                }
            }

            DateTime now = DateTime.UtcNow;
            // The deferred list is copied and cleared before any done runs, so a done that sends
            // or fails again is queued for the next Think instead of this loop.
            List<Pending> expired = new List<Pending>(failed);
            failed.Clear();
            // Iterates over a copy so entries can be removed from pending inside the loop.
            foreach (KeyValuePair<string, Pending> entry in new List<KeyValuePair<string, Pending>>(pending))
            {
                // A request sent at t with a 10-second timeout expires on the first Think at or
                // after t + 10 s, so precision depends on the frame rate.
                if (entry.Value.deadline <= now)
                {
                    pending.Remove(entry.Key);
                    expired.Add(entry.Value);
                }
            }
            foreach (Pending p in expired)
            {
                // Expired and deferred requests get a null response with their stored error.
                Guard(() => p.done(null, p.error));
            }

            if (IsConnected() && now >= nextHeartbeat)
            {
                // The next heartbeat is scheduled before sending, so a failed send is not retried
                // every frame.
                nextHeartbeat = now.AddSeconds(HeartbeatIntervalInSeconds);
                new GetCurrentUTCTimeMessage().Send(OnHeartbeat);
            }
        }

        private void Handle(EdgeConnection conn, EdgeEvent edgeEvent)
        {
            if (edgeEvent is ConnectEvent)
            {
                bool success = ((ConnectEvent)edgeEvent).success;
                if (success)
                {
                    LogMessage("[TelbetoClient] Connected to edge " + host + ":" + port, LogLevel.LOG_LEVEL_INFO);
                    nextHeartbeat = DateTime.UtcNow;
                }
                else if (connection == conn)
                {
                    connection = null;
                }
                FireConnected(success);
            }
            else if (edgeEvent is DisconnectEvent)
            {
                // A connection can report more than one DisconnectEvent; this check makes the
                // teardown run once.
                if (conn.state == ConnectionState.Disconnected)
                {
                    return;
                }
                conn.state = ConnectionState.Disconnected;
                conn.Dispose();
                if (connection == conn)
                {
                    connection = null;
                }
                DisconnectReason reason = ((DisconnectEvent)edgeEvent).reason;
                LogMessage("[TelbetoClient] Disconnected: " + reason, LogLevel.LOG_LEVEL_INFO);
                // Waiting requests move to the deferred list with NOT_CONNECTED; because the sweep
                // comes after the event drain, their done runs in this same Think.
                foreach (Pending p in pending.Values)
                {
                    p.error = ErrorType.NOT_CONNECTED;
                    failed.Add(p);
                }
                pending.Clear();
                if (OnDisconnectedWithDescription != null)
                {
                    Guard(() => OnDisconnectedWithDescription(reason, "Disconnected from the edge: " + reason));
                }
            }
            else if (edgeEvent is MessageEvent)
            {
                Dispatch(((MessageEvent)edgeEvent).message);
            }
            else if (edgeEvent is ExceptionEvent)
            {
                Exception e = ((ExceptionEvent)edgeEvent).exception;
                TelbetoException te = e as TelbetoException;
                // A TelbetoException is logged through the exception it wraps when it has one.
                LogMessage("[TelbetoClient] Connection exception: " + (te != null && te.exception != null ? te.exception : e), LogLevel.LOG_LEVEL_WARN);
            }
        }

        private void Dispatch(object message)
        {
            LogMessage("[TelbetoClient] Received " + message.GetType().Name, LogLevel.LOG_LEVEL_DEBUG);
            AbstractTelbetoMessage telbetoMessage = message as AbstractTelbetoMessage;
            Pending p;
            // A reply goes both to its waiting request and to the subscribers of its type; a
            // matched message that is not a response reaches done as null with NO_ERROR.
            if (telbetoMessage != null && telbetoMessage.passthrough != null && pending.TryGetValue(telbetoMessage.passthrough, out p))
            {
                pending.Remove(telbetoMessage.passthrough);
                Guard(() => p.done(message as AbstractTelbetoResponseMessage, ErrorType.NO_ERROR));
            }
            OnMessageDelegate handlers;
            if (subscribers.TryGetValue(message.GetType(), out handlers))
            {
                Guard(() => handlers(message));
            }
        }

        /// <summary>
        /// Sends a request and calls done with the reply that carries its passthrough, or with
        /// null and the error once it times out or the connection drops. A request without a
        /// passthrough gets one here.
        /// </summary>
        internal void Send(AbstractTelbetoMessage request, float timeoutInSeconds, Action<AbstractTelbetoResponseMessage, ErrorType> done)
        {
            if (!IsConnected())
            {
                Fail(done, ErrorType.NOT_CONNECTED);
                return;
            }
            if (request.passthrough == null)
            {
                // For example, the first generated passthrough is "m1" and the next is "m2".
                request.passthrough = "m" + (++passthroughSequence);
            }
            // The deadline is in UTC, to match the DateTime.UtcNow that Think compares it with.
            pending[request.passthrough] = new Pending { deadline = DateTime.UtcNow.AddSeconds(timeoutInSeconds), error = ErrorType.TIMEOUT, done = done };
            LogMessage("[TelbetoClient] Sending " + request.GetType().Name + " " + request.passthrough, LogLevel.LOG_LEVEL_DEBUG);
            connection.Send(request);
        }

        /// <summary>
        /// Completes a request that was never sent on the next Think, so its callback never runs
        /// inside the caller's own Send.
        /// </summary>
        internal void Fail(Action<AbstractTelbetoResponseMessage, ErrorType> done, ErrorType error)
        {
            // No deadline is set; Think runs every deferred entry whatever its deadline.
            failed.Add(new Pending { error = error, done = done });
        }

        private void OnHeartbeat(GetCurrentUTCTimeMessage message)
        {
            // Failed heartbeats are ignored; OnUtcHeartbeat only sees server times from successful
            // replies.
            if (message.response.status == TelbetoResponseStatus.SUCCESS && OnUtcHeartbeat != null)
            {
                OnUtcHeartbeat(message.response.time);
            }
        }

        public void SubscribeToMessage(Type type, OnMessageDelegate callback)
        {
            OnMessageDelegate handlers;
            subscribers.TryGetValue(type, out handlers);
            // Adding to a null delegate gives the callback alone; subscribing the same callback
            // twice makes it run twice per message.
            subscribers[type] = handlers + callback;
            // The type is also registered with EdgeMessageTypes, as in MapTypeToAssembly, so it
            // can be carried over the socket.
            EdgeMessageTypes.Register(type);
        }

        /// <summary>
        /// Lets a custom game-server payload type go over the socket.
        /// </summary>
        public void MapTypeToAssembly(Type type)
        {
            EdgeMessageTypes.Register(type);
        }

        public void AddConditionalCallback(ConditionalCallback callback)
        {
            conditionalCallbacks.Add(callback);
        }

        public void LogMessage(string message, LogLevel logLevel = LogLevel.LOG_LEVEL_DEBUG, int systemId = 0)
        {
            // With no handler set, messages go to the Unity console by level; INFO and DEBUG both
            // use Debug.Log.
            OnLogMessageDelegate onLog = OnLogMessage;
            if (onLog != null)
            {
                onLog(message, logLevel, systemId);
            }
            else if (logLevel == LogLevel.LOG_LEVEL_ERROR)
            {
                UnityEngine.Debug.LogError(message);
            }
            else if (logLevel == LogLevel.LOG_LEVEL_WARN)
            {
                UnityEngine.Debug.LogWarning(message);
            }
            else
            {
                UnityEngine.Debug.Log(message);
            }
        }

        public void ExceptionDetailsToErrorLog(Exception e, string stackTrace)
        {
            // Guard passes Environment.StackTrace, which is taken where the exception was caught,
            // so it shows Guard's callers, not where the exception was thrown.
            LogMessage("[Telbeto] Exception: " + e + "\nCalled from: " + stackTrace, LogLevel.LOG_LEVEL_ERROR);
        }

        private void Guard(Action action)
        {
            // Exceptions from callbacks are logged at error level and swallowed, so Think goes on
            // with the remaining events, callbacks and timeouts.
            try
            {
                action();
            }
            catch (Exception e)
            {
                ExceptionDetailsToErrorLog(e, Environment.StackTrace);
            }
        }
    }
}
