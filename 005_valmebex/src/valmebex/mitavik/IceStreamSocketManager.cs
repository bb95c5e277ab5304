/*
 * Drives one TCP or TLS connection to a TURN server during ICE gathering. start checks IP versions
 * and connects; the connect callback starts a receive loop that re-arms itself and sends an
 * Allocate. A successful Allocate response becomes a local relayed candidate. Received bytes
 * collect in a circular buffer under a private lock and are parsed frame by frame. STUN messages
 * are matched to pending transactions by Base64 transaction ID, and TURN Data indications are
 * unwrapped. Error responses drive nonce, realm or alternate-server retries up to a per-server
 * limit before the manager fails. The relayed candidate sends its own traffic back through this
 * same socket.
 */
namespace valmebex
{
    namespace mitavik
    {
        /// <summary>
        /// Owns one StreamSocket and uses it both to gather a relayed candidate from the configured
        /// server and to carry that candidate's traffic afterwards. Two locks are involved:
        /// getLock(), from the base class, guards state changes, while the private __lock guards
        /// only the receive buffer and its parsing.
        /// </summary>
        internal class IceStreamSocketManager : IceSocketManager
        {
            /// <summary>
            /// Guards __receiveBuffer so that receive callbacks cannot interleave appends and
            /// discards. It is a separate object from the lock passed to the base constructor.
            /// </summary>
            private object __lock;
            /// <summary>
            /// Holds received TCP bytes until a whole frame can be parsed. Consumed bytes are
            /// discarded from the front, and anything not yet used stays for the next receive.
            /// </summary>
            private CircularDataBuffer __receiveBuffer;
            /// <summary>
            /// Scheduler passed to the constructor and kept through set_Scheduler.
            /// </summary>
            private Scheduler __scheduler;
            /// <summary>
            /// Timeout handed to every sendAsync call in this class. It is -1 by default, and
            /// setStreamSendTimeout refuses anything lower.
            /// </summary>
            private int __streamSendTimeout;
            /// <summary>
            /// Set once an Allocate succeeds. It is passed to the STUN-request and incoming-data
            /// handlers as the candidate the traffic arrived on, so before that those handlers
            /// receive null.
            /// </summary>
            private IceLocalRelayedCandidate _localRelayedCandidate;
            /// <summary>
            /// Mask for the two high bits of a frame's first byte. processBuffer only parses a
            /// frame when both bits are zero, as a STUN message header requires.
            /// </summary>
            private byte _requestBitmask;
            /// <summary>
            /// Set only in the constructor and never replaced, although several methods still check
            /// it for null.
            /// </summary>
            private StreamSocket _socket;

            /// <summary>
            /// Chooses TLS when the server is secure and plain TCP otherwise, and rejects a null
            /// socket. It then routes the socket's receive success and failure callbacks to
            /// processReceiveSuccess and processReceiveFailure. No network activity starts here;
            /// connecting begins in start.
            /// </summary>
            public IceStreamSocketManager(object lockObject, StreamSocket socket, IceTransactionManager manager, IceServer server, Scheduler scheduler)
                : base((object)lockObject, manager)
            {
                // A fresh object distinct from lockObject, so parsing received data does not have
                // to take the state lock returned by getLock().
                this.__lock = new object();
                this.__streamSendTimeout = -1;
                // castByte(192) yields the mask 0xC0, binary 11000000, which selects the top two
                // bits of a byte.
                this._requestBitmask = (byte)(sbyte)BitAssistant.castByte(192);
                this.__receiveBuffer = CircularDataBuffer.create(5000);
                this.setProtocol(!server.getIsSecure() ? ProtocolType.Tcp : ProtocolType.Tls);
                // The check runs after setProtocol but before any use of the socket, so a null
                // socket fails construction with a RuntimeException.
                if (socket == null)
                {
                    throw new global::java.lang.RuntimeException(new global::java.lang.Exception("Socket cannot be null."));
                }
                this.setSocket(socket);
                // The receive callbacks are registered before anything can call doReceive, so the
                // first chunk read after the connect already reaches processReceiveSuccess.
                this.getSocket().setOnReceiveSuccess((IAction1)new IceStreamSocketManager.ReceiveSuccessAction(this));
                this.getSocket().setOnReceiveFailure((IAction2)new IceStreamSocketManager.ReceiveFailureAction(this));
                this.setServer(server);
                this.set_Scheduler(scheduler);
            }

            /// <summary>
            /// Records a connect failure, or an Allocate timeout routed here, at most once per
            /// failure. Nothing happens when the manager is already Closing, Closed or Failed, so a
            /// late callback cannot overwrite an earlier error. Otherwise it builds a
            /// TurnServerConnectFailure error, logs it as a warning and moves the manager to
            /// Failed.
            /// </summary>
            private void onTurnServerConnectedFailure(global::java.lang.Exception ex, bool timedOut)
            {
                if (!Global.equals((object)this.getState(), (object)IceGatheringState.Closing) && !Global.equals((object)this.getState(), (object)IceGatheringState.Closed) && !Global.equals((object)this.getState(), (object)IceGatheringState.Failed))
                {
                    // timedOut changes only the wording of the message; both outcomes end in the
                    // Failed state.
                    string outcome = !timedOut ? (string)"failed" : (string)"timed out";
                    int port = this.getServer().getPort();
                    // The placeholders are filled out of order. {4}:{5} are the local IP and port,
                    // {1} is the outcome, {0} is the optional detail, {3} is the server port and
                    // {2} is the server URL. With ex null and timedOut true the text begins "TCP
                    // TURN Server connect request from IP:port timed out. Is a TCP socket
                    // listening on port P on server URL?".
                    this.setError(new Error(ErrorCode.TurnServerConnectFailure, new global::java.lang.Exception(StringExtensions.format("TCP TURN Server connect request from {4}:{5} {1}.{0} Is a TCP socket listening on port {3} on server {2}? Is the TURN server reachable from this interface?", new object[6]
                    {
            (object) (ex != null ? StringExtensions.concat(" ", global::java.lang.Throwable.instancehelper_getMessage((global::System.Exception) ex)) : ""),
            (object) outcome,
            (object) this.getServer().getUrl(),
            (object) IntegerExtensions.toString(global::java.lang.Integer.valueOf(port)),
            (object) this.getLocalIpAddress(),
            (object) IntegerExtensions.toString(global::java.lang.Integer.valueOf(this.getLocalPort()))
                    }))));
                    // The error's description is logged rather than the raw exception, so the log
                    // line matches the text stored with the error.
                    Log.warn(this.getError().getDescription());
                    this.setState(IceGatheringState.Failed);
                }
            }

            /// <summary>
            /// Runs when connectAsync succeeds. Under getLock() it starts the receive loop first,
            /// so that the Allocate response can be read. It then asks serverAllocate to send an
            /// Allocate with the server's username and password and no nonce or realm. Scheduled
            /// sends, the response and the timeout all come back through the Connected* adapters.
            /// </summary>
            private void onTurnServerConnectedSuccess()
            {
                lock (this.getLock())
                {
                    // A manager that has already reached Failed, for example through raiseClose
                    // after a receive error, does not send an Allocate.
                    if (Global.equals((object)this.getState(), (object)IceGatheringState.Failed))
                        return;
                    this.doReceive();
                    this.serverAllocate(this.getServer().getUsername(), this.getServer().getPassword(), this.getServer().getIPAddress(), this.getServer().getPort(), false, (string)null, (string)null, new IceStreamSocketManager.ConnectedSendAllocateMessageAction(this), new IceStreamSocketManager.ConnectedProcessServerResponseAction(this), new IceStreamSocketManager.ConnectedSendAllocateTimedOutAction(this));
                }
            }

