/*
 * Implements a client WebSocket over a TcpSocket: open() resolves the host, and a chain of
 * callback objects then connects, sends the HTTP upgrade request, reads and checks the response,
 * and switches the socket over to reading frames. Outgoing messages are framed and masked in the
 * private send, then either written at once or queued in _sendQueue while another write is in
 * flight; each write's success callback takes the next queued frame. Incoming bytes collect in
 * _receiveBuffer, which processReceiveBuffer cuts into frames and processReceiveFrame dispatches,
 * rebuilding fragmented messages and answering ping and close frames. After construction, the
 * flags __isOpen, _opening, _closing and _sending change only while _stateLock is held.
 */
using System;

#pragma warning disable 1591

namespace valmebex.mitavik
{
    /// <summary>
    /// Each instance handles one URL and one protocol, both fixed at construction. The handshake
    /// key and its expected accept value are also computed once in the constructor, so every open
    /// on the same instance sends the same key.
    /// </summary>
    public class WebSocket : valmebex.mitavik.WebSocketBase, valmebex.mitavik.IWebSocket
    {
        
        /// <summary>
        /// True from a valid handshake response until the local close path runs; send, close and
        /// listening all check it first.
        /// </summary>
        private bool __isOpen;
        
        private static valmebex.mitavik.ILog __log;
        
        /// <summary>
        /// Set by open from the URI scheme ("wss") and passed as the third argument when the
        /// TcpSocket is created.
        /// </summary>
        private bool __secure;
        
        /// <summary>
        /// Set once a close frame has been sent or received. While it is set, send queues frames
        /// instead of writing them and listenSuccess discards incoming data.
        /// </summary>
        private bool _closing;
        
        /// <summary>
        /// The error passed to the last closeWithException call; closeComplete reports it as the
        /// stream failure.
        /// </summary>
        private java.lang.Exception _exception;
        
        /// <summary>
        /// Payload gathered so far for a message whose first frame had FIN clear; continuation
        /// frames append to it.
        /// </summary>
        private valmebex.mitavik.ByteCollection _fragmentedMessageBytes;
        
        /// <summary>
        /// Type (text or binary) of the first frame of the fragmented message; the final
        /// continuation frame is delivered with this type.
        /// </summary>
        private valmebex.mitavik.WebSocketFrameType _fragmentedMessageType;
        
        /// <summary>
        /// The CRLF CRLF sequence that ends an HTTP response head; handshakeReceiveSuccess searches
        /// the received bytes for it.
        /// </summary>
        private byte[] _handshakeEndOfResponse;
        
        /// <summary>
        /// Arguments of the open attempt that got past DNS resolution; later stages read timeouts,
        /// callbacks and the sender from it.
        /// </summary>
        private valmebex.mitavik.WebSocketOpenArgs _openArgs;
        
        /// <summary>
        /// True from the start of open() until the handshake succeeds or any open step fails; a
        /// second open() while it is set is rejected.
        /// </summary>
        private bool _opening;
        
        private string _protocol;
        
        /// <summary>
        /// Received bytes not yet consumed. After the handshake it keeps any bytes that followed
        /// the response head, and between receives it keeps a partial frame until the rest arrives.
        /// </summary>
        private valmebex.mitavik.ByteCollection _receiveBuffer;
        
        private java.net.URI _requestUri;
        
        /// <summary>
        /// Value the server must return in Sec-WebSocket-Accept, derived from _secWebSocketKey in
        /// the constructor.
        /// </summary>
        private string _secWebSocketAccept;
        
        /// <summary>
        /// Base64 value sent as Sec-WebSocket-Key in the upgrade request.
        /// </summary>
        private string _secWebSocketKey;
        
        /// <summary>
        /// True while one sendAsync is outstanding, so at most one write is in progress at a time.
        /// </summary>
        private bool _sending;
        
        /// <summary>
        /// SecureRandom that supplies the four mask bytes for every outgoing frame.
        /// </summary>
        private java.util.Random _sendingRandomizer;
        
        /// <summary>
        /// FIFO of WebSocketSendState entries, each pairing send arguments with their finished
        /// frame bytes. A new list is created on each successful DNS resolve, so it stays null
        /// until the first open gets that far.
        /// </summary>
        private java.util.ArrayList _sendQueue;
        
        private valmebex.mitavik.TcpSocket _socket;
        
        /// <summary>
        /// Guards the state flags and _sendQueue. Monitor locks are re-entrant, so close can call
        /// send, and sendNowSuccess can call sendNow, while already holding it.
        /// </summary>
        private object _stateLock;
        
