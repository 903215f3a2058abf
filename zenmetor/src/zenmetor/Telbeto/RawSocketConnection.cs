/*
 * Carries typed messages over one TCP socket as length-prefixed frames. Connect parses the host as
 * an IP address first and falls back to DNS. ConnectCallback then starts a dedicated send thread
 * and the first header read. Send builds each frame in memory (protocol 1: type, sequence id,
 * BSON; protocol 2: version, a sized BSON app header with signature and flags, then a BSON or
 * base64 payload) and hands it to the send thread through a lock-guarded pending list and the
 * messageWaiting event. Receiving is a chain of async callbacks that alternates between reading
 * the 4-byte length and reading exactly that many body bytes, then enqueues a MessageEvent.
 * Disconnect sets exitEvent, which makes the send thread flush what it holds and close the socket.
 */
using CoreLib.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace zenmetor.Telbeto
{
    public class RawSocketConnection : EdgeConnection, IDisposable
    {
        ////////////////////////////////////////////////////////////////
        // Constants
        ////////////////////////////////////////////////////////////////

        private const int HeaderBufferSize = 4;
        private const int HeaderBsonSize = 4;
        private const int ProtocolVersionSize = 4;
        /// <summary>
        /// Starting and smallest size of recvBuffer; shrinking never goes below it, and an
        /// oversized buffer is reset to it after a frame is handled.
        /// </summary>
        private const int MinBufferSize = 1024;

        ////////////////////////////////////////////////////////////////
        // Public Packet Struct - for client debugging
        ////////////////////////////////////////////////////////////////

        public struct Packet
        {
            public int size;
            public byte debug;
            public byte[] objectData;
            public int objectDataSize;
        };

        ////////////////////////////////////////////////////////////////
        // private:
        ////////////////////////////////////////////////////////////////

        private Socket socket;

        /// <summary>
        /// Collects the 4-byte length prefix, which may arrive over several receives;
        /// headerBufferOffset counts the bytes gathered so far.
        /// </summary>
        private byte[] headerBuffer = new byte[HeaderBufferSize];
        /// <summary>
        /// Holds one frame body. It is replaced by a new array, never resized in place, when a
        /// header announces a size it cannot hold or a size far smaller than it.
        /// </summary>
        private byte[] recvBuffer = new byte[MinBufferSize];
        private int headerBufferOffset;
        private int recvBufferOffset;
        /// <summary>
        /// Body length announced by the current prefix, excluding the prefix's own 4 bytes; body
        /// reads continue until recvBufferOffset reaches it.
        /// </summary>
        private int recvBufferExpectedSize;
        
        /// <summary>
        /// Manual-reset, so once Disconnect sets it every later wait in the send thread returns at
        /// once; it is index 0 in the send thread's wait array.
        /// </summary>
        private EventWaitHandle exitEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Auto-reset: one wake-up covers any number of Send calls made since the last swap,
        /// because the send thread takes the whole pending list each time.
        /// </summary>
        private EventWaitHandle messageWaiting = new EventWaitHandle(false, EventResetMode.AutoReset);

        /// <summary>
        /// Takes back the array of every segment the send thread has finished with.
        /// </summary>
        protected DynamicObjectPool<byte[]> bufferPool;
        private object sendLock;
        /// <summary>
        /// Double buffering: the send thread works on activeSendBuffers outside the lock, Send only
        /// appends to pendingSendBuffers, and the two lists are swapped under sendLock.
        /// </summary>
        private List<ArraySegment<byte>> activeSendBuffers;
        private List<ArraySegment<byte>> pendingSendBuffers;
        /// <summary>
        /// A new send thread is created on each successful connect, in ConnectCallback.
        /// </summary>
        private Thread sendThread;

        ////////////////////////////////////////////////////////////////
        // Public:
        ////////////////////////////////////////////////////////////////

        public RawSocketConnection()
        {
            bufferPool = new DynamicObjectPool<byte[]>();
            sendLock = new Object();
            activeSendBuffers = new List<ArraySegment<byte>>();
            pendingSendBuffers = new List<ArraySegment<byte>>();
        }

        /// <summary>
        /// True only when a socket exists and state is Connected; a socket that is still connecting
        /// or is being torn down reports false.
        /// </summary>
        public override bool IsConnected()
        {
            if (socket != null && state == ConnectionState.Connected)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override void Connect(string host, int port)
        {
            try
            {
                // Maybe this is already an IP address (v4 or v6 (?))
                BeginConnect(IPAddress.Parse(host), port);
            }
            catch (Exception e)
            {
                // Any exception lands here, including one thrown synchronously by BeginConnect for
                // a literal address, and the original host text is then resolved through DNS.
                TelbetoClient.Instance.LogMessage("[RawSocketConnection] Expected exception attempting to resolve host name as an IP address: " + e.ToString(), LogLevel.LOG_LEVEL_DEBUG);
                state = ConnectionState.ResolvingDNS;
                // The resolve state carries host and port to GetHostEntryCallback, which runs when
                // resolution completes.
                Dns.BeginGetHostEntry(host, GetHostEntryCallback, new EdgeConnectionResolveState(host, port));
            }
        }

        /// <summary>
        /// exitEvent is set first so the send thread flushes, leaves its loop and closes the
        /// socket. This is also called from the receive callbacks and from the send thread on
        /// errors.
        /// </summary>
        public override void Disconnect(DisconnectReason reason)
        {
            try
            {
                exitEvent.Set();
                state = ConnectionState.Disconnecting;
                EnqueueEvent(new DisconnectEvent(reason));
            }
            catch (ObjectDisposedException)
            {
                // Reached if a disposed object is touched during shutdown; the disconnect is then
                // only logged.
                TelbetoClient.Instance.LogMessage("[RawSocketConnection] Caught ObjectDisposedException in Disconnect", LogLevel.LOG_LEVEL_WARN);
            }
        }

        /// <summary>
        /// Builds the whole frame in memory on the caller's thread; nothing is written to the
        /// socket here.
        /// </summary>
        public override void Send(object message)
        {
            // See if we are in the process of shutting down ond return
            if (state == ConnectionState.Disconnecting || state == ConnectionState.Disconnected)
            {
                // Messages sent during shutdown are dropped silently, without logging.
                return;
            }

            // The stream's backing array is handed to the send thread through GetBuffer, so it
            // stays referenced after the using blocks dispose the stream.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // Null means the type has no registered code; the message is then logged and
                    // dropped.
                    EdgeMessageType messageType = EdgeMessageTypes.GetCodeByType(message.GetType());

                    if (messageType != null)
                    {
                        // Protocol 1 frame: [int32 length][int32 type code][int32 sequence
                        // id][BSON message]. The length excludes its own 4 bytes, so a 30-byte
                        // BSON body gives 42 bytes in all and a prefix of 38.
                        if (protocolVersion == 1)
                        {
                            // skip the size placeholder (we'll come back later and fill it in after we know how big it all is)
                            bw.Seek(HeaderBufferSize, SeekOrigin.Begin);

                            // write out the message type
                            bw.Write(EdgeMessageTypes.GetCodeByType(message.GetType()).GetIntValue());

                            //write out the message id
                            bw.Write(messageSequenceId++);

                            // write out the BSON payload
                            try
                            {
                                Bson.Serialize(message, bw);
                            }
                            catch (Exception e)
                            {
                                ThrowExceptionWithDetails(e, "Exception serializing message to bson");
                            }

                            // get final position on stream, and seek back to beginning of stream so we can fill in the total size
                            int totalLength = (int)bw.Seek(0, SeekOrigin.Current);
                            bw.Seek(0, SeekOrigin.Begin);
                            bw.Write(totalLength - 4);

                            // add the memory stream byte array to the pending send buffers list (in a threadsafe manner)
                            lock (sendLock)
                            {
                                // GetBuffer can return an array longer than the data, so the
                                // segment is cut to totalLength. Setting messageWaiting after the
                                // add wakes the send thread again even if it already swapped this
                                // round.
                                pendingSendBuffers.Add(new ArraySegment<byte>(ms.GetBuffer(), 0, totalLength));
                                messageWaiting.Set();
                            }
                        }
                        else if (protocolVersion == 2)
                        {
                            //init to empty in case if compression is not being used
                            string payload = string.Empty;
                            bool compressed = false;
                            //for message signing
                            byte[] rawPayload = Bson.SerializeToByteArray(message, bw);
                            byte[] binPayload = rawPayload;

                            //compress if compression is allowed by client and server
                            if (TelbetoClient.Instance.allowCompression && Telbeto.Instance.compression)
                            {
                                if (Compression.IsCompressionNeeded(rawPayload))
                                {
                                    binPayload = Compression.Compress(rawPayload);
                                    payload = System.Convert.ToBase64String(binPayload);
                                    compressed = true;
                                }
                                else
                                {
                                    compressed = false;
                                }
                            }

                            //encrypt if encryption is allowed by client and server
                            if (TelbetoClient.Instance.allowEncryption && Telbeto.Instance.encryption)
                            {
                                // Encryption takes binPayload, so a compressed message is
                                // compressed first and then encrypted, and the result replaces the
                                // base64 string set above; ReadBodyCallback reverses this order.
                                payload = Encryption.EncryptAES(binPayload, TelbetoClient.Instance.sessionKey);
                            }

                            // create application header
                            TelbetoHeader appHeader = new TelbetoHeader();

                            //SIG: if compressed/encrypted, hash the base64 as its immutable, otherwise use the raw bytes
                            if (!string.IsNullOrEmpty(payload))
                            {
                                // Signature input: the UTF-8 bytes of the payload string when it
                                // was compressed or encrypted, otherwise binPayload, which then
                                // equals rawPayload. ReadBodyCallback signs the payload bytes it
                                // receives, so both sides must sign the same bytes.
                                appHeader.signature = Encryption.GenerateSignature(Encoding.UTF8.GetBytes(payload), TelbetoClient.Instance.sessionKey);
                            }
                            else
                            {
                                appHeader.signature = Encryption.GenerateSignature(binPayload, TelbetoClient.Instance.sessionKey);
                            }
                            appHeader.messageType = messageType.GetIntValue();
                            // Recomputed from the same two flags that select what is serialized
                            // below, so the flag always matches what is written.
                            appHeader.encrypted = TelbetoClient.Instance.allowEncryption && Telbeto.Instance.encryption;
                            appHeader.compressed = compressed;

                            // write the SPB Protocol version
                            bw.Seek(HeaderBufferSize, SeekOrigin.Begin);
                            bw.Write(protocolVersion);

                            // save the seek position for later when we need to go back and write the app header length
                            long appHeaderLengthSeekPos = bw.Seek(HeaderBufferSize, SeekOrigin.Current);
                            appHeaderLengthSeekPos = appHeaderLengthSeekPos - HeaderBufferSize;

                            // serialize the app header
                            try
                            {
                                Bson.Serialize(appHeader, bw);
                            }
                            catch (Exception e)
                            {
                                ThrowExceptionWithDetails(e, "Exception serializing header to bson");
                            }

                            // determine size of app header we just wrote and go back and enter it where it belongs
                            long appHeaderLength = bw.Seek(0, SeekOrigin.Current);
                            // End position minus the three 4-byte fields gives the header BSON
                            // size; for example, ending at offset 62 means 50 bytes of header.
                            appHeaderLength = appHeaderLength - HeaderBufferSize - HeaderBufferSize - HeaderBufferSize;
                            bw.Seek((int)appHeaderLengthSeekPos, SeekOrigin.Begin);
                            bw.Write((int)appHeaderLength);

                            // seek back to the end of the app header
                            bw.Seek((int)appHeaderLength, SeekOrigin.Current);

                            // BSON Serialization of message     
                            try
                            {
                                // Same choice as for the signature: when encryption or actual
                                // compression was applied the payload string is written, otherwise
                                // the message is serialized straight into the stream.
                                if ((TelbetoClient.Instance.allowEncryption && Telbeto.Instance.encryption) ||
                                    (TelbetoClient.Instance.allowCompression && Telbeto.Instance.compression && compressed))
                                {
                                    Bson.SerializeBase64String(payload, bw);
                                }
                                else
                                {
                                    Bson.Serialize(message, bw);
                                }
                            }
                            catch (Exception e)
                            {
                                ThrowExceptionWithDetails(e, "Exception serializing message to bson");
                            }

                            // get final position on stream, and seek back to beginning of stream so we can fill in the total size
                            int totalLength = (int)bw.Seek(0, SeekOrigin.Current);
                            bw.Seek(0, SeekOrigin.Begin);
                            // we're saving the length of the payload + 4 bytes for the message
                            bw.Write(totalLength - HeaderBufferSize);

                            // add the memory stream byte array to the pending send buffers list (in a threadsafe manner)
                            lock (sendLock)
                            {
                                pendingSendBuffers.Add(new ArraySegment<byte>(ms.GetBuffer(), 0, totalLength));
                                messageWaiting.Set();
                            }
                        }
                    }
                    else
                    {
                        TelbetoClient.Instance.LogMessage("[RawSocketConnection] Unknown message type: " + message.GetType(), LogLevel.LOG_LEVEL_WARN);
                    }
                }
            }
        }

        ////////////////////////////////////////////////////////////////
        // Destructor
        ////////////////////////////////////////////////////////////////

        ~RawSocketConnection()
        {
            Dispose(false);
        }

        ////////////////////////////////////////////////////////////////
        // Private Async Functions
        ////////////////////////////////////////////////////////////////

        private void BeginConnect(IPAddress ipAddress, int port)
        {
            TelbetoClient.Instance.LogMessage("Attempting to connect using " + ipAddress.AddressFamily.ToString(), LogLevel.LOG_LEVEL_DEBUG);
            TelbetoClient.Instance.LogMessage("ipAddress =  " + ipAddress, LogLevel.LOG_LEVEL_DEBUG);

            // Each attempt gets a fresh socket of the address's own family, so IPv4 and IPv6
            // results both work.
            socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            // Blocking mode affects the synchronous socket.Send on the send thread; the connect
            // itself still goes through BeginConnect.
            socket.Blocking = true;
            state = ConnectionState.Connecting;
            IPEndPoint endPoint = new IPEndPoint(ipAddress, port);
            socket.BeginConnect(endPoint, ConnectCallback, this);
        }

        private void GetHostEntryCallback(IAsyncResult ar)
        {
            try
            {
                state = ConnectionState.ResolvedDNS;

                EdgeConnectionResolveState ecrs = (EdgeConnectionResolveState)ar.AsyncState;
                // EndGetHostEntry rethrows resolution errors, which land in the outer catch and
                // are reported as a failed connect.
                ecrs.resolvedIPs = Dns.EndGetHostEntry(ar);

                TelbetoClient.Instance.LogMessage("HostNameInput: " + ecrs.hostNameInput + "\nPortInput: " + ecrs.portInput, LogLevel.LOG_LEVEL_INFO);

                if (ecrs.resolvedIPs.AddressList != null)
                {
                    foreach (IPAddress ipAddress in ecrs.resolvedIPs.AddressList)
                    {
                        // Only an exception thrown synchronously by BeginConnect moves on to the
                        // next address; a connect that starts but fails later is reported by
                        // ConnectCallback, with no retry on the remaining addresses.
                        try
                        {
                            //Begin Connect for only the 1st resolved IP that does not throw an exception
                            BeginConnect(ipAddress, ecrs.portInput);
                            return;
                        }
                        catch (Exception e)
                        {
                            TelbetoClient.Instance.LogMessage("Unable to connect using " + ipAddress.AddressFamily.ToString(), LogLevel.LOG_LEVEL_DEBUG);
                            TelbetoClient.Instance.LogMessage(e.ToString(), LogLevel.LOG_LEVEL_DEBUG);
                        }
                    }
                }
                // Reached when the address list is null or empty, or when every BeginConnect
                // attempt threw.
                throw new Exception("Can't find IP adress");
            }
            catch (Exception e)
            {
                EnqueueEvent(new ConnectEvent(false));

                e.Data.Add("Details", "*Exception trying to resolve DNS address*");
                EnqueueEvent(new ExceptionEvent(new TelbetoException(e)));
            }
        }

        /// <summary>
        /// The send thread starts before the ConnectEvent is queued and before the first header
        /// read, so messages sent in response to the connect already have a consumer.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                socket.EndConnect(ar);
                state = ConnectionState.Connected;
                sendThread = new Thread(SendThreadProc);
                sendThread.Name = "SendThread";
                sendThread.Start();
                EnqueueEvent(new ConnectEvent(true));
                StartHeaderRead(false);
            }
            catch (Exception e)
            {
                // A failed connect clears the client's stored host and sets its port to -1 before
                // reporting the failure.
                TelbetoClient.Instance.host = null;
                TelbetoClient.Instance.port = -1;
                EnqueueEvent(new ConnectEvent(false));

                e.Data.Add("Details", "*Exception completing connection to Telbeto services*");
                EnqueueEvent(new ExceptionEvent(new TelbetoException(e)));
            }
        }

        /// <summary>
        /// A continuation keeps headerBufferOffset, so a prefix split across receives (for example
        /// 3 bytes, then 1) is completed in the same buffer; a fresh read starts at 0.
        /// </summary>
        private void StartHeaderRead(bool continuationOfExistingRead)
        {
            if (!continuationOfExistingRead)
            {
                headerBufferOffset = 0;
            }

            socket.BeginReceive(headerBuffer, headerBufferOffset, headerBuffer.Length - headerBufferOffset, SocketFlags.None, ReadHeaderCallback, this);
        }

        private void ReadHeaderCallback(IAsyncResult ar)
        {
            try
            {
                // A dead socket here starts a NetworkError disconnect unless shutdown is already
                // under way.
                if (socket == null || !socket.Connected)
                {
                    TelbetoClient.Instance.LogMessage("[RawSocketConnection] Socket receive callback triggered, but socket is null or not connected", LogLevel.LOG_LEVEL_DEBUG);

                    if (state != ConnectionState.Disconnecting && state != ConnectionState.Disconnected)
                    {
                        Disconnect(DisconnectReason.NetworkError);
                    }

                    return;
                }

                int bytesRead = socket.EndReceive(ar);

                if (bytesRead == 0)
                {
                    TelbetoClient.Instance.LogMessage("[RawSocketConnection] 0 bytes read on the socket in ReadHeaderCallback - this implies that the backend shutdown/closed the socket", LogLevel.LOG_LEVEL_DEBUG);
                    Disconnect(DisconnectReason.ServerDisconnected);
                    return;
                }

                headerBufferOffset += bytesRead;

                if (headerBufferOffset < HeaderBufferSize)
                {
                    StartHeaderRead(true);
                    return;
                }

                //Init memory stream from headerBuffer
                using (MemoryStream ms = new MemoryStream(headerBuffer, false))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        recvBufferExpectedSize = br.ReadInt32();

                        // A non-positive size has no body to read; the prefix is discarded and the
                        // next header read begins.
                        if (recvBufferExpectedSize <= 0)
                        {
                            StartHeaderRead(false);
                            return;
                        }

                        // Doubles from the current length until the size fits: a 1024-byte buffer
                        // and a 5000-byte size go 2048, 4096, 8192. Once the candidate passes
                        // int.MaxValue / 2, the announced size is used directly so doubling cannot
                        // overflow.
                        if (recvBufferExpectedSize > recvBuffer.Length)
                        {
                            int recvBufferNewSize = recvBuffer.Length;

                            do
                            {
                                recvBufferNewSize = recvBufferNewSize > int.MaxValue / 2 ? recvBufferExpectedSize : recvBufferNewSize * 2;
                            } while (recvBufferExpectedSize > recvBufferNewSize);

                            TelbetoClient.Instance.LogMessage("[RawSocketConnection] Resizing recvBuffer from " + recvBuffer.Length + " to " + recvBufferNewSize, LogLevel.LOG_LEVEL_DEBUG);
                            recvBuffer = new byte[recvBufferNewSize];
                        }
                        else if (recvBuffer.Length > 2048 && recvBufferExpectedSize <= recvBuffer.Length / 2)
                        {
                            // Shrinks only buffers over 2048 when the size fits in half, halving
                            // while the size is below half the candidate. For length 16384 and
                            // size 1500: 8192, 4096, 2048, then stop because 1500 is not below
                            // 1024.
                            int recvBufferNewSize = recvBuffer.Length / 2;

                            for (; recvBufferExpectedSize < recvBufferNewSize / 2; recvBufferNewSize /= 2) ;

                            if (recvBufferNewSize < MinBufferSize)
                            {
                                recvBufferNewSize = MinBufferSize;
                            }

                            TelbetoClient.Instance.LogMessage("[RawSocketConnection] Resizing recvBuffer from " + recvBuffer.Length + " to " + recvBufferNewSize, LogLevel.LOG_LEVEL_DEBUG);
                            recvBuffer = new byte[recvBufferNewSize];
                        }
                    }
                }
               
                // Each body is read from offset 0; earlier contents are not needed because a frame
                // is read whole before the next header.
                recvBufferOffset = 0;
                StartMessageRead();
            }

            catch (Exception e)
            {
                // Any failure while handling the prefix raises an ExceptionEvent carrying the raw
                // exception, then disconnects.
                log_debug("[RawSocketConnection] exception reading inbound message");
                EnqueueEvent(new ExceptionEvent(e));
                Disconnect(DisconnectReason.NetworkError);
            }
        }

        private void StartMessageRead()
        {
            // Each receive asks only for the bytes still missing, so a read never runs into the
            // next frame.
            socket.BeginReceive(recvBuffer, recvBufferOffset, recvBufferExpectedSize - recvBufferOffset, SocketFlags.None, ReadBodyCallback, this);
        }

        private void ReadBodyCallback(IAsyncResult ar)
        {
            try
            {
                // Unlike the header path, a dead socket here ends the read chain without calling
                // Disconnect.
                if (socket == null || !socket.Connected)
                {
                    return;
                }

                int bytesRead = socket.EndReceive(ar);

                if (bytesRead == 0)
                {
                    TelbetoClient.Instance.LogMessage("[RawSocketConnection] 0 bytes read on the socket in ReadBodyCallback; this is interpreted as a disonnect from Edge.", LogLevel.LOG_LEVEL_DEBUG);
                    Disconnect(DisconnectReason.ServerDisconnected);
                    return;
                }

                recvBufferOffset += bytesRead;

                if (recvBufferOffset < recvBufferExpectedSize)
                {
                    StartMessageRead();
                    return;
                }

                TelbetoHeader appHeader = null;
                object finalObj = null;

                // The stream is limited to recvBufferExpectedSize, so leftover bytes from an
                // earlier, larger frame are not read.
                using (MemoryStream ms = new MemoryStream(recvBuffer, 0, recvBufferExpectedSize, false))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        if (protocolVersion == 1)
                        {
                            int recvBufferMessageType = br.ReadInt32();
                            Type type = EdgeMessageTypes.GetTypeByCode(new EdgeMessageType(recvBufferMessageType));

                            // The sequence id is read only to step past it to the BSON body.
                            int messageSequence = br.ReadInt32();

                            if (type != null)
                            {
                                EdgeMessageType msg_type = new EdgeMessageType(recvBufferMessageType);
                                TelbetoClient.Instance.LogMessage("[RawSocketConnection] Deserializing message type: " + msg_type.GetStringValue(), LogLevel.LOG_LEVEL_DEBUG);
                                finalObj = Bson.Deserialize(type, br);
                            }
                            else
                            {
                                TelbetoClient.Instance.LogMessage("[RawSocketConnection] Received unknown message type: " + recvBufferMessageType, LogLevel.LOG_LEVEL_WARN);
                            }

                            // 1024000 = 1000Kb
                            if (recvBuffer.Length > 1024000)
                            {
                                TelbetoClient.Instance.LogMessage("[RawSocketConnection] Resizing recvBuffer from " + recvBuffer.Length + " to " + MinBufferSize, LogLevel.LOG_LEVEL_DEBUG);
                                recvBuffer = new byte[MinBufferSize];
                            }
                        }
                        else if (protocolVersion == 2)
                        {
                            // skip the protocol version
                            int temp = br.ReadInt32();
                            // read the size of the app header
                            int appHeaderSize = br.ReadInt32();

                            // The header is read from offset 8, after the version and header-size
                            // fields; appHeaderSize then locates where the payload starts.
                            appHeader = (TelbetoHeader)Bson.Deserialize(typeof(TelbetoHeader), br);

                            int recvBufferMessageType = appHeader.messageType;
                            Type type = EdgeMessageTypes.GetTypeByCode(new EdgeMessageType(recvBufferMessageType));

                            if (type != null)
                            {
                                EdgeMessageType msg_type = new EdgeMessageType(recvBufferMessageType);
                                TelbetoClient.Instance.LogMessage("[RawSocketConnection] Deserializing message with message type: " + msg_type.GetStringValue(), LogLevel.LOG_LEVEL_DEBUG);

                                // Payload length is the body size minus the version and
                                // header-size fields minus the header; for example, a 200-byte
                                // body with a 50-byte header leaves 142 bytes.
                                int padding = (int)recvBufferExpectedSize - HeaderBufferSize - HeaderBufferSize - appHeaderSize;
                                byte[] bPayload = br.ReadBytes(padding);

                                //SIG: the sender signs the payload bytes as sent (the base64 if compressed/encrypted, otherwise the raw bytes)
                                if (!CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(Encryption.GenerateSignature(bPayload, TelbetoClient.Instance.sessionKey)), Encoding.UTF8.GetBytes(appHeader.signature ?? string.Empty)))
                                {
                                    TelbetoClient.Instance.LogMessage("[RawSocketConnection] Received message with a wrong signature, message type: " + msg_type.GetStringValue(), LogLevel.LOG_LEVEL_WARN);
                                }
                                //decrypt if it was previously encrypted - assume message is compressed if its encrypted
                                else if (appHeader.encrypted || appHeader.compressed)
                                {
                                    //we are going to assume the payload is in base64, review fwk defect #2298
                                    string strPayload = System.Text.Encoding.UTF8.GetString(bPayload);
                                    byte[] payload;

                                    if (appHeader.encrypted)
                                    {
                                        //its decrypted and possibly still compressed
                                        byte[] dPayload = Encryption.DecryptAES(strPayload, TelbetoClient.Instance.sessionKey, appHeader.compressed);

                                        //if its compressed, decompress
                                        if (appHeader.compressed)
                                        {
                                            payload = Compression.Decompress(dPayload);
                                        }
                                        else
                                        {
                                            payload = dPayload;
                                        }
                                    }
                                    else
                                    {
                                        // Compressed but not encrypted: the base64 text is
                                        // decoded, then decompressed.
                                        byte[] bin64 = System.Convert.FromBase64String(strPayload);
                                        payload = Compression.Decompress(bin64);
                                    }

                                    finalObj = Bson.DeserializeFromBson(payload, type);
                                }
                                else
                                {
                                    finalObj = Bson.DeserializeFromBson(bPayload, type);
                                }
                            }
                            else
                            {
                                TelbetoClient.Instance.LogMessage("[RawSocketConnection] Received message with unknown message type: " + recvBufferMessageType, LogLevel.LOG_LEVEL_WARN);
                            }

                            // 1024000 = 1000Kb
                            if (recvBuffer.Length > 1024000)
                            {
                                TelbetoClient.Instance.LogMessage("[RawSocketConnection] Resizing recvBuffer from " + recvBuffer.Length + " to " + MinBufferSize, LogLevel.LOG_LEVEL_DEBUG);
                                recvBuffer = new byte[MinBufferSize];
                            }

                        }
                    }
                }

                // Unknown types, bad signatures and protocol versions other than 1 or 2 leave
                // finalObj null; the frame is dropped and reading goes on.
                if (finalObj != null)
                {
                    EnqueueEvent(new MessageEvent(finalObj));
                }

                // The next header read starts only after this frame is fully handled, so frames
                // are processed one at a time, in arrival order.
                StartHeaderRead(false);
            }
            catch (Exception e)
            {
                // Any parse or deserialization error is treated as fatal for the connection: the
                // exception is queued and a NetworkError disconnect follows.
                log_error("exception serializing/deserializing.");
                e.Data.Add("Details", "Exception reading/deserializing a message on the socket - likely means we're disconnected");
                EnqueueEvent(new ExceptionEvent(new TelbetoException(e)));
                Disconnect(DisconnectReason.NetworkError);
            }
        }

        ////////////////////////////////////////////////////////////////
        // Private Send Thread Functions
        ////////////////////////////////////////////////////////////////

        private void SendThreadProc()
        {
            // Order matters: WaitAny returns the lowest signaled index, so exitEvent at index 0
            // wins when both handles are set.
            WaitHandle[] waitHandles = new WaitHandle[]{ exitEvent, messageWaiting };

            while (true)
            {
                // A timeout of -1 waits without limit.
                int index = WaitHandle.WaitAny(waitHandles, -1);

                lock (sendLock)
                {
                    if (pendingSendBuffers.Count > 0)
                    {
                        // Swapping lets Send keep appending to the new pending list while this
                        // thread sends outside the lock; the active list is empty at every swap
                        // because it is cleared after each send.
                        List<ArraySegment<byte>> temp = activeSendBuffers;
                        activeSendBuffers = pendingSendBuffers;
                        pendingSendBuffers = temp;
                    }
                }

                if (activeSendBuffers.Count > 0)
                {
                    // One gather send writes every queued frame in order. On failure, Disconnect
                    // sets exitEvent, so the next pass of this loop flushes whatever is left and
                    // exits.
                    try
                    {
                        // Send all messages we have in the activeSendBuffers List
                        socket.Send(activeSendBuffers, SocketFlags.None);
                    }
                    catch (Exception e)
                    {
                        e.Data.Add("Details", "*Exception trying to send on the socket*");
                        EnqueueEvent(new ExceptionEvent(new TelbetoException(e)));
                        Disconnect(DisconnectReason.NetworkError);
                    }

                    // Arrays go back to bufferPool and the list is cleared whether or not the send
                    // succeeded.
                    for (int i = 0; i < activeSendBuffers.Count; i++)
                    {
                        bufferPool.ReturnObject(activeSendBuffers[i].Array);
                    }

                    activeSendBuffers.Clear();
                }

                // Exit is checked only after the swap and send, so frames queued before exitEvent
                // was seen are still flushed.
                if (index == 0)
                {
                    break;
                }
            }

            // The socket is closed here, on the send thread, after the final flush.
            socket.Close();
        }
    }
}