            /// <summary>
            /// Send-failure callback for Allocate requests, reached through
            /// SendAllocateFailureAction. It is ignored once the manager is Closed. Otherwise it
            /// picks an error, hands it to the message's own onFailure or logs it, and moves the
            /// manager to Failed.
            /// </summary>
            private void sendAllocateFailure(IceSendMessageArgs e, global::java.lang.Exception exception, bool timedOut)
            {
                if (Global.equals((object)this.getState(), (object)IceGatheringState.Closed))
                    return;
                // The error is chosen by exact message text. "Socket closed", which
                // tryDispatchStunMessage itself produces for a closed socket, maps to
                // SocketClosed. Otherwise, a timeout gives a SocketSendError with a fixed timeout
                // text, and any other failure wraps the exception in a SocketSendError.
                this.setError(!global::java.lang.String.instancehelper_equals(global::java.lang.Throwable.instancehelper_getMessage((global::System.Exception)exception), (object)"Socket closed") ? (!timedOut ? new Error(ErrorCode.SocketSendError, exception) : new Error(ErrorCode.SocketSendError, new global::java.lang.Exception("Could not send allocate request over TCP connection: request timed out."))) : new Error(ErrorCode.SocketClosed, new global::java.lang.Exception("Could not send allocate request over TCP connection: socket closed.")));
                IAction1 onFailure = e.getOnFailure();
                // The failure args copy the candidate pair ID, the address and the relay from the
                // original send args, so the listener can tell which request failed.
                IceSendRequestFailureArgs failureArgs = new IceSendRequestFailureArgs();
                failureArgs.setCandidatePairId(e.getCandidatePairId());
                failureArgs.setError(this.getError());
                failureArgs.setAddress(e.getAddress());
                failureArgs.setTurnRelay(e.getTurnRelay());
                // Without a listener the failure is only logged, but the state still becomes
                // Failed below.
                if (onFailure != null)
                    onFailure.invoke((object)failureArgs);
                else
                    Log.error(StringExtensions.format("Unable to send request: {0}", (object)failureArgs.getError().getDescription()));
                this.setState(IceGatheringState.Failed);
            }

            /// <summary>
            /// No action is taken when an Allocate has been written to the socket. Whether the
            /// allocation succeeded is decided later, when the response reaches
            /// processServerResponse.
            /// </summary>
            private void sendAllocateSuccess()
            {
            }

            /// <summary>
            /// Timeout callback for an Allocate transaction. The transaction is removed before the
            /// state check, so it is dropped even when the manager is already closing or failed.
            /// Only an active manager goes on to log the target and report the timeout through
            /// onTurnServerConnectedFailure with a null cause.
            /// </summary>
            private void sendAllocateTimedOut(ScheduledItem item)
            {
                this.removeTransaction(item);
                if (!Global.equals((object)this.getState(), (object)IceGatheringState.Closing) && !Global.equals((object)this.getState(), (object)IceGatheringState.Closed) && !Global.equals((object)this.getState(), (object)IceGatheringState.Failed))
                {
                    // The scheduled item carries the IceSendMessageArgs used to send the request,
                    // including the target address logged here.
                    IceSendMessageArgs state = (IceSendMessageArgs)item.getState();
                    Log.warn(StringExtensions.format("Allocate request to {0}:{1} timed out.", (object)state.getAddress().getIPAddress(), (object)IntegerExtensions.toString(global::java.lang.Integer.valueOf(state.getAddress().getPort()))));
                    this.onTurnServerConnectedFailure((global::java.lang.Exception)null, true);
                }
            }

            /// <summary>
            /// Response callback for Allocate transactions. Only Binding and Allocate responses go
            /// on to doProcessServerResponse; any other type is logged and ignored. Exceptions
            /// raised while processing are logged here and do not propagate to the caller.
            /// </summary>
            private void processServerResponse(IceSendRequestSuccessArgs e)
            {
                try
                {
                    if (e.getResponse() is valmebex.mitavik.stun.BindingResponse || e.getResponse() is valmebex.mitavik.stun.turn.AllocateResponse)
                    {
                        this.doProcessServerResponse(e);
                    }
                    else
                    {
                        Log.error("Currently unsupported TCP response received from server.");
                    }
                }
                catch (global::System.Exception caught)
                {
                    // A .NET exception with no Java counterpart maps to null and is rethrown
                    // unchanged; any mapped exception is only logged.
                    global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                        throw;
                    Log.error(global::java.lang.Throwable.instancehelper_toString((global::System.Exception)mapped));
                }
            }

            /// <summary>
            /// Called by the scheduler for each transmission of an Allocate. The item's invocation
            /// count is written into the message's TransactionTransmitCounter attribute, so each
            /// retransmission carries its own count before being sent.
            /// </summary>
            private void sendAllocateMessage(ScheduledItem item)
            {
                IceSendMessageArgs state = (IceSendMessageArgs)item.getState();
                valmebex.mitavik.stun.Message message = state.getMessage();
                int invocationCount = item.getInvocationCount();
                message.setTransactionTransmitCounter(new valmebex.mitavik.stun.TransactionTransmitCounterAttribute(invocationCount));
                // preprocessForRelay is false because the Allocate goes to the server itself and
                // needs no relay wrapping. Send failures are routed to sendAllocateFailure.
                this.sendStunMessage(state, false, (IAction0)new IceStreamSocketManager.SendAllocateSuccessAction(this), (IAction3)new IceStreamSocketManager.SendAllocateFailureAction(this));
            }

            /// <summary>
            /// Entry point used by relayed candidates through DispatchStunMessageAction. The
            /// message goes through turnPreProcess, and no success or failure callback is attached.
            /// </summary>
            private void sendStunMessage(IceSendMessageArgs context)
            {
                this.sendStunMessage(context, true, (IAction0)null, (IAction3)null);
            }

            public virtual StreamSocket getSocket()
            {
                return this._socket;
            }

            /// <summary>
            /// Checks a response against the request it answers and returns null when the response
            /// is acceptable. The checks run in order. First, a Binding request must get a Binding
            /// response. Second, the transaction IDs must match byte for byte. Third, an
            /// error-class response must carry an error code that createStunError recognises.
            /// </summary>
            internal static Error validateResponse(IceSendMessageArgs sendRequestArgs, valmebex.mitavik.stun.Message response, TransportAddress remoteAddress)
            {
                // Only Binding requests are type-checked here; for other requests any response
                // type passes this first test.
                if (sendRequestArgs.getMessage() is valmebex.mitavik.stun.BindingRequest && !(response is valmebex.mitavik.stun.BindingResponse))
                    return new Error(ErrorCode.StunUnexpectedResponseType, new global::java.lang.Exception("Client generated a Stun Binding Request but received a message of the type other than Binding Response."));
                // Both IDs are printed as hex in the error text so the mismatch can be read in
                // logs.
                if (!sendRequestArgs.getMessage().getTransactionId().sequenceEquals(response.getTransactionId()))
                    return new Error(ErrorCode.StunTransactionIdMismatch, new global::java.lang.Exception(StringExtensions.format("Response transaction ID {0} does not match request transaction ID {1}.", (object)response.getTransactionId().toHexString(), (object)sendRequestArgs.getMessage().getTransactionId().toHexString())));
                if (Global.equals((object)response.getMessageType(), (object)valmebex.mitavik.stun.MessageType.ErrorResponse))
                {
                    valmebex.mitavik.stun.ErrorCodeAttribute errorCode = response.getErrorCode();
                    if (errorCode == null)
                        return new Error(ErrorCode.StunMissingErrorCode, new global::java.lang.Exception("Error response received, but no error code was supplied."));
                    // createStunError turns the code into an Error. The retry logic in
                    // doProcessServerResponse later casts these results to UnauthorizedStunError,
                    // StaleNonceError and TryAlternateStunError. A null result means the code was
                    // not recognised.
                    Error error = valmebex.mitavik.stun.Error.createStunError(errorCode.getCode(), response);
                    if (error != null)
                        return error;
                    return new Error(ErrorCode.StunUnknownErrorCode, new global::java.lang.Exception(StringExtensions.format("Server responded with an unknown error code ({0}).", (object)IntegerExtensions.toString(global::java.lang.Integer.valueOf(errorCode.getCode())))));
                }
                // A non-error response with the right type and a matching ID passes, including a
                // success response to an Allocate.
                return (Error)null;
            }