        static WebSocket()
        {
            __log = valmebex.mitavik.Log.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(valmebex.mitavik.WebSocket).TypeHandle));
        }
        
        /// <summary>
        /// Returns the mapped Java exception, or null when the mapping is not a
        /// java.lang.Exception. Each catch block in this class rethrows the original exception when
        /// this returns null, so only exceptions that map to java.lang.Exception are handled.
        /// </summary>
        private static java.lang.Exception toJavaException(Exception exception)
        {
            return ikvm.runtime.Util.mapException(exception) as java.lang.Exception;
        }
        
        private void setProtocol(string value)
        {
            this._protocol = value;
        }
        
        public virtual string getProtocol()
        {
            return this._protocol;
        }
        
        public virtual bool getSecure()
        {
            return this.__secure;
        }
        
        /// <summary>
        /// Builds one complete frame with FIN always set: first byte, second byte with mask bit and
        /// length, optional extended length, four mask bytes, then the masked payload. If the
        /// socket is not open at the first check, nothing is built or sent.
        /// </summary>
        private void send(valmebex.mitavik.WebSocketSendArgs sendArgs, valmebex.mitavik.WebSocketFrameType frameType)
        {
            if (this.getIsOpen())
            {
                valmebex.mitavik.ByteCollection frameBytes = new valmebex.mitavik.ByteCollection();
                // Each first byte is the FIN bit (128) plus the opcode: 128 continuation (0), 129
                // text (1), 130 binary (2), 136 close (8), 137 ping (9), 138 pong (10).
                if (((object) (frameType) == ((object) (valmebex.mitavik.WebSocketFrameType.Continuation))))
                    frameBytes.add(unchecked(((byte) (128))));
                else if (((object) (frameType) == ((object) (valmebex.mitavik.WebSocketFrameType.Text))))
                    frameBytes.add(unchecked(((byte) (129))));
                else if (((object) (frameType) == ((object) (valmebex.mitavik.WebSocketFrameType.Binary))))
                    frameBytes.add(unchecked(((byte) (130))));
                else if (((object) (frameType) == ((object) (valmebex.mitavik.WebSocketFrameType.Close))))
                    frameBytes.add(unchecked(((byte) (136))));
                else if (((object) (frameType) == ((object) (valmebex.mitavik.WebSocketFrameType.Ping))))
                    frameBytes.add(unchecked(((byte) (137))));
                else if (((object) (frameType) == ((object) (valmebex.mitavik.WebSocketFrameType.Pong))))
                    frameBytes.add(unchecked(((byte) (138))));
                // The second byte always carries the mask bit 128, because client frames must be
                // masked. A null payload gives exactly 128, meaning masked with length zero.
                if ((sendArgs.getBinaryMessage() == null))
                    frameBytes.add(unchecked(((byte) (128))));
                else if (valmebex.mitavik.ArrayExtensions.getLength(sendArgs.getBinaryMessage()) < 126)
                {
                    // Lengths under 126 fit in the low seven bits; a 5-byte payload gives 128 | 5
                    // = 133.
                    int len = valmebex.mitavik.ArrayExtensions.getLength(sendArgs.getBinaryMessage());
                    frameBytes.add(unchecked(((byte) ((128 | len)))));
                }
                else if (valmebex.mitavik.ArrayExtensions.getLength(sendArgs.getBinaryMessage()) <= 65535)
                {
                    // (byte)-2 is 0xFE: the mask bit plus the marker 126, which tells the receiver
                    // that a 2-byte length follows. A 300-byte payload takes this branch.
                    frameBytes.add(unchecked(((byte) (-2))));
                    byte[] len = valmebex.mitavik.Binary.toBytes16(valmebex.mitavik.ArrayExtensions.getLength(sendArgs.getBinaryMessage()), false);
                    frameBytes.addRange(len);
                }
                else
                {
                    // (byte)-1 is 0xFF: the mask bit plus the marker 127, followed by an 8-byte
                    // length, used for payloads over 65535 bytes.
                    frameBytes.add(unchecked(((byte) (-1))));
                    byte[] len = valmebex.mitavik.Binary.toBytes64(((long) (valmebex.mitavik.ArrayExtensions.getLength(sendArgs.getBinaryMessage()))), false);
                    frameBytes.addRange(len);
                }
                // Four fresh random mask bytes per frame, written right after the length field.
                // The payload below is masked with the same array in the same order, so the
                // receiver's unmasking matches.
                byte[] maskValue = new byte[4];
                valmebex.mitavik.RandomExtensions.nextBytes(this._sendingRandomizer, maskValue);
                if (valmebex.mitavik.Platform.getInstance().getIsLittleEndian())
                    valmebex.mitavik.BitAssistant.reverse(maskValue);
                frameBytes.addRange(maskValue);
                if ((sendArgs.getBinaryMessage() != null))
                {
                    // Byte i is XORed with mask byte i % 4, so byte 5 uses maskValue[1]. The
                    // result is written back into the caller's array, so after this call sendArgs
                    // holds masked bytes.
                    for (int i = 0; i < valmebex.mitavik.ArrayExtensions.getLength(sendArgs.getBinaryMessage()); i++)
                    {
                        int j = i % 4;
                        sendArgs.getBinaryMessage()[i] = unchecked((byte) (sendArgs.getBinaryMessage()[i] ^ maskValue[j]));
                    }
                    frameBytes.addRange(sendArgs.getBinaryMessage());
                }
                {
                    // Only the state check and the claim on _sending are done under the lock. The
                    // frame is already built, and sendNow starts after this block exits.
                    System.Threading.Monitor.Enter(this._stateLock);
                    try
                    {
                        // The state may have changed since the open check above. If the socket is
                        // no longer open, or is opening or closing, the finished frame is queued
                        // instead of written. close() sends its close frame before setting
                        // _closing so that this check does not divert it.
                        if ((!this.getIsOpen() || this._opening || this._closing))
                        {
                            valmebex.mitavik.WebSocketSendState state = new valmebex.mitavik.WebSocketSendState();
                            state.setSendArgs(sendArgs);
                            state.setRequestBytes(frameBytes.toArray());
                            this._sendQueue.add(state);
                            return ;
                        }
                        // Another write is in flight. The frame waits in the queue, and
                        // sendNowSuccess sends queued frames one at a time in the order they were
                        // added.
                        if (this._sending)
                        {
                            valmebex.mitavik.WebSocketSendState state = new valmebex.mitavik.WebSocketSendState();
                            state.setSendArgs(sendArgs);
                            state.setRequestBytes(frameBytes.toArray());
                            this._sendQueue.add(state);
                            return ;
                        }
                        this._sending = true;
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(this._stateLock);
                    }
                }
                this.sendNow(sendArgs, frameBytes.toArray());
            }
        }
        
        public virtual bool getIsOpen()
        {
            return this.__isOpen;
        }
        
        private int getServerPort()
        {
            int port = this._requestUri.getPort();
            if (port <= 0)
                port = (valmebex.mitavik.Global.equals(this._requestUri.getScheme(), "wss")) ? 443 : 80;
            return port;
        }
        
        /// <summary>
        /// Returns the index in data where the first full match of pattern starts, or -1 if there
        /// is none. The pattern must be non-empty, because pattern[0] is read for the first data
        /// byte. Example: with CRLF CRLF starting at data index 17, the result is 17.
        /// </summary>
        private int indexOf(byte[] pattern, byte[] data)
        {
            int startIndex = -1;
            int pos = 0;
            int i;
            for (i = 0; i < valmebex.mitavik.ArrayExtensions.getLength(data); i++)
            {
                // The sbyte casts give the same value to equal bytes, so this comparison is plain
                // byte equality.
                int a = ((sbyte) (data[i]));
                int b = ((sbyte) (pattern[pos]));
                if (a == b)
                {
                    if (pos == 0)
                        startIndex = i;
                    if (pos == (valmebex.mitavik.ArrayExtensions.getLength(pattern) - 1))
                        return startIndex;
                    pos++;
                }
                else
                {
                    // On a mismatch, matching starts again from the first pattern byte at the next
                    // data byte.
                    pos = 0;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// The status line must match "HTTP/1.1 101 Switching Protocols" exactly. Upgrade,
        /// Connection and Sec-WebSocket-Accept must be present, and their values are compared
        /// without regard to case. Sec-WebSocket-Protocol is compared only when both the response
        /// and this socket have one, so a server that omits it still passes when a protocol was
        /// requested.
        /// </summary>
        private bool handshakeResponseIsValid(string statusLine, java.util.HashMap responseHeaders)
        {
            if (!valmebex.mitavik.Global.equals(statusLine, "HTTP/1.1 101 Switching Protocols"))
                return false;
            string upgrade = ((string) (valmebex.mitavik.HashMapExtensions.getItem(responseHeaders).get("Upgrade")));
            string connection = ((string) (valmebex.mitavik.HashMapExtensions.getItem(responseHeaders).get("Connection")));
            string secWebSocketAccept = ((string) (valmebex.mitavik.HashMapExtensions.getItem(responseHeaders).get("Sec-WebSocket-Accept")));
            string secWebSocketProtocol = ((string) (valmebex.mitavik.HashMapExtensions.getItem(responseHeaders).get("Sec-WebSocket-Protocol")));
            if (((object) upgrade == null) || ((object) connection == null) || ((object) secWebSocketAccept == null))
                return false;
            if (!valmebex.mitavik.Global.equals(valmebex.StringExtensions.toLower(upgrade), "websocket") || !valmebex.mitavik.Global.equals(valmebex.StringExtensions.toLower(connection), "upgrade") || !valmebex.mitavik.Global.equals(valmebex.StringExtensions.toLower(secWebSocketAccept), valmebex.StringExtensions.toLower(this._secWebSocketAccept)))
                return false;
            if ((((object) secWebSocketProtocol != null) && ((object) this.getProtocol() != null) && !valmebex.mitavik.Global.equals(valmebex.StringExtensions.toLower(secWebSocketProtocol), valmebex.StringExtensions.toLower(this.getProtocol()))))
                return false;
            return true;
        }
        
        /// <summary>
        /// Any failed frame write, whether or not it timed out, ends the session through
        /// closeWithException with ProtocolError and initiateClose true.
        /// </summary>
        private void sendNowFailure(java.lang.Exception exception, bool timedOut)
        {
            this.closeWithException(exception, valmebex.mitavik.WebSocketStatusCode.ProtocolError, true);
        }
        
        /// <summary>
        /// Runs after each completed write. If frames are queued, the oldest is sent while the lock
        /// is held, and _sending stays true. Only when the queue is empty is _sending cleared, so
        /// the next send() writes directly.
        /// </summary>
        private void sendNowSuccess()
        {
            lock (this._stateLock)
            {
                if (valmebex.mitavik.ArrayListExtensions.getCount(this._sendQueue) > 0)
                {
                    valmebex.mitavik.WebSocketSendState state = ((valmebex.mitavik.WebSocketSendState) (valmebex.mitavik.ArrayListExtensions.getItem(this._sendQueue).get(0)));
                    valmebex.mitavik.ArrayListExtensions.removeAt(this._sendQueue, 0);
                    this.sendNow(state.getSendArgs(), state.getRequestBytes());
                }
                else
                {
                    this._sending = false;
                }
            }
        }
        
        /// <summary>
        /// A failed receive closes the socket only in the steady open state; during opening or
        /// closing it is ignored. Mapped exceptions thrown by the close are logged instead of
        /// propagating into the socket's callback.
        /// </summary>
        private void listenFailure(java.lang.Exception exception, bool timedOut)
        {
            try
            {
                if (this.getIsOpen() && !this._opening && !this._closing)
                {
                    this.closeWithException(exception, valmebex.mitavik.WebSocketStatusCode.ProtocolError, true);
                }
            }
            catch (Exception e)
            {
                java.lang.Exception ex = toJavaException(e);
                if (ex == null)
                    throw;
                valmebex.mitavik.Unhandled.logException(ex, "WebSocket -> Listen -> OnFailure");
            }
        }

        /// <summary>
        /// The failure passed to the open callback repeats the original exception's message and
        /// keeps that exception as its cause. The socket is closed and _opening cleared under the
        /// lock.
        /// </summary>
        private void handshakeSendFailure(java.lang.Exception exception, bool timedOut)
        {
            {
                System.Threading.Monitor.Enter(this._stateLock);
                try
                {
                    this._opening = false;
                    this._socket.close();
                    this.raiseOpenFailure(this._openArgs, valmebex.mitavik.WebSocketStatusCode.PolicyViolation, new java.lang.Exception(valmebex.StringExtensions.format("Could not send handshake request. {0}", java.lang.Throwable.instancehelper_getMessage(exception)), exception));
                }
                finally
                {
                    System.Threading.Monitor.Exit(this._stateLock);
                }
            }
        }

        /// <summary>
        /// state is the WebSocketOpenArgs that open() passed to Dns.resolve.
        /// </summary>
        private void dnsResolveCallback(string[] ipAddresses, object state)
        {
            valmebex.mitavik.WebSocketOpenArgs openArgs = ((valmebex.mitavik.WebSocketOpenArgs) (state));
            // A failed resolve (no address) ends the open attempt. Only the first address is
            // used.
            if (((object) ipAddresses == null) || (ipAddresses.Length == 0))
            {
                lock (this._stateLock)
                {
                    this._opening = false;
                    this.raiseOpenFailure(openArgs, valmebex.mitavik.WebSocketStatusCode.PolicyViolation, new java.lang.Exception("Could not resolve host address."));
                }
                return ;
            }
            string ipAddress = ipAddresses[0];
            __log.info(valmebex.StringExtensions.format("WebSocket address resolved to {0}.", ipAddress));
            // The IPv6 flag comes from the type of the resolved address; the secure flag was set
            // by open().
            this._socket = new valmebex.mitavik.TcpSocket(false, valmebex.mitavik.Global.equals(valmebex.mitavik.LocalNetwork.getAddressType(ipAddress), valmebex.mitavik.AddressType.IPv6), this.getSecure());
            // Each attempt gets a new receive buffer and send queue, so bytes and frames from an
            // earlier session are not carried into this one.
            this._receiveBuffer = new valmebex.mitavik.ByteCollection();
            this._sendQueue = new java.util.ArrayList();
            this._openArgs = openArgs;
            // Connects using both the host name and the resolved address, on getServerPort's port.
            // Success continues in connectSuccess and failure in connectFailure.
            this._socket.connectAsync(valmebex.mitavik.UriExtensions.getDnsSafeHost(this._requestUri), ipAddress, this.getServerPort(), 0, new valmebex.mitavik.WebSocket.ConnectSuccessCallback(this), new valmebex.mitavik.WebSocket.ConnectFailureCallback(this));
        }
        
        /// <summary>
        /// Closes with default arguments. Mapped exceptions from the close are logged rather than
        /// thrown to the caller.
        /// </summary>
        public virtual void close()
        {
            try
            {
                this.close(new valmebex.mitavik.WebSocketCloseArgs());
            }
            catch (Exception e)
            {
                java.lang.Exception ex = toJavaException(e);
                if (ex == null)
                    throw;
                __log.error("Could not close WebSocket.", ex);
            }
        }

        /// <summary>
        /// Any status code or reason the caller set on closeArgs is replaced with Normal and null
        /// before the close starts.
        /// </summary>
        public virtual void close(valmebex.mitavik.WebSocketCloseArgs closeArgs)
        {
            closeArgs.setStatusCode(valmebex.mitavik.WebSocketStatusCode.Normal);
            closeArgs.setReason(null);
            this.close(closeArgs, true);
        }
        
        /// <summary>
        /// With initiate true, sends a close frame and then takes the local path. With initiate
        /// false, only shuts the socket and raises close complete; this is how a close frame
        /// received from the server ends the session.
        /// </summary>
        private void close(valmebex.mitavik.WebSocketCloseArgs closeArgs, bool initiate)
        {
            if (initiate)
            {
                // The initiating path acts only in the steady open state. If the socket is
                // opening, closing or closed, the call does nothing and no close-complete event is
                // raised.
                lock (this._stateLock)
                {
                    if (this.getIsOpen() && !this._opening && !this._closing)
                    {
                        // Pending frames are discarded so the close frame is the next one written.
                        this._sendQueue.clear();
                        valmebex.mitavik.ByteCollection closeFrameData = new valmebex.mitavik.ByteCollection();
                        // The close payload is the status code's assigned value as a 16-bit
                        // number, followed by the UTF-8 reason when there is one. With a null
                        // reason the payload is just those two bytes.
                        byte[] statusBytes = valmebex.mitavik.Binary.toBytes16(unchecked(((int) (((short) (closeArgs.getStatusCode().getAssignedValue()))))), false);
                        closeFrameData.addRange(statusBytes);
                        if (((object) closeArgs.getReason() != null))
                            closeFrameData.addRange(valmebex.mitavik.Utf8.encode(closeArgs.getReason()));
                        valmebex.mitavik.WebSocketSendArgs closeSendArgs = new valmebex.mitavik.WebSocketSendArgs();
                        closeSendArgs.setBinaryMessage(closeFrameData.toArray());
                        this.send(closeSendArgs, valmebex.mitavik.WebSocketFrameType.Close);
                        // _closing is set only after send so the check inside send does not queue
                        // the close frame. The local close follows at once, re-entering the lock
                        // already held here.
                        this._closing = true;
                        this.close(closeArgs, false);
                    }
                }
                return ;
            }
            // Local shutdown. It runs only if the socket is still open, so a second call does
            // nothing.
            lock (this._stateLock)
            {
                if (!this.getIsOpen())
                    return ;
                this._socket.close();
                this._closing = false;
                this.__isOpen = false;
            }
            // The close-complete event carries the status and reason that are stored in closeArgs.
            this.raiseCloseComplete(closeArgs, closeArgs.getStatusCode(), closeArgs.getReason());
        }
        
        /// <summary>
        /// Reached through the CloseCompleteCallback that closeWithException attaches to its close
        /// args. It reports the stored _exception together with the close status as a stream
        /// failure on the original open args.
        /// </summary>
        private void closeComplete(valmebex.mitavik.WebSocketCloseCompleteArgs e)
        {
            this.raiseStreamFailure(this._openArgs, e.getStatusCode(), this._exception);
        }
        
        /// <summary>
        /// Starts one write with the send arguments' timeout. Callers set _sending first.
        /// Completion continues in sendNowSuccess, or in sendNowFailure if the write fails.
        /// </summary>
        private void sendNow(valmebex.mitavik.WebSocketSendArgs sendArgs, byte[] requestBytes)
        {
            this._socket.sendAsync(valmebex.mitavik.DataBuffer.wrap(requestBytes), sendArgs.getTimeout(), new valmebex.mitavik.WebSocket.SendNowSuccessCallback(this), new valmebex.mitavik.WebSocket.SendNowFailureCallback(this));
        }

        /// <summary>
        /// Requests one receive using the stream timeout. listenSuccess calls this again only after
        /// a batch is processed without error, so at most one receive is pending.
        /// </summary>
        private void listen()
        {
            this._socket.receiveAsync(this._openArgs.getStreamTimeout());
        }

        /// <summary>
        /// The holders act as out parameters. A true result means every complete frame was handled
        /// and any partial frame is left for more data. A false result means a frame failed, with
        /// statusCode, exception and initiateClose describing how to close.
        /// </summary>
        private bool processReceiveBuffer(valmebex.mitavik.Holder statusCode, valmebex.mitavik.Holder exception, valmebex.mitavik.BooleanHolder initiateClose)
        {
            statusCode.setValue(valmebex.mitavik.WebSocketStatusCode.Normal);
            exception.setValue(null);
            initiateClose.setValue(true);
            while (true)
            {
                // Fewer than two bytes is an incomplete header; the bytes stay in the buffer until
                // the next receive adds to them.
                if (this._receiveBuffer.getCount() < 2)
                    return true;
                int byte1 = ((sbyte) (this._receiveBuffer.get(0)));
                int byte2 = ((sbyte) (this._receiveBuffer.get(1)));
                // byte1 is sign-extended by the sbyte cast, but masking with 128 and 15 still
                // reads the FIN bit and the 4-bit opcode correctly.
                bool fin = (byte1 & 128) == 128;
                int opcode = byte1 & 15;
                valmebex.mitavik.WebSocketFrameType frameType = this.getFrameType(((byte) (opcode)));
                // An opcode outside 0, 1, 2, 8, 9 and 10 fails with InvalidType.
                if (valmebex.mitavik.Global.equals(frameType, valmebex.mitavik.WebSocketFrameType.Unknown))
                {
                    statusCode.setValue(valmebex.mitavik.WebSocketStatusCode.InvalidType);
                    exception.setValue(new java.lang.Exception(valmebex.StringExtensions.format("Invalid frame type received (opcode {0}).", valmebex.mitavik.ByteExtensions.toString(java.lang.Byte.valueOf(((byte) (opcode)))))));
                    return false;
                }
                // The mask bit must be clear in frames from the server, so a masked frame is
                // rejected.
                if ((byte2 & 128) == 128)
                {
                    statusCode.setValue(valmebex.mitavik.WebSocketStatusCode.UnsupportedExtension);
                    exception.setValue(new java.lang.Exception("Masked frame received from server."));
                    return false;
                }
                // Example: bytes 0x81 0x05 followed by five payload bytes give FIN, text,
                // payloadLength 5 and index 2, so seven bytes are consumed.
                long payloadLength = byte2 & 127;
                int index = 2;
                int additionalLengthBytes = 0;
                // Markers 126 and 127 mean the real length follows in 2 or 8 bytes. Example: 0x82
                // 0x7E 0x01 0x00 gives a 256-byte binary payload starting at index 4.
                if (((long) (126)) == payloadLength)
                {
                    additionalLengthBytes = 2;
                }
                else if (((long) (127)) == payloadLength)
                {
                    additionalLengthBytes = 8;
                }
                // Waits for more data until all the extended length bytes have arrived.
                if (this._receiveBuffer.getCount() < (additionalLengthBytes + 2))
                    return true;
                if (additionalLengthBytes > 0)
                {
                    byte[] bytes = this._receiveBuffer.getRange(2, additionalLengthBytes);
                    if (additionalLengthBytes == 2)
                        payloadLength = valmebex.mitavik.Binary.fromBytes16(bytes, 0, false);
                    else if (additionalLengthBytes == 8)
                        payloadLength = valmebex.mitavik.Binary.fromBytes64(bytes, 0, false);
                    index += additionalLengthBytes;
                }
                // Payloads must fit in an int; an 8-byte length of 3,000,000,000 fails here with
                // MessageTooLarge.
                if (payloadLength > ((long) (2147483647)))
                {
                    statusCode.setValue(valmebex.mitavik.WebSocketStatusCode.MessageTooLarge);
                    exception.setValue(new java.lang.Exception(valmebex.StringExtensions.format("Maximum payload size of 2GB was exceeded (actual {0} bytes).", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(payloadLength)))));
                    return false;
                }
                int payloadLengthInt = ((int) (payloadLength));
                // The whole payload must be buffered first. In the 256-byte example above, nothing
                // is taken until the buffer holds 260 bytes.
                if (this._receiveBuffer.getCount() < (index + payloadLengthInt))
                    return true;
                byte[] payloadData = this._receiveBuffer.getRange(index, payloadLengthInt);
                // Removing the header and payload makes the next loop pass start at the following
                // frame.
                this._receiveBuffer.removeRange(0, index + payloadLengthInt);
                // The loop goes on with any remaining frames once processReceiveFrame returns;
                // a failed frame ends this pass.
                bool success = this.processReceiveFrame(payloadData, fin, frameType, statusCode, exception, initiateClose);
                if (!success)
                    return false;
            }
        }
        
        /// <summary>
        /// Handles one unmasked frame payload. It returns true to keep reading, or false with the
        /// holders set; a received close frame always returns false.
        /// </summary>
        private bool processReceiveFrame(byte[] payloadData, bool finalFlag, valmebex.mitavik.WebSocketFrameType frameType, valmebex.mitavik.Holder statusCode, valmebex.mitavik.Holder exception, valmebex.mitavik.BooleanHolder initiateClose)
        {
            bool fin = finalFlag;
            statusCode.setValue(valmebex.mitavik.WebSocketStatusCode.Normal);
            exception.setValue(null);
            initiateClose.setValue(true);
            if (!fin)
            {
                // A non-final data frame starts a new fragmented message and records its type. A
                // non-final continuation frame adds to the message already started.
                if (!valmebex.mitavik.Global.equals(frameType, valmebex.mitavik.WebSocketFrameType.Continuation))
                {
                    this._fragmentedMessageBytes = new valmebex.mitavik.ByteCollection(payloadData);
                    this._fragmentedMessageType = frameType;
                }
                else
                {
                    this._fragmentedMessageBytes.addRange(payloadData);
                }
                return true;
            }
            byte[] dataBytes;
            valmebex.mitavik.WebSocketFrameType dataFrameType;
            // A final continuation frame completes the fragmented message, which is delivered with
            // the type recorded from its first frame. Any other final frame is handled on its own,
            // even when it arrives between fragments.
            if (valmebex.mitavik.Global.equals(frameType, valmebex.mitavik.WebSocketFrameType.Continuation))
            {
                this._fragmentedMessageBytes.addRange(payloadData);
                dataBytes = this._fragmentedMessageBytes.toArray();
                dataFrameType = this._fragmentedMessageType;
            }
            else
            {
                dataBytes = payloadData;
                dataFrameType = frameType;
            }
            // Close and ping are matched on the frame's own type, while text and binary below use
            // dataFrameType so that rebuilt messages follow their first frame's type.
            if (valmebex.mitavik.Global.equals(frameType, valmebex.mitavik.WebSocketFrameType.Close))
            {
                lock (this._stateLock)
                {
                    // Queued frames are dropped. Unless this side already started the close, the
                    // server's close payload is sent back unchanged in a close frame, and mapped
                    // send errors are ignored.
                    this._sendQueue.clear();
                    if (!this._closing)
                    {
                        try
                        {
                            valmebex.mitavik.WebSocketSendArgs closeSendArgs = new valmebex.mitavik.WebSocketSendArgs();
                            closeSendArgs.setBinaryMessage(dataBytes);
                            this.send(closeSendArgs, valmebex.mitavik.WebSocketFrameType.Close);
                        }
                        catch (Exception e)
                        {
                            if (toJavaException(e) == null)
                                throw;
                        }
                    }
                    this._closing = true;
                }
                // PolicyViolation is the status when the payload has no code, or when the code has
                // no matching WebSocketStatusCode.
                statusCode.setValue(valmebex.mitavik.WebSocketStatusCode.PolicyViolation);
                if (valmebex.mitavik.ArrayExtensions.getLength(dataBytes) >= 2)
                {
                    // The first two payload bytes are the status code; any bytes after them are
                    // the UTF-8 reason. A 5-byte payload therefore gives a code and a 3-byte
                    // reason.
                    int errorCode = valmebex.mitavik.Binary.fromBytes16(dataBytes, 0, false);
                    try
                    {
                        statusCode.setValue(valmebex.mitavik.WebSocketStatusCode.getByAssignedValue(errorCode));
                    }
                    catch (Exception e)
                    {
                        if (toJavaException(e) == null)
                            throw;
                        statusCode.setValue(valmebex.mitavik.WebSocketStatusCode.PolicyViolation);
                    }
                }
                string reason = null;
                if (valmebex.mitavik.ArrayExtensions.getLength(dataBytes) > 2)
                {
                    try
                    {
                        reason = valmebex.mitavik.Utf8.decode(dataBytes, 2, (valmebex.mitavik.ArrayExtensions.getLength(dataBytes) - 2));
                    }
                    catch (Exception e)
                    {
                        if (toJavaException(e) == null)
                            throw;
                        reason = "Reason was given, but not in UTF-8 format.";
                    }
                }
                exception.setValue(new java.lang.Exception(valmebex.StringExtensions.format("Connection closed ({0}).", reason)));
                // initiateClose false makes listenSuccess close locally without sending another
                // close frame.
                initiateClose.setValue(false);
                return false;
            }
            else if (valmebex.mitavik.Global.equals(dataFrameType, valmebex.mitavik.WebSocketFrameType.Text))
            {
                // A text message that is not valid UTF-8 fails with InvalidData and is not
                // delivered.
                string message;
                try
                {
                    message = valmebex.mitavik.Utf8.decode(dataBytes, 0, valmebex.mitavik.ArrayExtensions.getLength(dataBytes));
                }
                catch (Exception e)
                {
                    if (toJavaException(e) == null)
                        throw;
                    statusCode.setValue(valmebex.mitavik.WebSocketStatusCode.InvalidData);
                    exception.setValue(new java.lang.Exception("Message of type text was not in UTF-8 format."));
                    return false;
                }
                this.raiseReceive(this._openArgs, message, null);
            }
            else if (valmebex.mitavik.Global.equals(dataFrameType, valmebex.mitavik.WebSocketFrameType.Binary))
            {
                // The binary payload is passed through as is, with the text argument null.
                this.raiseReceive(this._openArgs, null, dataBytes);
            }
            else if (valmebex.mitavik.Global.equals(frameType, valmebex.mitavik.WebSocketFrameType.Ping))
            {
                // A ping is answered with a pong that carries the same payload; mapped send errors
                // are ignored. Pong frames fall through and are ignored.
                try
                {
                    valmebex.mitavik.WebSocketSendArgs pongSendArgs = new valmebex.mitavik.WebSocketSendArgs();
                    pongSendArgs.setBinaryMessage(dataBytes);
                    this.send(pongSendArgs, valmebex.mitavik.WebSocketFrameType.Pong);
                }
                catch (Exception e)
                {
                    if (toJavaException(e) == null)
                        throw;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Only prepares state: the URI is parsed and the handshake key and expected accept are
        /// derived. No network activity happens until open().
        /// </summary>
        public WebSocket(string requestUrl, string protocol)
        {
            this._opening = false;
            this._closing = false;
            this._sending = false;
            this._stateLock = new java.lang.Object();
            this._handshakeEndOfResponse = valmebex.mitavik.Utf8.encode("\r\n\r\n");
            this._sendingRandomizer = new java.security.SecureRandom();
            try
            {
                // A malformed URL surfaces as a java.lang.Exception whose cause is the parse
                // error.
                this._requestUri = new java.net.URI(requestUrl);
            }
            catch (Exception e)
            {
                if (toJavaException(e) == null)
                    throw;
                throw new java.lang.Exception("Invalid WebSocket request URL.", toJavaException(e));
            }
            this.setProtocol(protocol);
            // The key is the Base64 form of a new GUID's bytes.
            this._secWebSocketKey = valmebex.mitavik.Base64.encode(valmebex.mitavik.Guid.newGuid().toByteArray());
            // The expected accept value is the Base64 of the SHA-1 hash of the key joined with the
            // fixed GUID that the WebSocket protocol defines for this purpose.
            // handshakeResponseIsValid compares the server's header against it.
            this._secWebSocketAccept = valmebex.mitavik.Base64.encodeBuffer(valmebex.mitavik.HashContextBase.compute(valmebex.mitavik.HashType.Sha1, valmebex.StringExtensions.concat(this._secWebSocketKey, "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
        }

        /// <summary>
        /// Ends the open attempt: clears _opening and reports the connect error to the open
        /// callback under the lock.
        /// </summary>
        private void connectFailure(java.lang.Exception exception, bool timedOut)
        {
            {
                System.Threading.Monitor.Enter(this._stateLock);
                try
                {
                    this._opening = false;
                    this.raiseOpenFailure(this._openArgs, valmebex.mitavik.WebSocketStatusCode.PolicyViolation, exception);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this._stateLock);
                }
            }
        }

        /// <summary>
        /// Called for each chunk received during the handshake. Bytes build up in _receiveBuffer
        /// until the blank line that ends the response head is found; then the head is parsed,
        /// checked and reported, and on success the socket switches to frame listening.
        /// </summary>
        private void handshakeReceiveSuccess(valmebex.mitavik.DataBuffer buffer)
        {
            try
            {
                this._receiveBuffer.addRange(buffer.toArray());
                // The whole buffer is searched again after every chunk, so a terminator that was
                // split across two chunks is still found.
                int index = this.indexOf(this._handshakeEndOfResponse, this._receiveBuffer.toArray());
                if ((index > -1))
                {
                    // Example: if CRLF CRLF starts at index 120, bytes 0 to 123 form the head and
                    // are removed. Any bytes after it stay in the buffer for frame parsing.
                    byte[] responseBytes = this._receiveBuffer.getRange(0, (index + valmebex.mitavik.ArrayExtensions.getLength(this._handshakeEndOfResponse)));
                    this._receiveBuffer.removeRange(0, (index + valmebex.mitavik.ArrayExtensions.getLength(this._handshakeEndOfResponse)));
                    string responseString = valmebex.mitavik.Utf8.decode(responseBytes, 0, valmebex.mitavik.ArrayExtensions.getLength(responseBytes));
                    // The trailing CR and LF characters are trimmed so the split yields no empty
                    // last line. lines[0] is the status line.
                    string[] lines = valmebex.mitavik.Splitter.split(valmebex.StringExtensions.trimEnd(responseString, new char[]{'\r', '\n'}), "\r\n");
                    java.util.HashMap responseHeaders = new java.util.HashMap();
                    string statusLine = lines[0];
                    if (valmebex.mitavik.ArrayExtensions.getLength((object[]) lines) > 1)
                    {
                        for (int i = 1; i < valmebex.mitavik.ArrayExtensions.getLength((object[]) lines); i++)
                        {
                            // Lines are split on every colon and kept only when there are exactly
                            // two parts, so a header whose value contains a colon is skipped.
                            string[] lineParts = valmebex.StringExtensions.split(lines[i], new char[]{':'});
                            if (valmebex.mitavik.ArrayExtensions.getLength((object[]) lineParts) == 2)
                                valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(responseHeaders), java.lang.String.instancehelper_trim(lineParts[0]), java.lang.String.instancehelper_trim(lineParts[1]));
                        }
                    }
                    // When the open args have a response callback, it receives a
                    // WebSocketMockResponse built from the parsed head before the response is
                    // checked.
                    if ((this._openArgs.getOnResponseReceived() != null))
                    {
                        valmebex.mitavik.WebSocketMockResponse responseArgs = new valmebex.mitavik.WebSocketMockResponse();
                        responseArgs.setResponseUri(this._requestUri);
                        // "HTTP/1.1 101 Switching Protocols" splits on spaces to give "101" at
                        // index 1. The status code is set only if that part parses as an integer.
                        string[] statusLineParts = valmebex.StringExtensions.split(statusLine, new char[]{' '});
                        if (valmebex.mitavik.ArrayExtensions.getLength((object[]) statusLineParts) > 1)
                        {
                            int statusCode = 0;
                            valmebex.mitavik.IntegerHolder statusCodeHolder = new valmebex.mitavik.IntegerHolder(statusCode);
                            bool statusCodeParsed = valmebex.mitavik.ParseAssistant.tryParseIntegerValue(statusLineParts[1], statusCodeHolder);
                            statusCode = statusCodeHolder.getValue();
                            if (statusCodeParsed)
                                responseArgs.setStatusCode(statusCode);
                        }
                        // Content-Type and Content-Length, matched without regard to case, go to
                        // their own properties; the length is set only if it parses as a long. All
                        // other headers are copied as they are.
                        java.util.Iterator responseHeaderKeys = valmebex.mitavik.HashMapExtensions.getAllKeys(responseHeaders).iterator();
                        while (responseHeaderKeys.hasNext())
                        {
                            string responseHeaderKey = ((string) (responseHeaderKeys.next()));
                            if (valmebex.mitavik.Global.equals(valmebex.StringExtensions.toLower(responseHeaderKey), "content-type"))
                            {
                                responseArgs.setContentType(((string) (valmebex.mitavik.HashMapExtensions.getItem(responseHeaders).get(responseHeaderKey))));
                            }
                            else if (valmebex.mitavik.Global.equals(valmebex.StringExtensions.toLower(responseHeaderKey), "content-length"))
                            {
                                long responseHeaderLength = 0;
                                valmebex.mitavik.LongHolder responseHeaderLengthHolder = new valmebex.mitavik.LongHolder(responseHeaderLength);
                                bool lengthParsed = valmebex.mitavik.ParseAssistant.tryParseLongValue(((string) (valmebex.mitavik.HashMapExtensions.getItem(responseHeaders).get(responseHeaderKey))), responseHeaderLengthHolder);
                                responseHeaderLength = responseHeaderLengthHolder.getValue();
                                if (lengthParsed)
                                    responseArgs.setContentLength(responseHeaderLength);
                            }
                            else
                            {
                                valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(responseArgs.getHeaders()), responseHeaderKey, valmebex.mitavik.HashMapExtensions.getItem(responseHeaders).get(responseHeaderKey));
                            }
                        }
                        valmebex.mitavik.HttpResponseReceivedArgs responseReceivedArgs = new valmebex.mitavik.HttpResponseReceivedArgs();
                        responseReceivedArgs.setResponse(responseArgs);
                        responseReceivedArgs.setSender(this._openArgs.getSender());
                        this._openArgs.getOnResponseReceived().invoke(responseReceivedArgs);
                    }
                    // On a valid response, the open flags change and open success is raised under
                    // the lock. Then the oldest frame queued during opening, if any, is sent, with
                    // _sending set first.
                    if (this.handshakeResponseIsValid(statusLine, responseHeaders))
                    {
                        lock (this._stateLock)
                        {
                            this.__isOpen = true;
                            this._opening = false;
                            this.raiseOpenSuccess(this._openArgs);
                            if (valmebex.mitavik.ArrayListExtensions.getCount(this._sendQueue) > 0)
                            {
                                valmebex.mitavik.WebSocketSendState state = ((valmebex.mitavik.WebSocketSendState) (valmebex.mitavik.ArrayListExtensions.getItem(this._sendQueue).get(0)));
                                valmebex.mitavik.ArrayListExtensions.removeAt(this._sendQueue, 0);
                                this._sending = true;
                                this.sendNow(state.getSendArgs(), state.getRequestBytes());
                            }
                        }
                        // From here on, receives go to listenSuccess and listenFailure instead of
                        // the handshake callbacks.
                        this._socket.setOnReceiveSuccess(new valmebex.mitavik.WebSocket.ListenSuccessCallback(this));
                        this._socket.setOnReceiveFailure(new valmebex.mitavik.WebSocket.ListenFailureCallback(this));
                        this.listen();
                    }
                    else
                    {
                        // An invalid response closes the socket and includes the full response
                        // text in the open failure.
                        lock (this._stateLock)
                        {
                            this._opening = false;
                            this._socket.close();
                            this.raiseOpenFailure(this._openArgs, valmebex.mitavik.WebSocketStatusCode.PolicyViolation, new java.lang.Exception(valmebex.StringExtensions.format("Invalid handshake response ({0}).", responseString)));
                        }
                    }
                }
                else
                {
                    // The head is not complete yet, so another handshake receive is started.
                    this.handshakeReceive();
                }
            }
            catch (Exception e)
            {
                // A mapped exception anywhere in the handshake handling ends the open attempt and
                // closes the socket.
                java.lang.Exception wse = toJavaException(e);
                if (wse == null)
                    throw;
                lock (this._stateLock)
                {
                    this._opening = false;
                    this._socket.close();
                    this.raiseOpenFailure(this._openArgs, valmebex.mitavik.WebSocketStatusCode.PolicyViolation, wse);
                }
            }
        }

        /// <summary>
        /// Adds received bytes to the buffer, parses as many frames as are complete, then either
        /// listens again or closes with the error that processReceiveBuffer reported.
        /// </summary>
        private void listenSuccess(valmebex.mitavik.DataBuffer buffer)
        {
            try
            {
                // Data that arrives when the socket is not in the steady open state is discarded,
                // and no further receive is started.
                if (this.getIsOpen() && !this._opening && !this._closing)
                {
                    this._receiveBuffer.addRange(buffer.toArray());
                    valmebex.mitavik.WebSocketStatusCode errorStatusCode = valmebex.mitavik.WebSocketStatusCode.Normal;
                    java.lang.Exception error = null;
                    bool initiateClose = false;
                    valmebex.mitavik.Holder errorStatusCodeHolder = new valmebex.mitavik.Holder(errorStatusCode);
                    valmebex.mitavik.Holder errorHolder = new valmebex.mitavik.Holder(null);
                    valmebex.mitavik.BooleanHolder initiateCloseHolder = new valmebex.mitavik.BooleanHolder(initiateClose);
                    bool success = this.processReceiveBuffer(errorStatusCodeHolder, errorHolder, initiateCloseHolder);
                    errorStatusCode = ((valmebex.mitavik.WebSocketStatusCode) (errorStatusCodeHolder.getValue()));
                    error = ((java.lang.Exception) (errorHolder.getValue()));
                    initiateClose = initiateCloseHolder.getValue();
                    if (success)
                        this.listen();
                    else
                        this.closeWithException(error, errorStatusCode, initiateClose);
                }
            }
            catch (Exception e)
            {
                java.lang.Exception ex = toJavaException(e);
                if (ex == null)
                    throw;
                valmebex.mitavik.Unhandled.logException(ex, "WebSocket -> Listen -> OnSuccess");
            }
        }

        /// <summary>
        /// A failed or timed-out handshake receive closes the socket and reports the cause as an
        /// open failure. Mapped errors raised while doing this are logged.
        /// </summary>
        private void handshakeReceiveFailure(java.lang.Exception exception, bool timedOut)
        {
            try
            {
                lock (this._stateLock)
                {
                    this._opening = false;
                    this._socket.close();
                    this.raiseOpenFailure(this._openArgs, valmebex.mitavik.WebSocketStatusCode.PolicyViolation, new java.lang.Exception(valmebex.StringExtensions.format("Could not receive handshake response. {0}", java.lang.Throwable.instancehelper_getMessage(exception)), exception));
                }
            }
            catch (Exception e)
            {
                java.lang.Exception ex = toJavaException(e);
                if (ex == null)
                    throw;
                valmebex.mitavik.Unhandled.logException(ex, "WebSocket -> HandshakeReceive -> OnFailure");
            }
        }

        /// <summary>
        /// The callbacks are set again on every call, and each receive uses the handshake timeout;
        /// this receive is repeated until the full response head has arrived.
        /// </summary>
        private void handshakeReceive()
        {
            this._socket.setOnReceiveSuccess(new valmebex.mitavik.WebSocket.HandshakeReceiveSuccessCallback(this));
            this._socket.setOnReceiveFailure(new valmebex.mitavik.WebSocket.HandshakeReceiveFailureCallback(this));
            this._socket.receiveAsync(this._openArgs.getHandshakeTimeout());
        }

        /// <summary>
        /// Saves the error for closeComplete and uses its message as the close reason. With
        /// initiateClose true, a close frame is sent first, but only when the socket is in the
        /// steady open state.
        /// </summary>
        private void closeWithException(java.lang.Exception ex, valmebex.mitavik.WebSocketStatusCode statusCode, bool initiateClose)
        {
            this._exception = ex;
            valmebex.mitavik.WebSocketCloseArgs closeArgs = new valmebex.mitavik.WebSocketCloseArgs();
            closeArgs.setStatusCode(statusCode);
            closeArgs.setReason(java.lang.Throwable.instancehelper_getMessage(ex));
            closeArgs.setOnComplete(new valmebex.mitavik.WebSocket.CloseCompleteCallback(this));
            this.close(closeArgs, initiateClose);
        }
        
        /// <summary>
        /// Maps the 4-bit opcode to a frame type; any value not listed becomes Unknown.
        /// </summary>
        private valmebex.mitavik.WebSocketFrameType getFrameType(byte opcode)
        {
            switch (((sbyte) (opcode)))
            {
            case 0:
                return valmebex.mitavik.WebSocketFrameType.Continuation;
            
            case 1:
                return valmebex.mitavik.WebSocketFrameType.Text;
            
            case 2:
                return valmebex.mitavik.WebSocketFrameType.Binary;
            
            case 8:
                return valmebex.mitavik.WebSocketFrameType.Close;
            
            case 9:
                return valmebex.mitavik.WebSocketFrameType.Ping;
            
            case 10:
                return valmebex.mitavik.WebSocketFrameType.Pong;
            
            default:
                return valmebex.mitavik.WebSocketFrameType.Unknown;
            
            }
        }

        /// <summary>
        /// Builds and sends the HTTP upgrade request. Its completion leads to handshakeSendSuccess,
        /// or to handshakeSendFailure if the send fails.
        /// </summary>
        private void handshakeSend()
        {
            // The request target is the path followed by the query, such as "/chat?x=1".
            string requestUriPath = valmebex.StringExtensions.concat(valmebex.mitavik.UriExtensions.getAbsolutePath(this._requestUri), valmebex.mitavik.UriExtensions.getQuery(this._requestUri));
            string host = valmebex.mitavik.UriExtensions.getDnsSafeHost(this._requestUri);
            // The port is added to Host whenever it is not 80, so wss on the default 443 sends
            // "host:443".
            if (this.getServerPort() != 80)
                host = valmebex.StringExtensions.concat(host, ":", valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(this.getServerPort())));
            valmebex.mitavik.WebSocketMockRequest requestArgs = new valmebex.mitavik.WebSocketMockRequest();
            try
            {
                // The request object gets an http or https form of the URL. If that fails to
                // parse, open failure is raised and the handshake stops here.
                requestArgs.setRequestUri(new java.net.URI(this._requestUri.toString().Replace("ws://", "http://").Replace("wss://", "https://")));
            }
            catch (Exception e)
            {
                java.lang.Exception ex = toJavaException(e);
                if (ex == null)
                    throw;
                this.raiseOpenFailure(this._openArgs, valmebex.mitavik.WebSocketStatusCode.PolicyViolation, new java.lang.Exception(valmebex.StringExtensions.format("Could not parse request URI. {0}", java.lang.Throwable.instancehelper_getMessage(ex)), ex));
                return ;
            }
            requestArgs.setMethod("GET");
            // The caller's headers are copied first. The protocol header is then set, so it
            // replaces any caller header with the same key.
            if (((object) this._openArgs.getHeaders() != null))
            {
                java.util.Iterator requestHeaderKeys = valmebex.mitavik.HashMapExtensions.getAllKeys(this._openArgs.getHeaders()).iterator();
                while (requestHeaderKeys.hasNext())
                {
                    string requestHeaderKey = ((string) (requestHeaderKeys.next()));
                    valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(requestArgs.getHeaders()), requestHeaderKey, valmebex.mitavik.HashMapExtensions.getItem(this._openArgs.getHeaders()).get(requestHeaderKey));
                }
            }
            if (!valmebex.StringExtensions.isNullOrEmpty(this.getProtocol()))
            {
                valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(requestArgs.getHeaders()), "Sec-WebSocket-Protocol", this.getProtocol());
            }
            // OnRequestCreated sees the request object before its headers are written, so header
            // changes made there reach the wire. The object's URI and method are not written.
            if ((this._openArgs.getOnRequestCreated() != null))
            {
                valmebex.mitavik.HttpRequestCreatedArgs requestCreatedArgs = new valmebex.mitavik.HttpRequestCreatedArgs();
                requestCreatedArgs.setRequest(requestArgs);
                requestCreatedArgs.setSender(this._openArgs.getSender());
                this._openArgs.getOnRequestCreated().invoke(requestCreatedArgs);
            }
            // Each header in the request object becomes one "key: value" line ending in CRLF.
            java.lang.StringBuilder headerBuilder = new java.lang.StringBuilder();
            java.util.Iterator requestArgsHeaderKeys = valmebex.mitavik.HashMapExtensions.getAllKeys(requestArgs.getHeaders()).iterator();
            while (requestArgsHeaderKeys.hasNext())
            {
                string requestArgsHeaderKey = ((string) (requestArgsHeaderKeys.next()));
                valmebex.mitavik.StringBuilderExtensions.append(headerBuilder, valmebex.StringExtensions.format("{0}: {1}\r\n", requestArgsHeaderKey, valmebex.mitavik.HashMapExtensions.getItem(requestArgs.getHeaders()).get(requestArgsHeaderKey)));
            }
            // Request line, Host, the fixed upgrade headers with the key and version 13, the extra
            // header lines, then the empty line that ends the head.
            byte[] bytes = valmebex.mitavik.Utf8.encode(valmebex.StringExtensions.concat(new string[]{
                "GET ",
                requestUriPath,
                " HTTP/1.1\r\nHost: ",
                host,
                "\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Key: ",
                this._secWebSocketKey,
                "\r\nSec-WebSocket-Version: 13\r\n",
                headerBuilder.toString(),
                "\r\n"}));
            this._socket.sendAsync(valmebex.mitavik.DataBuffer.wrap(bytes), this._openArgs.getHandshakeTimeout(), new valmebex.mitavik.WebSocket.HandshakeSendSuccessCallback(this), new valmebex.mitavik.WebSocket.HandshakeSendFailureCallback(this));
        }
        
        /// <summary>
        /// Once the request is written, reading the response begins.
        /// </summary>
        private void handshakeSendSuccess()
        {
            this.handshakeReceive();
        }

        /// <summary>
        /// Once the TCP connection is up, the upgrade request is sent.
        /// </summary>
        private void connectSuccess()
        {
            this.handshakeSend();
        }

        /// <summary>
        /// Sums the sizes of the queued frames, headers and masks included. The frame currently
        /// being written is not counted, and _sendQueue must already exist.
        /// </summary>
        public virtual int getBufferedAmount()
        {
            lock (this._stateLock)
            {
                int bufferedAmount = 0;
                java.util.Iterator sendStates = this._sendQueue.iterator();
                while (sendStates.hasNext())
                {
                    valmebex.mitavik.WebSocketSendState state = ((valmebex.mitavik.WebSocketSendState) (sendStates.next()));
                    bufferedAmount += valmebex.mitavik.ArrayExtensions.getLength(state.getRequestBytes());
                }
                return bufferedAmount;
            }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        public static bool getExists()
        {
            return true;
        }
        
        /// <summary>
        /// The open checks and the _opening claim happen under the lock. An instance that is
        /// already open or opening reports the failure to the new openArgs and does nothing else.
        /// </summary>
        public virtual void open(valmebex.mitavik.WebSocketOpenArgs openArgs)
        {
            lock (this._stateLock)
            {
                if (this.getIsOpen())
                {
                    this.raiseOpenFailure(openArgs, valmebex.mitavik.WebSocketStatusCode.PolicyViolation, new java.lang.Exception("Already open."));
                    return ;
                }
                if (this._opening)
                {
                    this.raiseOpenFailure(openArgs, valmebex.mitavik.WebSocketStatusCode.PolicyViolation, new java.lang.Exception("Already opening."));
                    return ;
                }
                this._opening = true;
            }
            this.__secure = valmebex.mitavik.Global.equals(this._requestUri.getScheme(), "wss");
            // The open args travel to dnsResolveCallback as the resolve state.
            valmebex.mitavik.Dns.resolve(valmebex.mitavik.UriExtensions.getDnsSafeHost(this._requestUri), new valmebex.mitavik.WebSocket.DnsResolveCallback(this), openArgs);
        }
        
        /// <summary>
        /// Exactly one of text or binary is needed; when both are set, the binary message wins and
        /// is sent as a binary frame.
        /// </summary>
        public virtual void send(valmebex.mitavik.WebSocketSendArgs sendArgs)
        {
            if (((object) sendArgs.getTextMessage() == null) && (sendArgs.getBinaryMessage() == null))
            {
                java.lang.Exception exception = new java.lang.Exception("textMessage and binaryMessage cannot both be null.");
                throw new java.lang.RuntimeException(exception);
            }
            if ((sendArgs.getBinaryMessage() == null))
            {
                // The text is UTF-8 encoded into sendArgs' binary message, which the private send
                // then masks in place.
                sendArgs.setBinaryMessage(valmebex.mitavik.Utf8.encode(sendArgs.getTextMessage()));
                this.send(sendArgs, valmebex.mitavik.WebSocketFrameType.Text);
            }
            else
            {
                this.send(sendArgs, valmebex.mitavik.WebSocketFrameType.Binary);
            }
        }

        public WebSocket(string requestUrl) : 
                this(requestUrl, null)
        {
        }

        /// <summary>
        /// Adapter that lets the close args' completion action reach closeComplete on the owning
        /// socket. The object overload casts its argument and forwards it.
        /// </summary>
        internal class CloseCompleteCallback : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            
            internal CloseCompleteCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual void invoke(valmebex.mitavik.WebSocketCloseCompleteArgs e)
            {
                this._parentWebSocket.closeComplete(e);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.closeComplete";
            }

            public virtual void invoke(object obj)
            {
                this.invoke(((valmebex.mitavik.WebSocketCloseCompleteArgs) (obj)));
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Adapter for Dns.resolve that passes the addresses and the state object on to
        /// dnsResolveCallback.
        /// </summary>
        internal class DnsResolveCallback : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2
        {
            
            internal DnsResolveCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual void invoke(string[] ipAddresses, object state)
            {
                this._parentWebSocket.dnsResolveCallback(ipAddresses, state);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.dnsResolveCallback";
            }

            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke(((string[]) (obj1)), obj2);
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Runs sendNowSuccess after each frame write completes.
        /// </summary>
        internal class SendNowSuccessCallback : java.lang.Object, valmebex.mitavik.IActionDelegate0, valmebex.mitavik.IAction0
        {
            
            internal SendNowSuccessCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.sendNowSuccess";
            }

            public virtual void invoke()
            {
                this._parentWebSocket.sendNowSuccess();
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Passes write failures on to sendNowFailure, unboxing the timed-out flag.
        /// </summary>
        internal class SendNowFailureCallback : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2
        {
            
            internal SendNowFailureCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual void invoke(java.lang.Exception exception, java.lang.Boolean timedOut)
            {
                this._parentWebSocket.sendNowFailure(exception, timedOut.booleanValue());
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.sendNowFailure";
            }

            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke(((java.lang.Exception) (obj1)), ((java.lang.Boolean) (obj2)));
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Continues the open sequence with connectSuccess once the TCP connection completes.
        /// </summary>
        internal class ConnectSuccessCallback : java.lang.Object, valmebex.mitavik.IActionDelegate0, valmebex.mitavik.IAction0
        {
            
            internal ConnectSuccessCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.connectSuccess";
            }

            public virtual void invoke()
            {
                this._parentWebSocket.connectSuccess();
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Passes connection failures on to connectFailure, unboxing the timed-out flag.
        /// </summary>
        internal class ConnectFailureCallback : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2
        {
            
            internal ConnectFailureCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual void invoke(java.lang.Exception exception, java.lang.Boolean timedOut)
            {
                this._parentWebSocket.connectFailure(exception, timedOut.booleanValue());
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.connectFailure";
            }

            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke(((java.lang.Exception) (obj1)), ((java.lang.Boolean) (obj2)));
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Receive handler used during the handshake; each received buffer goes to
        /// handshakeReceiveSuccess.
        /// </summary>
        internal class HandshakeReceiveSuccessCallback : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            
            internal HandshakeReceiveSuccessCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual void invoke(valmebex.mitavik.DataBuffer buffer)
            {
                this._parentWebSocket.handshakeReceiveSuccess(buffer);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.handshakeReceiveSuccess";
            }

            public virtual void invoke(object obj)
            {
                this.invoke(((valmebex.mitavik.DataBuffer) (obj)));
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Receive failure handler used during the handshake; forwards to handshakeReceiveFailure.
        /// </summary>
        internal class HandshakeReceiveFailureCallback : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2
        {
            
            internal HandshakeReceiveFailureCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual void invoke(java.lang.Exception exception, java.lang.Boolean timedOut)
            {
                this._parentWebSocket.handshakeReceiveFailure(exception, timedOut.booleanValue());
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.handshakeReceiveFailure";
            }

            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke(((java.lang.Exception) (obj1)), ((java.lang.Boolean) (obj2)));
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Receive handler installed after a valid handshake; each buffer goes to listenSuccess.
        /// </summary>
        internal class ListenSuccessCallback : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            
            internal ListenSuccessCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual void invoke(valmebex.mitavik.DataBuffer buffer)
            {
                this._parentWebSocket.listenSuccess(buffer);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.listenSuccess";
            }

            public virtual void invoke(object obj)
            {
                this.invoke(((valmebex.mitavik.DataBuffer) (obj)));
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Receive failure handler installed after a valid handshake; forwards to listenFailure.
        /// </summary>
        internal class ListenFailureCallback : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2
        {
            
            internal ListenFailureCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual void invoke(java.lang.Exception exception, java.lang.Boolean timedOut)
            {
                this._parentWebSocket.listenFailure(exception, timedOut.booleanValue());
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.listenFailure";
            }

            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke(((java.lang.Exception) (obj1)), ((java.lang.Boolean) (obj2)));
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Starts reading the handshake response once the upgrade request has been written.
        /// </summary>
        internal class HandshakeSendSuccessCallback : java.lang.Object, valmebex.mitavik.IActionDelegate0, valmebex.mitavik.IAction0
        {
            
            internal HandshakeSendSuccessCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.handshakeSendSuccess";
            }

            public virtual void invoke()
            {
                this._parentWebSocket.handshakeSendSuccess();
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }

        /// <summary>
        /// Passes failures to write the upgrade request on to handshakeSendFailure.
        /// </summary>
        internal class HandshakeSendFailureCallback : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2
        {
            
            internal HandshakeSendFailureCallback(valmebex.mitavik.WebSocket webSocket)
            {
                this._parentWebSocket = webSocket;
            }

            public virtual void invoke(java.lang.Exception exception, java.lang.Boolean timedOut)
            {
                this._parentWebSocket.handshakeSendFailure(exception, timedOut.booleanValue());
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.WebSocket.handshakeSendFailure";
            }

            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke(((java.lang.Exception) (obj1)), ((java.lang.Boolean) (obj2)));
            }
            
            internal valmebex.mitavik.WebSocket _parentWebSocket;
        }
    }
}
