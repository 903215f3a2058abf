/*
 * The socket layer under RawSocketConnection: the connection base class, its states and the
 * events its socket threads queue. TelbetoClient.Think takes the events off the queue on the
 * game's own thread, so callbacks never run on a socket thread.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace zenmetor.Telbeto
{
    public enum ConnectionState
    {
        ResolvingDNS,
        ResolvedDNS,
        Connecting,
        Connected,
        Disconnecting,
        Disconnected
    }

    public abstract class EdgeConnection : IDisposable
    {
        public volatile ConnectionState state = ConnectionState.Disconnected;
        public int protocolVersion = Config.protocolVersion;
        protected int messageSequenceId;

        private readonly Queue<EdgeEvent> events = new Queue<EdgeEvent>();

        public abstract bool IsConnected();
        public abstract void Connect(string host, int port);
        public abstract void Disconnect(DisconnectReason reason);
        public abstract void Send(object message);

        protected void EnqueueEvent(EdgeEvent edgeEvent)
        {
            lock (events)
            {
                events.Enqueue(edgeEvent);
            }
        }

        public bool TryDequeueEvent(out EdgeEvent edgeEvent)
        {
            lock (events)
            {
                edgeEvent = events.Count > 0 ? events.Dequeue() : null;
                return edgeEvent != null;
            }
        }

        protected void log_debug(string message)
        {
            TelbetoClient.Instance.LogMessage(message, LogLevel.LOG_LEVEL_DEBUG);
        }

        protected void log_error(string message)
        {
            TelbetoClient.Instance.LogMessage(message, LogLevel.LOG_LEVEL_ERROR);
        }

        protected void ThrowExceptionWithDetails(Exception e, string details)
        {
            e.Data["Details"] = details;
            throw new TelbetoException(details, e);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class EdgeConnectionResolveState
    {
        public EdgeConnectionResolveState(string hostNameInput, int portInput)
        {
            this.hostNameInput = hostNameInput;
            this.portInput = portInput;
        }

        public string hostNameInput;
        public int portInput;
        public IPHostEntry resolvedIPs;
    }

    public abstract class EdgeEvent
    {
    }

    public class ConnectEvent : EdgeEvent
    {
        public ConnectEvent(bool success)
        {
            this.success = success;
        }

        public readonly bool success;
    }

    public class DisconnectEvent : EdgeEvent
    {
        public DisconnectEvent(DisconnectReason reason)
        {
            this.reason = reason;
        }

        public readonly DisconnectReason reason;
    }

    public class MessageEvent : EdgeEvent
    {
        public MessageEvent(object message)
        {
            this.message = message;
        }

        public readonly object message;
    }

    public class ExceptionEvent : EdgeEvent
    {
        public ExceptionEvent(Exception exception)
        {
            this.exception = exception;
        }

        public readonly Exception exception;
    }
}