            private void setLocalRelayedCandidate(IceLocalRelayedCandidate value)
            {
                this._localRelayedCandidate = value;
            }

            /// <summary>
            /// Marks the manager Failed with a SocketClosed error, under getLock(). A Closed
            /// manager is left alone, so an orderly close is not reported as a failure. An already
            /// Failed manager has its error replaced by SocketClosed.
            /// </summary>
            private void raiseClose()
            {
                lock (this.getLock())
                {
                    if (Global.equals((object)this.getState(), (object)IceGatheringState.Closed))
                        return;
                    this.setError(new Error(ErrorCode.SocketClosed, new global::java.lang.Exception("Socket closed.")));
                    this.setState(IceGatheringState.Failed);
                }
            }

            /// <summary>
            /// Arms one asynchronous read with receiveAsync(0); incoming data then arrives through
            /// ReceiveSuccessAction. If arming throws, the socket is closed and raiseClose marks
            /// the manager Failed. That also ends the loop, because the receive callbacks do not
            /// re-arm in the Failed state.
            /// </summary>
            private void receive()
            {
                try
                {
                    this.getSocket().receiveAsync(0);
                }
                catch (global::System.Exception caught)
                {
                    // A .NET exception with no Java counterpart is rethrown; a mapped exception
                    // only closes the socket here.
                    global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                        throw;
                    global::java.lang.Exception exception = mapped;
                    if (Log.getIsDebugEnabled())
                        Log.debug(StringExtensions.format("Could not receive on server TCP socket. {0}", (object)global::java.lang.Throwable.instancehelper_getMessage((global::System.Exception)exception)));
                    this.getSocket().close();
                    this.raiseClose();
                }
            }

            private void setSocket(StreamSocket value)
            {
                this._socket = value;
            }

            private void set_Scheduler(Scheduler value)
            {
                this.__scheduler = value;
            }

            /// <summary>
            /// Reads through to the socket. Without a socket it returns the empty string, and
            /// getLocalPort and getAdapterSpeed likewise return 0.
            /// </summary>
            internal override string getLocalIpAddress()
            {
                if (this.getSocket() != null)
                    return this.getSocket().getLocalIPAddress();
                return StringExtensions.empty;
            }

            internal override int getLocalPort()
            {
                if (this.getSocket() != null)
                    return this.getSocket().getLocalPort();
                return 0;
            }

            /// <summary>
            /// Continues the receive loop. A socket that is already closed is reported through
            /// raiseClose instead of arming another read.
            /// </summary>
            private void doReceive()
            {
                StreamSocket socket = this.getSocket();
                if (socket != null && socket.getIsClosed())
                    this.raiseClose();
                else
                    this.receive();
            }

            /// <summary>
            /// Parses one STUN message at offset 0 of buffer and reports, through the holders,
            /// which payload and source the caller should use and whether the data came through the
            /// relay. readLength receives the bytes used by the outer message. As a result, a Data
            /// indication is consumed whole even though the returned message is the inner one. A
            /// mapped parse exception is swallowed, and the method falls back to the non-relayed
            /// result.
            /// </summary>
            private valmebex.mitavik.stun.Message postProcess(DataBuffer buffer, TransportAddress address, Holder newBuffer, Holder newAddress, BooleanHolder relayed, IntegerHolder readLength)
            {
                valmebex.mitavik.stun.Message message1 = (valmebex.mitavik.stun.Message)null;
                readLength.setValue(0);
                try
                {
                    message1 = valmebex.mitavik.stun.Message.readFrom(buffer, 0, readLength);
                    // A TURN Data indication is unwrapped. Its DATA attribute becomes the payload
                    // and its XOR-PEER-ADDRESS becomes the source, and the payload is parsed again
                    // as STUN. If that inner parse returns null, process sees a null message with
                    // a payload different from buffer and delivers the payload as application
                    // data.
                    if (message1 is valmebex.mitavik.stun.turn.DataIndication)
                    {
                        valmebex.mitavik.stun.turn.DataAttribute data = message1.getData();
                        valmebex.mitavik.stun.turn.XorPeerAddressAttribute xorPeerAddress = message1.getXorPeerAddress();
                        newBuffer.setValue((object)data.getData());
                        Holder holder = newAddress;
                        TransportAddress transportAddress = new TransportAddress(xorPeerAddress.getIPAddress(), xorPeerAddress.getPort());
                        holder.setValue((object)transportAddress);
                        relayed.setValue(true);
                        valmebex.mitavik.stun.Message message3 = valmebex.mitavik.stun.Message.readFrom((DataBuffer)newBuffer.getValue());
                        return message3;
                    }
                }
                catch (global::System.Exception caught)
                {
                    global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                        throw;
                }
                // This point is reached for non-indications and after a swallowed exception. The
                // payload and address revert to the originals and relayed is reset to false, so a
                // failed unwrap is never reported as relayed.
                newBuffer.setValue((object)buffer);
                newAddress.setValue((object)address);
                relayed.setValue(false);
                return message1;
            }

            public virtual IceLocalRelayedCandidate getLocalRelayedCandidate()
            {
                return this._localRelayedCandidate;
            }

            /// <summary>
            /// Parses the frame at the start of buffer and dispatches it. It returns true when the
            /// frame was used, which tells processTcpReceive to discard readLength bytes and
            /// continue. It returns false when the socket is missing or closed, or when nothing
            /// usable was parsed, which leaves the bytes buffered.
            /// </summary>
            private bool process(DataBuffer buffer, IntegerHolder readLength)
            {
                readLength.setValue(0);
                bool isRelayed = false;
                StreamSocket socket = this.getSocket();
                TransportAddress remoteAddress = (TransportAddress)null;
                valmebex.mitavik.stun.Message message = (valmebex.mitavik.stun.Message)null;
                DataBuffer dataBuffer = (DataBuffer)null;
                if (socket != null && !socket.getIsClosed())
                {
                    // The socket's peer is the default source; postProcess replaces it with the
                    // peer address carried inside a Data indication.
                    remoteAddress = new TransportAddress(socket.getRemoteIPAddress(), socket.getRemotePort());
                    Holder holder1 = new Holder((object)null);
                    Holder holder2 = new Holder((object)remoteAddress);
                    BooleanHolder relayed = new BooleanHolder(isRelayed);
                    message = this.postProcess(buffer, remoteAddress, holder1, holder2, relayed, readLength);
                    dataBuffer = (DataBuffer)holder1.getValue();
                    remoteAddress = (TransportAddress)holder2.getValue();
                    isRelayed = relayed.getValue();
                }
                else
                    return false;
                // Pending transactions are keyed by the Base64 form of the transaction ID. A
                // response whose key matches is handed to that transaction's response callback.
                string key = message != null ? Base64.encodeBuffer(message.getTransactionId()) : (string)null;
                IceSendRequestSuccessArgs successArgs = new IceSendRequestSuccessArgs();
                successArgs.setRemoteAddress(remoteAddress);
                successArgs.setResponse(message);
                successArgs.setRelayed(isRelayed);
                int handled = key == null || !this._transactionManager.tryTriggerOnResponse(key, successArgs) ? 0 : 1;
                // A Binding request that matched no transaction is treated as a request from the
                // remote side. It goes to the STUN-request handler together with the relayed
                // candidate and its source address.
                if (handled == 0 && message != null && message is valmebex.mitavik.stun.BindingRequest)
                {
                    IAction3 onStunRequest = this.getOnStunRequest();
                    if (onStunRequest != null)
                        onStunRequest.invoke(message, (object)this.getLocalRelayedCandidate(), (object)remoteAddress);
                }
                // Any parsed message counts as used, even one that neither a transaction nor a
                // handler took.
                if (message != null)
                    return true;
                // No message but a payload different from buffer means a Data indication carried
                // non-STUN data. That payload is delivered to the incoming-data handler.
                if (!Global.equals((object)dataBuffer, (object)buffer))
                {
                    this.getOnIncomingData().invoke(dataBuffer, (object)this.getLocalRelayedCandidate(), (object)remoteAddress);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Drains the receive buffer frame by frame. Each pass copies the whole buffer into an
            /// array, lets processBuffer parse from its start, and discards the bytes it consumed.
            /// Example: 48 bytes are buffered, holding a 28-byte message and 20 bytes of the next
            /// one. Pass one discards 28. If pass two reports nothing processed, the loop returns
            /// and the 20 bytes wait for the next receive.
            /// </summary>
            private void processTcpReceive(CircularDataBuffer receiveBuffer)
            {
                do
                {
                    int consumed = 0;
                    IntegerHolder readLength = new IntegerHolder(consumed);
                    int processed = this.processBuffer(DataBuffer.wrap(receiveBuffer.toArray()), readLength) ? 1 : 0;
                    consumed = readLength.getValue();
                    // The loop stops at the first frame that is not used, without discarding
                    // anything.
                    if (processed == 0)
                        return;
                    receiveBuffer.discard(consumed);
                }
                while (receiveBuffer.getLength() != 0);
            }

            /// <summary>
            /// Appends a received chunk and drains it under __lock. Then, outside that lock, it
            /// reports a socket that closed in the meantime through raiseClose, which takes
            /// getLock() itself.
            /// </summary>
            private void processBuffer(DataBuffer buffer)
            {
                lock (this.__lock)
                {
                    this.__receiveBuffer.appendDataBuffer(buffer);
                    this.processTcpReceive(this.__receiveBuffer);
                }
                if (!this.getSocket().getIsClosed())
                    return;
                this.raiseClose();
            }

            /// <summary>
            /// Handles a response to a Binding or Allocate transaction. It returns false when the
            /// transaction ended without success, either because of a wrong source or a
            /// non-retryable error, and true otherwise. On success, an Allocate yields the relayed
            /// candidate. On error, an Unauthorized, stale-nonce or alternate-server reply is used
            /// to retry while the per-server request count is below getTurnAllocateRequestLimit().
            /// </summary>
            private bool doProcessServerResponse(IceSendRequestSuccessArgs successArgs)
            {
                valmebex.mitavik.stun.Message response = successArgs.getResponse();
                TransportAddress remoteAddress = successArgs.getRemoteAddress();
                ScheduledItem item = successArgs.getItem();
                IceSendMessageArgs state = (IceSendMessageArgs)item.getState();
                Error error = IceStreamSocketManager.validateResponse(state, response, remoteAddress);
                int isAllocate = response is valmebex.mitavik.stun.turn.AllocateResponse ? 1 : 0;
                // The label is used only in log text: STUN for Binding responses, and TURNS or
                // TURN for Allocate responses depending on the server's security flag.
                string serverLabel = "STUN";
                if (isAllocate != 0)
                {
                    if (this.getServer().getIsSecure())
                        serverLabel = "TURNS";
                    else
                        serverLabel = "TURN";
                }
                if (error == null)
                {
                    // A response whose source differs from the address the request targeted is not
                    // accepted. The transaction is dropped without setting an error or changing
                    // state.
                    if (!remoteAddress.equals((object)state.getAddress()))
                    {
                        Log.debug(StringExtensions.format("{2} server response source {0} does not match targeted endpoint {1}.", (object)remoteAddress.toString(), (object)state.getAddress().toString(), (object)serverLabel));
                        this.removeTransaction(item);
                        return false;
                    }
                    string relatedAddress = (string)null;
                    int relatedPort = 0;
                    // The server-reflexive address becomes the related address of the relayed
                    // candidate. XOR-MAPPED-ADDRESS is preferred and MAPPED-ADDRESS is the
                    // fallback; when both are absent the related address stays null with port 0.
                    valmebex.mitavik.stun.XorMappedAddressAttribute xorMappedAddress = response.getXorMappedAddress();
                    if (xorMappedAddress != null)
                    {
                        relatedAddress = xorMappedAddress.getIPAddress();
                        relatedPort = xorMappedAddress.getPort();
                    }
                    else
                    {
                        valmebex.mitavik.stun.MappedAddressAttribute mappedAddress = response.getMappedAddress();
                        if (mappedAddress != null)
                        {
                            relatedAddress = mappedAddress.getIPAddress();
                            relatedPort = mappedAddress.getPort();
                        }
                    }
                    if (isAllocate != 0)
                    {
                        try
                        {
                            // Username, realm and nonce are copied from the request that
                            // succeeded, with empty strings for absent attributes. They are passed
                            // into the candidate together with the relay password.
                            valmebex.mitavik.stun.turn.AllocateRequest allocateRequest = (valmebex.mitavik.stun.turn.AllocateRequest)state.getMessage();
                            string relayPassword = state.getRelayPassword();
                            string username = allocateRequest.getUsername() != null ? allocateRequest.getUsername().getValue() : StringExtensions.empty;
                            valmebex.mitavik.stun.turn.XorRelayedAddressAttribute relayedAddress = response.getXorRelayedAddress();
                            valmebex.mitavik.stun.turn.LifetimeAttribute lifetimeAttribute = response.getLifetime();
                            string realm = allocateRequest.getRealm() != null ? allocateRequest.getRealm().getValue() : StringExtensions.empty;
                            string nonce = allocateRequest.getNonce() != null ? allocateRequest.getNonce().getValue() : StringExtensions.empty;
                            // A wildcard relayed address, as reported by isAny, is replaced with
                            // the IP of the server this socket talks to.
                            if (TransportAddress.isAny(relayedAddress.getIPAddress()))
                                relayedAddress.setIPAddress(remoteAddress.getIPAddress());
                            // The relayed candidate is UDP even though this manager reaches the
                            // server over TCP or TLS. setDiscoverProtocol below records the TCP or
                            // TLS leg.
                            string foundation = IceCandidate.generateLocalCandidateFoundation(CandidateType.Relayed, relayedAddress.getIPAddress(), remoteAddress, ProtocolType.Udp);
                            IceLocalRelayedCandidate relayedCandidate = new IceLocalRelayedCandidate(this.getLock(), foundation, ProtocolType.Udp, relayedAddress.getIPAddress(), relayedAddress.getPort(), relatedAddress, relatedPort, lifetimeAttribute.getLifetime(), username, relayPassword, nonce, realm, state.getAddress(), this._transactionManager, this.getGatherOptions().getStunRequestTimeout());
                            relayedCandidate.setAdapterSpeed(this.getSocket().getAdapterSpeed());
                            // The candidate sends STUN, application data and state changes back
                            // through this manager, so its traffic travels over this socket. STUN
                            // goes through sendStunMessage with relay preprocessing, and data goes
                            // through sendApplicationData.
                            relayedCandidate.setDispatchStunMessage(new IceStreamSocketManager.DispatchStunMessageAction(this));
                            relayedCandidate.setDispatchApplicationData(new IceStreamSocketManager.DispatchApplicationDataAction(this));
                            relayedCandidate.setOnRelayStateChanged(new IceStreamSocketManager.RelayStateChangedAction(this));
                            relayedCandidate.setDiscoverProtocol(this.getProtocol());
                            IceLocalRelayedCandidate candidate = relayedCandidate;
                            // A negative RTT leaves the candidate's round-trip fields untouched.
                            // Otherwise, the new sample becomes the last RTT and is folded into
                            // the candidate's current smoothed value.
                            int instantaneousRtt = this._transactionManager.calculateInstantaneousRtt(successArgs, true);
                            if (instantaneousRtt >= 0)
                            {
                                candidate.setLastRelayServerRoundTripTime(instantaneousRtt);
                                candidate.setSmoothedRelayServerRoundTripTime(IceTransactionManager.calculateSmoothedRtt(instantaneousRtt, candidate.getSmoothedRelayServerRoundTripTime()));
                            }
                            // The candidate is stored before raiseLocalCandidate, so handlers
                            // reacting to the new candidate can already read it through
                            // getLocalRelayedCandidate. Refresh scheduling starts last.
                            this.setLocalRelayedCandidate(candidate);
                            this.raiseLocalCandidate((IceCandidate)candidate);
                            candidate.startScheduleRefreshTransactions();
                        }
                        catch (global::System.Exception caught)
                        {
                            // A failure while building the candidate is only logged at debug
                            // level. The transaction is still removed below, and no error or state
                            // change is recorded.
                            global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                            if (mapped == null)
                                throw;
                            Error error1 = new Error(ErrorCode.TurnResponseProcessingError, mapped);
                            Log.debug(StringExtensions.format("Stream Socket Manager: Could not process TURN server response: {0}", (object)error1.getDescription()));
                        }
                    }
                    // Reached for both successful Binding and successful Allocate responses.
                    this.removeTransaction(item);
                }
                else
                {
                    string newNonce = (string)null;
                    string newRealm = (string)null;
                    // The number of requests already made to this server IP, read from the base
                    // class's per-IP map. Every retryable error kind below compares it with the
                    // allocate request limit.
                    int requestCount = ((global::java.lang.Integer)HashMapExtensions.getItem(this.getNumberOfStunRequests()).get((object)state.getAddress().getIPAddress())).intValue();
                    // A 401 is retried only for an Allocate whose request carried neither nonce
                    // nor realm. A 401 to a request that already had them falls through to the
                    // final branch and fails gathering.
                    if (isAllocate != 0 && Global.equals((object)error.getErrorCode(), (object)ErrorCode.StunUnauthorized) && (state.getMessage().getNonce() == null && state.getMessage().getRealm() == null))
                    {
                        valmebex.mitavik.stun.UnauthorizedStunError unauthorizedStunError = (valmebex.mitavik.stun.UnauthorizedStunError)error;
                        if (unauthorizedStunError.getNonce() != null)
                            newNonce = unauthorizedStunError.getNonce().getValue();
                        if (unauthorizedStunError.getRealm() != null)
                            newRealm = unauthorizedStunError.getRealm().getValue();
                    }
                    else if (Global.equals((object)error.getErrorCode(), (object)ErrorCode.StunStaleNonce))
                    {
                        // A stale nonce is retried for any request type, using the new nonce and
                        // realm from the error.
                        valmebex.mitavik.stun.StaleNonceError staleNonceError = (valmebex.mitavik.stun.StaleNonceError)error;
                        if (staleNonceError.getNonce() != null)
                            newNonce = staleNonceError.getNonce().getValue();
                        if (staleNonceError.getRealm() != null)
                            newRealm = staleNonceError.getRealm().getValue();
                        string retryNote = "";
                        if (requestCount < this.getGatherOptions().getTurnAllocateRequestLimit())
                            retryNote = " Further attempts to establish server allocation will be made with an updated nonce.";
                        Log.debug(StringExtensions.format("{3} server {0} reports error {1}.{2}", new object[4] { (object) remoteAddress.toString(), (object) error.getDescription(), (object) retryNote, (object) serverLabel }));
                    }
                    else if (Global.equals((object)error.getErrorCode(), (object)ErrorCode.StunTryAlternate))
                    {
                        // The alternate server replaces the target address in the send args before
                        // any retry, so both the log below and a retried Allocate use the new
                        // server.
                        valmebex.mitavik.stun.TryAlternateStunError tryAlternateStunError = (valmebex.mitavik.stun.TryAlternateStunError)error;
                        state.setAddress(new TransportAddress(tryAlternateStunError.getAlternateServer().getIPAddress(), tryAlternateStunError.getAlternateServer().getPort()));
                        string retryNote = "";
                        if (requestCount < this.getGatherOptions().getTurnAllocateRequestLimit())
                            retryNote = isAllocate == 0 ? " Attempts to establish server binding with a new server will be made." : " Attempts to establish server allocation with a new server will be made.";
                        Log.debug(StringExtensions.format("{2} server sent an instruction to try an alternate server {0}.{1}", (object)state.getAddress().toString(), (object)retryNote, (object)serverLabel));
                    }
                    else
                    {
                        string message;
                        // Any other error ends gathering. An allocation mismatch additionally
                        // notifies its handler with this manager. Then the transaction is removed,
                        // the error is stored and the state becomes Failed.
                        if (Global.equals((object)error.getErrorCode(), (object)ErrorCode.TurnAllocationMismatch))
                        {
                            message = StringExtensions.format("TURN allocate request to {0} from {1}: allocation mismatch detected.", (object)remoteAddress.toString(), (object)this.getSocket().getLocalIPAddress());
                            IAction1 onAllocationMismatch = this.getOnAllocationMismatchException();
                            if (onAllocationMismatch != null)
                                onAllocationMismatch.invoke((object)this);
                        }
                        else
                            message = StringExtensions.format("{2} server {0} reports error {1}.", (object)remoteAddress.toString(), (object)error.getDescription(), (object)serverLabel);
                        Log.debug(message);
                        this.removeTransaction(item);
                        this.setError(error);
                        this.setState(IceGatheringState.Failed);
                        return false;
                    }
                    // Example: with a limit of 3, a count of 2 retries while a count of 3 records
                    // the error and fails. Only Allocate requests are sent again, through the
                    // Retry* adapters, which route to the same send, response and timeout
                    // handlers. A Binding request reaching this point only has its transaction
                    // removed.
                    if (requestCount < this.getGatherOptions().getTurnAllocateRequestLimit())
                    {
                        // A null or empty value leaves the existing attribute in place, so a
                        // stale-nonce error without a nonce retries with the old one.
                        if (!StringExtensions.isNullOrEmpty(newNonce))
                            state.getMessage().setNonce(new valmebex.mitavik.stun.NonceAttribute(newNonce));
                        if (!StringExtensions.isNullOrEmpty(newRealm))
                            state.getMessage().setRealm(new valmebex.mitavik.stun.RealmAttribute(newRealm));
                        if (isAllocate != 0)
                            this.serverAllocate(state.getMessage().getUsername().getValue(), state.getRelayPassword(), state.getAddress().getIPAddress(), state.getAddress().getPort(), false, newNonce, newRealm, new IceStreamSocketManager.RetrySendAllocateMessageAction(this), new IceStreamSocketManager.RetryProcessServerResponseAction(this), new IceStreamSocketManager.RetrySendAllocateTimedOutAction(this));
                        this.removeTransaction(item);
                    }
                    else
                    {
                        // At the limit the error is kept and the manager fails; the method still
                        // returns true in this case.
                        this.setError(error);
                        this.setState(IceGatheringState.Failed);
                    }
                }
                return true;
            }

            /// <summary>
            /// A gate before parsing. An empty buffer, or one whose first byte has either of the
            /// two high bits set, is not parsed and gives false with readLength 0.
            /// processTcpReceive then stops with those bytes still buffered. Example: first byte
            /// 0x01 &amp; 0xC0 = 0 is parsed, while 0x80 &amp; 0xC0 = 0x80 is not.
            /// </summary>
            internal virtual bool processBuffer(DataBuffer buffer, IntegerHolder readLength)
            {
                readLength.setValue(0);
                if (buffer.getLength() > 0)
                {
                    int topBits = (int)buffer.read8(0) & (int)(sbyte)this._requestBitmask;
                    if (topBits == 0)
                        return this.process(buffer, readLength);
                    return false;
                }
                return false;
            }

            private void sendStunMessage(IceSendMessageArgs context, bool preprocessForRelay, IAction0 onSuccess, IAction3 onFailure)
            {
                this.tryDispatchStunMessage(context, preprocessForRelay, onSuccess, onFailure);
            }

            internal virtual int getStreamSendTimeout()
            {
                return this.__streamSendTimeout;
            }

            /// <summary>
            /// Serialises the message into a pooled buffer sized to the message length, wraps it
            /// for the relay when asked, and sends it with the stream send timeout. Failures,
            /// including thrown exceptions, reach onFailure with timedOut false. Failures the
            /// socket reports later go through SendFailureAction, which reattaches the original
            /// args.
            /// </summary>
            private void tryDispatchStunMessage(IceSendMessageArgs e, bool preprocessForRelay, IAction0 onSuccess, IAction3 onFailure)
            {
                try
                {
                    if (this.getSocket().getIsClosed())
                    {
                        if (onFailure != null)
                            onFailure.invoke((object)e, (object)new global::java.lang.Exception("Socket closed"), (object)global::java.lang.Boolean.valueOf(false));
                    }
                    DataBuffer pooledBuffer = DataBufferPool.getInstance().take(e.getMessage().getLength());
                    DataBuffer sendBuffer;
                    try
                    {
                        e.getMessage().writeTo(pooledBuffer);
                        TransportAddress address = e.getAddress();
                        sendBuffer = pooledBuffer;
                        // turnPreProcess may replace both the buffer and the address. sendAsync
                        // takes no address, however, so the bytes always go to the socket's
                        // connected peer.
                        if (preprocessForRelay)
                        {
                            Holder holder1 = new Holder((object)sendBuffer);
                            Holder holder2 = new Holder((object)address);
                            this.turnPreProcess(pooledBuffer, address, e.getTurnRelay(), holder1, holder2);
                            sendBuffer = (DataBuffer)holder1.getValue();
                            address = (TransportAddress)holder2.getValue();
                        }
                        // A socket that closed while the message was being prepared gets no send
                        // call.
                        if (!this.getSocket().getIsClosed())
                        {
                            if (onFailure != null)
                            {
                                IceStreamSocketManager.SendFailureAction sendFailure = new IceStreamSocketManager.SendFailureAction(this, onFailure, e);
                                this.getSocket().sendAsync(sendBuffer, this.getStreamSendTimeout(), onSuccess, (IAction2)sendFailure);
                            }
                            else
                                this.getSocket().sendAsync(sendBuffer, this.getStreamSendTimeout(), onSuccess, (IAction2)null);
                        }
                    }
                    finally
                    {
                        // The pooled buffer goes back to the pool on every path, including when
                        // serialisation throws.
                        pooledBuffer.free();
                    }
                }
                catch (global::System.Exception caught)
                {
                    global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                        throw;
                    if (onFailure != null)
                        onFailure.invoke((object)e, (object)mapped, (object)global::java.lang.Boolean.valueOf(false));
                }
            }

            /// <summary>
            /// Closes the socket if it is open and logs the close. The other branches only log, and
            /// stay quiet while the manager is terminating or terminated.
            /// </summary>
            protected internal override void closeSocket()
            {
                StreamSocket socket = this.getSocket();
                if (socket != null && !socket.getIsClosed())
                {
                    socket.close();
                    Log.debug(StringExtensions.format("Closed socket for socket manager {0}.", (object)this.getId()));
                }
                else if (socket == null && !this.getIsTerminatingOrTerminated())
                    Log.debug(StringExtensions.format("Could not close socket for socket manager {0}: no socket instantiated - nothing to close.", (object)this.getId()));
                else if (socket.getIsClosed() && !this.getIsTerminatingOrTerminated())
                    Log.debug(StringExtensions.format("Could not close socket for socket manager {0}: socket already closed.", (object)this.getId()));
            }

            private Scheduler get_Scheduler()
            {
                return this.__scheduler;
            }

            internal override long getAdapterSpeed()
            {
                if (this.getSocket() != null)
                    return this.getSocket().getAdapterSpeed();
                return 0;
            }

            /// <summary>
            /// A receive error does not by itself end the loop. Unless the manager is Closed or
            /// Failed, doReceive arms another read, or reports a closed socket through raiseClose.
            /// </summary>
            internal virtual void processReceiveFailure(global::java.lang.Exception exception, bool timedOut)
            {
                if (Global.equals((object)this.getState(), (object)IceGatheringState.Closed) || Global.equals((object)this.getState(), (object)IceGatheringState.Failed))
                    return;
                this.doReceive();
            }

            /// <summary>
            /// Parses the received chunk and swallows mapped exceptions, so one bad chunk does not
            /// stop the loop. It then arms the next read unless the manager is Closed or Failed.
            /// </summary>
            internal virtual void processReceiveSuccess(DataBuffer buffer)
            {
                try
                {
                    this.processBuffer(buffer);
                }
                catch (global::System.Exception caught)
                {
                    global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                        throw;
                }
                if (Global.equals((object)this.getState(), (object)IceGatheringState.Closed) || Global.equals((object)this.getState(), (object)IceGatheringState.Failed))
                    return;
                this.doReceive();
            }

            /// <summary>
            /// Sends application data for the relayed candidate. Nothing happens when the state is
            /// New, Closing, Closed or Failed, or when either the buffer or the remote is null. A
            /// missing or closed socket, or a send exception, sets an error and moves the manager
            /// to Failed.
            /// </summary>
            protected internal override void sendApplicationData(DataBuffer buffer, IceCandidate remote, TransportAddress turnRelay)
            {
                if (Global.equals((object)this.getState(), (object)IceGatheringState.Closed) || Global.equals((object)this.getState(), (object)IceGatheringState.Closing) || (Global.equals((object)this.getState(), (object)IceGatheringState.Failed) || Global.equals((object)this.getState(), (object)IceGatheringState.New)) || (remote == null || buffer == null))
                    return;
                StreamSocket socket = this.getSocket();
                if (socket == null)
                {
                    // A null socket is reported as a closed socket.
                    this.setError(new Error(ErrorCode.SocketClosed, new global::java.lang.Exception("Could not send application data: socket is closed.")));
                    this.setState(IceGatheringState.Failed);
                }
                else
                {
                    try
                    {
                        TransportAddress transportAddress = remote.getTransportAddress();
                        Holder holder1 = new Holder((object)((DataBuffer)null));
                        Holder holder2 = new Holder((object)transportAddress);
                        // The buffer actually sent is the one turnPreProcess places in the first
                        // holder, which starts as null, not the caller's buffer.
                        this.turnPreProcess(buffer, transportAddress, turnRelay, holder1, holder2);
                        DataBuffer buffer1 = (DataBuffer)holder1.getValue();
                        TransportAddress remoteAddress = (TransportAddress)holder2.getValue();
                        if (socket.getIsClosed())
                        {
                            this.setError(new Error(ErrorCode.SocketClosed, new global::java.lang.Exception("Could not send application data: socket is not open.")));
                            this.setState(IceGatheringState.Failed);
                        }
                        else
                            socket.sendAsync(buffer1, this.getStreamSendTimeout(), (IAction0)null, (IAction2)null);
                    }
                    catch (global::System.Exception caught)
                    {
                        global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                        if (mapped == null)
                            throw;
                        global::java.lang.Exception detail = mapped;
                        if (Log.getIsDebugEnabled())
                            Log.debug((string)"Could not send on socket.", detail);
                        this.setError(new Error(ErrorCode.SocketSendError, detail));
                        this.setState(IceGatheringState.Failed);
                    }
                }
            }

            /// <summary>
            /// Accepts -1 and any non-negative value. For example, -5 is ignored and the previous
            /// timeout stays in effect.
            /// </summary>
            internal virtual void setStreamSendTimeout(int value)
            {
                if (value < -1)
                    return;
                this.__streamSendTimeout = value;
            }

            /// <summary>
            /// Begins gathering under getLock(). It throws while Gathering or Complete. Otherwise
            /// it checks that the local socket and the server share an IP version, moves a New
            /// manager to Gathering, and connects asynchronously to a resolved TURN server using
            /// the TCP connect timeout. It returns false on an address problem or when the manager
            /// is Closed or Failed; unexpected exceptions are logged and rethrown as
            /// RuntimeException.
            /// </summary>
            public override bool start(IceGatherOptions options)
            {
                lock (this.getLock())
                {
                    // Starting again while gathering or after completion is refused with an
                    // exception rather than a false return.
                    if (Global.equals((object)this.getState(), (object)IceGatheringState.Gathering) || Global.equals((object)this.getState(), (object)IceGatheringState.Complete))
                    {
                        string message = StringExtensions.format("Could not start Stream Socket Manager {1}: it is in {0} state.", (object)this.getState().toString(), (object)this.getId());
                        Log.debug(message);
                        throw new global::java.lang.RuntimeException(new global::java.lang.Exception(message));
                    }
                    try
                    {
                        // The options are stored before any check, so later stages such as the
                        // request limit and the STUN timeout read them.
                        this.setGatherOptions(options);
                        string localIPAddress = this.getSocket() != null ? this.getSocket().getLocalIPAddress() : (string)null;
                        string ipAddress = this.getServer() != null ? this.getServer().getIPAddress() : (string)null;
                        string localAddress = (string)null;
                        // Used only for log text. IPv6 addresses are bracketed as
                        // "[address]:port", and all others are written as "address:port".
                        if (localIPAddress != null)
                            localAddress = !Global.equals((object)LocalNetwork.getAddressType(localIPAddress), (object)AddressType.IPv6) ? StringExtensions.concat(localIPAddress, ":", IntegerExtensions.toString(global::java.lang.Integer.valueOf(this.getSocket().getLocalPort()))) : StringExtensions.concat("[", localIPAddress, "]:", IntegerExtensions.toString(global::java.lang.Integer.valueOf(this.getSocket().getLocalPort())));
                        // A missing local or server IP also fails here with IPVersionMismatch, and
                        // the message names which one is missing.
                        if (localAddress == null || ipAddress == null || !Global.equals((object)LocalNetwork.getAddressType(localIPAddress), (object)LocalNetwork.getAddressType(ipAddress)))
                        {
                            string message = localAddress != null ? (ipAddress != null ? StringExtensions.format("Local socket {0} IP version does not match remote server {1} IP version.", (object)localAddress, (object)ipAddress) : (string)"Server socket ip address not set.") : (string)"Local socket ip address not set";
                            Log.debug(message);
                            this.setError(new Error(ErrorCode.IPVersionMismatch, new global::java.lang.Exception(message)));
                            this.setState(IceGatheringState.Failed);
                            return false;
                        }
                        if (Global.equals((object)this.getState(), (object)IceGatheringState.New) || Global.equals((object)this.getState(), (object)IceGatheringState.Complete))
                            this.setState(IceGatheringState.Gathering);
                        else if (Global.equals((object)this.getState(), (object)IceGatheringState.Closed) || Global.equals((object)this.getState(), (object)IceGatheringState.Failed))
                        {
                            // A Closed or Failed manager is not restarted, and its state stays as it is.
                            Log.error("Stream socket manager in closed state when attempting to gather local candidates");
                            return false;
                        }
                        // Only a TURN server with a resolved IP is connected to. Success continues
                        // in onTurnServerConnectedSuccess and failure in
                        // onTurnServerConnectedFailure.
                        if (this.getServer().getIsTurn() && ipAddress != null)
                        {
                            IceStreamSocketManager.TurnServerConnectedSuccessAction onSuccess = new IceStreamSocketManager.TurnServerConnectedSuccessAction(this);
                            IceStreamSocketManager.TurnServerConnectedFailureAction onFailure = new IceStreamSocketManager.TurnServerConnectedFailureAction(this);
                            this.getSocket().connectAsync(this.getServer().getHost(), ipAddress, this.getServer().getPort(), options.getTcpConnectTimeout(), (IAction0)onSuccess, (IAction2)onFailure);
                        }
                        else
                        {
                            // In this branch only the error is recorded and logged; the Gathering
                            // state set above is kept and start returns true.
                            this.setError(new Error(ErrorCode.InvalidTurnServer, new global::java.lang.Exception("Invalid TURN server assigned or server not resolved.")));
                            Log.error(StringExtensions.format("Could not allocate on TURN server: {0}", (object)this.getError().getDescription()));
                        }
                    }
                    catch (global::System.Exception caught)
                    {
                        global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                        if (mapped == null)
                            throw;
                        global::java.lang.Exception detail = mapped;
                        Log.debug(StringExtensions.format("Could not start Stream Socket Manager {0}:{1}.", (object)this.getId(), (object)global::java.lang.Throwable.instancehelper_toString((global::System.Exception)detail)));
                        // The mapped exception becomes the cause of the RuntimeException, so its
                        // details reach the caller.
                        throw new global::java.lang.RuntimeException(detail);
                    }
                }
                return true;
            }

            /// <summary>
            /// Lets a relayed candidate send STUN through this manager. The message goes through
            /// sendStunMessage(context), which applies relay preprocessing and reports no outcome
            /// back.
            /// </summary>
            internal class DispatchStunMessageAction : IActionDelegate1, IAction1
            {
                internal IceStreamSocketManager socketManager;

                public virtual void invoke(IceSendMessageArgs context)
                {
                    this.socketManager.sendStunMessage(context);
                }

                internal DispatchStunMessageAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                /// <summary>
                /// Returns a constant naming the target method; the other adapters with getId
                /// follow the same pattern.
                /// </summary>
                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.sendStunMessage";
                }

                /// <summary>
                /// The untyped entry point casts its argument and forwards it, so an argument of
                /// the wrong type fails with an InvalidCastException.
                /// </summary>
                public virtual void invoke(object obj)
                {
                    this.invoke((IceSendMessageArgs)obj);
                }
            }

            /// <summary>
            /// Routes the response to the first Allocate to processServerResponse;
            /// RetryProcessServerResponseAction does the same for retries.
            /// </summary>
            internal class ConnectedProcessServerResponseAction : IActionDelegate1, IAction1
            {
                internal IceStreamSocketManager socketManager;

                internal ConnectedProcessServerResponseAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(IceSendRequestSuccessArgs e)
                {
                    this.socketManager.processServerResponse(e);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.processServerResponse";
                }

                public virtual void invoke(object obj)
                {
                    this.invoke((IceSendRequestSuccessArgs)obj);
                }
            }

            /// <summary>
            /// Routes the timeout of the first Allocate to sendAllocateTimedOut.
            /// </summary>
            internal class ConnectedSendAllocateTimedOutAction : IActionDelegate1, IAction1
            {
                internal IceStreamSocketManager socketManager;

                internal ConnectedSendAllocateTimedOutAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(ScheduledItem item)
                {
                    this.socketManager.sendAllocateTimedOut(item);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.sendAllocateTimedOut";
                }

                public virtual void invoke(object obj)
                {
                    this.invoke((ScheduledItem)obj);
                }
            }

            /// <summary>
            /// Runs after an Allocate has been written and calls sendAllocateSuccess, which has an
            /// empty body.
            /// </summary>
            internal class SendAllocateSuccessAction : IActionDelegate0, IAction0
            {
                internal IceStreamSocketManager socketManager;

                internal SendAllocateSuccessAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.sendAllocateSuccess";
                }

                public virtual void invoke()
                {
                    this.socketManager.sendAllocateSuccess();
                }
            }

            /// <summary>
            /// Adapts the three-argument send failure to sendAllocateFailure by unboxing the
            /// Boolean timeout flag.
            /// </summary>
            internal class SendAllocateFailureAction : IActionDelegate3, IAction3
            {
                internal IceStreamSocketManager socketManager;

                internal SendAllocateFailureAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(IceSendMessageArgs e, global::java.lang.Exception exception, global::java.lang.Boolean timedOut)
                {
                    this.socketManager.sendAllocateFailure(e, exception, timedOut.booleanValue());
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.sendAllocateFailure";
                }

                public virtual void invoke(object obj1, object obj2, object obj3)
                {
                    this.invoke((IceSendMessageArgs)obj1, (global::java.lang.Exception)obj2, (global::java.lang.Boolean)obj3);
                }
            }

            /// <summary>
            /// Connect-success callback passed to connectAsync in start; it continues with the
            /// receive loop and the Allocate.
            /// </summary>
            internal class TurnServerConnectedSuccessAction : IActionDelegate0, IAction0
            {
                internal IceStreamSocketManager socketManager;

                internal TurnServerConnectedSuccessAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.onTurnServerConnectedSuccess";
                }

                public virtual void invoke()
                {
                    this.socketManager.onTurnServerConnectedSuccess();
                }
            }

            /// <summary>
            /// Connect-failure callback passed to connectAsync; the Boolean flag selects the "timed
            /// out" or "failed" wording.
            /// </summary>
            internal class TurnServerConnectedFailureAction : IActionDelegate2, IAction2
            {
                internal IceStreamSocketManager socketManager;

                internal TurnServerConnectedFailureAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(global::java.lang.Exception ex, global::java.lang.Boolean timedOut)
                {
                    this.socketManager.onTurnServerConnectedFailure(ex, timedOut.booleanValue());
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.onTurnServerConnectedFailure";
                }

                public virtual void invoke(object obj1, object obj2)
                {
                    this.invoke((global::java.lang.Exception)obj1, (global::java.lang.Boolean)obj2);
                }
            }

            /// <summary>
            /// Turns the socket's two-argument send failure back into the three-argument onFailure
            /// by supplying the send args captured at creation. Unlike the other adapters, it has
            /// no getId.
            /// </summary>
            internal class SendFailureAction : IAction2
            {
                internal IAction3 onFailure;
                internal IceSendMessageArgs messageArgs;
                internal IceStreamSocketManager socketManager;

                internal SendFailureAction(IceStreamSocketManager iceStreamSocketManager, IAction3 onFailure, IceSendMessageArgs messageArgs)
                {
                    this.socketManager = iceStreamSocketManager;
                    this.onFailure = onFailure;
                    this.messageArgs = messageArgs;
                }

                public virtual void invoke(global::java.lang.Exception ex, global::java.lang.Boolean b)
                {
                    this.onFailure.invoke(this.messageArgs, ex, b);
                }

                public virtual void invoke(object obj1, object obj2)
                {
                    this.invoke((global::java.lang.Exception)obj1, (global::java.lang.Boolean)obj2);
                }
            }

            /// <summary>
            /// Lets the relayed candidate send application data over this manager's socket through
            /// sendApplicationData.
            /// </summary>
            internal class DispatchApplicationDataAction : IActionDelegate3, IAction3
            {
                internal IceStreamSocketManager socketManager;

                internal DispatchApplicationDataAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(DataBuffer buffer, IceCandidate remote, TransportAddress turnRelay)
                {
                    this.socketManager.sendApplicationData(buffer, remote, turnRelay);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceSocketManager.sendApplicationData";
                }

                public virtual void invoke(object obj1, object obj2, object obj3)
                {
                    this.invoke((DataBuffer)obj1, (IceCandidate)obj2, (TransportAddress)obj3);
                }
            }

            /// <summary>
            /// Forwards state changes of the relayed candidate to
            /// processRelayedCandidateStateChanged, which this class inherits.
            /// </summary>
            internal class RelayStateChangedAction : IActionDelegate1, IAction1
            {
                internal IceStreamSocketManager socketManager;

                internal RelayStateChangedAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(IceLocalRelayedCandidateState candidateState)
                {
                    this.socketManager.processRelayedCandidateStateChanged(candidateState);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceSocketManager.processRelayedCandidateStateChanged";
                }

                public virtual void invoke(object obj)
                {
                    this.invoke((IceLocalRelayedCandidateState)obj);
                }
            }

            /// <summary>
            /// Send action for retried Allocates. It has the same target as
            /// ConnectedSendAllocateMessageAction, so each retransmission still stamps its transmit
            /// counter.
            /// </summary>
            internal class RetrySendAllocateMessageAction : IActionDelegate1, IAction1
            {
                internal IceStreamSocketManager socketManager;

                internal RetrySendAllocateMessageAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(ScheduledItem item)
                {
                    this.socketManager.sendAllocateMessage(item);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.sendAllocateMessage";
                }

                public virtual void invoke(object obj)
                {
                    this.invoke((ScheduledItem)obj);
                }
            }

            /// <summary>
            /// Response adapter used for retried Allocates; it shares processServerResponse with
            /// the first attempt.
            /// </summary>
            internal class RetryProcessServerResponseAction : IActionDelegate1, IAction1
            {
                internal IceStreamSocketManager socketManager;

                internal RetryProcessServerResponseAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(IceSendRequestSuccessArgs e)
                {
                    this.socketManager.processServerResponse(e);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.processServerResponse";
                }

                public virtual void invoke(object obj)
                {
                    this.invoke((IceSendRequestSuccessArgs)obj);
                }
            }

            /// <summary>
            /// Timeout adapter for retried Allocates; a timeout on a retry ends in the same
            /// sendAllocateTimedOut path as the first attempt.
            /// </summary>
            internal class RetrySendAllocateTimedOutAction : IActionDelegate1, IAction1
            {
                internal IceStreamSocketManager socketManager;

                internal RetrySendAllocateTimedOutAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(ScheduledItem item)
                {
                    this.socketManager.sendAllocateTimedOut(item);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.sendAllocateTimedOut";
                }

                public virtual void invoke(object obj)
                {
                    this.invoke((ScheduledItem)obj);
                }
            }

            /// <summary>
            /// Registered in the constructor as the socket's receive-success callback; each chunk
            /// goes to processReceiveSuccess.
            /// </summary>
            internal class ReceiveSuccessAction : IActionDelegate1, IAction1
            {
                internal IceStreamSocketManager socketManager;

                internal ReceiveSuccessAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(DataBuffer buffer)
                {
                    this.socketManager.processReceiveSuccess(buffer);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.processReceiveSuccess";
                }

                public virtual void invoke(object obj)
                {
                    this.invoke((DataBuffer)obj);
                }
            }

            /// <summary>
            /// Registered in the constructor for receive failures, unboxing the timeout flag before
            /// calling processReceiveFailure.
            /// </summary>
            internal class ReceiveFailureAction : IActionDelegate2, IAction2
            {
                internal IceStreamSocketManager socketManager;

                internal ReceiveFailureAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(global::java.lang.Exception exception, global::java.lang.Boolean timedOut)
                {
                    this.socketManager.processReceiveFailure(exception, timedOut.booleanValue());
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.processReceiveFailure";
                }

                public virtual void invoke(object obj1, object obj2)
                {
                    this.invoke((global::java.lang.Exception)obj1, (global::java.lang.Boolean)obj2);
                }
            }

            /// <summary>
            /// Scheduled send action for the first Allocate, created in
            /// onTurnServerConnectedSuccess.
            /// </summary>
            internal class ConnectedSendAllocateMessageAction : IActionDelegate1, IAction1
            {
                internal IceStreamSocketManager socketManager;

                internal ConnectedSendAllocateMessageAction(IceStreamSocketManager iceStreamSocketManager)
                {
                    this.socketManager = iceStreamSocketManager;
                }

                public virtual void invoke(ScheduledItem item)
                {
                    this.socketManager.sendAllocateMessage(item);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.IceStreamSocketManager.sendAllocateMessage";
                }

                public virtual void invoke(object obj)
                {
                    this.invoke((ScheduledItem)obj);
                }
            }
        }
    }
}
