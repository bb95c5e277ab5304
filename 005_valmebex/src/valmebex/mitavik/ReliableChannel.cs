/*
 * Runs one reliable data channel over an SCTP transport, holding its state (New, Opening, Open,
 * Closing, Closed or Failed), its traffic counters and its event handlers. Outgoing strings and
 * byte buffers go through sendString or sendBytes into dispatch, which tags each SctpMessage with
 * a numeric payload type and either sends it or, while the channel is New, keeps it in
 * __outgoingBuffer. The buffer is flushed either by open(), which sends a DCEP open request, or by
 * respondToOpenRequest, which answers a peer's request with an ack. Incoming traffic enters
 * through receiveSctpMessage, which sends DCEP control messages to the open and ack handlers and
 * data to the receive events. The transport and stream id must be set before opening, and the lock
 * object passed to the constructor guards the state changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Object = System.Object;

namespace valmebex.mitavik
{
    /// <summary>
    /// A channel is created in New; open() moves it to Opening, and either an incoming ack (Opening
    /// to Open) or an incoming open request (New to Open) completes the handshake.
    /// </summary>
    internal class ReliableChannel : java.lang.Object
    {
        /// <summary>
        /// Supplied by the caller of the constructor, so several channels can share one lock; state
        /// changes, queuing and opening all synchronize on it.
        /// </summary>
        private Object __lock;
        /// <summary>
        /// Holds the most recent failure; it is overwritten on each new error and is never reported
        /// through the error handlers here.
        /// </summary>
        private Error _error = null;
        private String _label;
        /// <summary>
        /// Each of these four invoker fields is created by the first add call for its event and set
        /// back to null when its handler list becomes empty, so a null field means the event has no
        /// listeners.
        /// </summary>
        private IAction1 _onError = null;
        private IAction1 _onReceiveBinary = null;
        private IAction1 _onReceiveString = null;
        private IAction1 _onStateChange = null;
        private Boolean _ordered;
        private String _subProtocol;
        /// <summary>
        /// Atomic counters, so the send and receive paths update them without taking __lock.
        /// </summary>
        private AtomicLong __bytesReceived;
        private AtomicLong __bytesSent;
        private AtomicLong __messagesReceived;
        private AtomicLong __messagesSent;
        /// <summary>
        /// The registered handlers for each event; the invoker fields iterate over copies of these
        /// lists.
        /// </summary>
        private java.util.List __onError;
        private java.util.List __onReceiveBinary;
        private java.util.List __onReceiveString;
        private java.util.List __onStateChange;
        /// <summary>
        /// Holds messages dispatched while the channel is still New, until open() or
        /// respondToOpenRequest sends them on the stream.
        /// </summary>
        private java.util.ArrayList __outgoingBuffer;
        private ReliableChannelState __state;
        private SctpTransport _innerTransport;
        /// <summary>
        /// Starts as _unset (-1) and must be set before messages can be sent on a real stream.
        /// </summary>
        private Int32 _innerTransportStreamId;
        /// <summary>
        /// The sentinel stream id given to every new channel before setInnerTransportStreamId is
        /// called.
        /// </summary>
        public static Int32 _unset = -1;

        public Boolean getOrdered()
        {
            return this._ordered;
        }

        public String getSubProtocol()
        {
            return this._subProtocol;
        }

        /// <summary>
        /// Derived only from the ordered flag, so a channel opened by a peer's PartialReliableTimed
        /// request reports Reliable, and a PartialReliableREXMITUnordered one reports
        /// ReliableUnordered.
        /// </summary>
        internal ReliableChannelType getType()
        {
            if (this.getOrdered())
            {
                return ReliableChannelType.Reliable;
            }
            return ReliableChannelType.ReliableUnordered;
        }

        /// <summary>
        /// Converts a payload-type enum to the number written into an SctpMessage; getPpiFromLong
        /// is its exact inverse, so a value run through both comes back unchanged (WebRtcString
        /// gives 51, and 51 gives WebRtcString).
        /// </summary>
        internal static Int64 getLongFromSctpPPI(ReliableSctpPayloadProtocolIdentifier ppi)
        {
            if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcBinary))
            {
                return 53;
            }
            if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcDcep))
            {
                return 50;
            }
            if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcEmptyBinary))
            {
                return 57;
            }
            if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcEmptyString))
            {
                return 56;
            }
            if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcString))
            {
                return 51;
            }
            // Any enum value without a mapping ends here as a RuntimeException that wraps the
            // message.
            java.lang.Exception ex = new java.lang.Exception("Reliable Data: Unknown SCTP WebRTC ppi");
            throw new java.lang.RuntimeException((System.Exception)ex);
        }

        /// <summary>
        /// Used on every incoming message; receiveSctpMessage calls it before entering its try
        /// block, so an unmapped number such as 52 throws out to the code that called
        /// receiveSctpMessage instead of being logged.
        /// </summary>
        internal static ReliableSctpPayloadProtocolIdentifier getPpiFromLong(Int64 num)
        {
            if (num == 53)
            {
                return ReliableSctpPayloadProtocolIdentifier.WebRtcBinary;
            }
            if (num == 50)
            {
                return ReliableSctpPayloadProtocolIdentifier.WebRtcDcep;
            }
            if (num == 57)
            {
                return ReliableSctpPayloadProtocolIdentifier.WebRtcEmptyBinary;
            }
            if (num == 56)
            {
                return ReliableSctpPayloadProtocolIdentifier.WebRtcEmptyString;
            }
            if (num == 51)
            {
                return ReliableSctpPayloadProtocolIdentifier.WebRtcString;
            }
            java.lang.Exception ex = new java.lang.Exception("Reliable Data: Unknown SCTP WebRTC ppi");
            throw new java.lang.RuntimeException((System.Exception)ex);
        }

        /// <summary>
        /// Handles a peer's DCEP open request, reached from receiveSctpMessage. Under the lock it
        /// takes the ordering, sub-protocol and label from the request and sends an ack on this
        /// stream. It then flushes the queued messages and moves through Opening to Open. It
        /// returns true on success; on any send error it stores the error, sets Failed and returns
        /// false.
        /// </summary>
        internal Boolean respondToOpenRequest(ReliableRtcDcepDataChannelOpen channelOpenRequest)
        {
            lock(this.__lock)
            {
                // A request on a channel that has already left New means the stream is already in
                // use, so the channel fails without sending an ack.
                if (Global.equals(this.getState(), ReliableChannelState.New) == false)
                {
                    Log.error(StringExtensions.format("Reliable Data: Received channel open request on channel {0}, which is not in the New state. Check channel ownership convention.", IntegerExtensions.toString(java.lang.Integer.valueOf(this.getInnerTransportStreamId()))));
                    this.setState(ReliableChannelState.Failed);
                    return false;
                }

                // Each of the six known types is reduced to the ordered flag; the
                // partial-reliability settings themselves are not stored.
                ReliableChannelType channelType = channelOpenRequest.getChannelType();
                if (Global.equals(channelType, ReliableChannelType.Reliable) ||
                        Global.equals(channelType, ReliableChannelType.PartialReliableREXMIT) ||
                        Global.equals(channelType, ReliableChannelType.PartialReliableTimed))
                {
                    this.setOrdered(true);
                }
                else if (Global.equals(channelType, ReliableChannelType.ReliableUnordered) ||
                        Global.equals(channelType, ReliableChannelType.PartialReliableREXMITUnordered) ||
                        Global.equals(channelType, ReliableChannelType.PartialReliableTimedUnordered))
                {
                    this.setOrdered(false);
                }
                else
                {
                    // The state is still New at this point, so an unknown type leaves the channel
                    // New; the exception is caught and logged by receiveSctpMessage.
                    java.lang.Exception ex = new java.lang.Exception(StringExtensions.format("Reliable Data: received open request for a channel of an unknown type {0}", channelType.toString()));
                    throw new java.lang.RuntimeException((System.Exception)ex);
                }

                this.setSubProtocol(channelOpenRequest.getSubProtocol());
                this.setLabel(channelOpenRequest.getLabel());

                Log.debug(StringExtensions.format("Reliable Data: opening channel {0} on request.", IntegerExtensions.toString(java.lang.Integer.valueOf(this.getInnerTransportStreamId()))));

                SctpTransport innerTransport = this.getInnerTransport();
                ReliableRtcDcepDataChannelAck ack = new ReliableRtcDcepDataChannelAck();
                if (innerTransport != null)
                {
                    SctpMessage msg = new SctpMessage(DataBuffer.wrap(ack.getBytes()), this.getInnerTransportStreamId());
                    // Control messages are always sent ordered, whatever the channel's own
                    // ordering.
                    msg.setUnordered(false);
                    msg.setPayloadType(getLongFromSctpPPI(ReliableSctpPayloadProtocolIdentifier.WebRtcDcep));
                    try
                    {
                        Error error = innerTransport.sendData(msg);
                        if (error != null)
                        {
                            this.setError(error);
                            this.setState(ReliableChannelState.Failed);
                            return false;
                        }
                    }
                    catch (java.lang.Exception ex)
                    {
                        this.setError(new Error(ErrorCode.ReliableDataChannelOpenError, ex));
                        this.setState(ReliableChannelState.Failed);
                        return false;
                    }
                }
                else
                {
                    String errMsg = "Reliable Data: Inner Sctp transport is not initialized.";
                    Log.error(errMsg);
                    this.setError(new Error(ErrorCode.ReliableDataChannelOpenError, new java.lang.Exception(errMsg)));
                    this.setState(ReliableChannelState.Failed);
                    return false;
                }

                // Queued messages may have been built while the stream id was still _unset (-1),
                // so each one is given the current id before it is sent. The first failure returns
                // before the clear below, so the messages that were not sent stay in the buffer.
                foreach (SctpMessage msg in this.__outgoingBuffer)
                {
                    try
                    {
                        msg.setStreamId(this.getInnerTransportStreamId());
                        Error error = innerTransport.sendData(msg);
                        if (error != null)
                        {
                            this.setError(error);
                            this.setState(ReliableChannelState.Failed);
                            return false;
                        }
                    }
                    catch (java.lang.Exception ex)
                    {
                        this.setError(new Error(ErrorCode.ReliableDataChannelOpenError, ex));
                        this.setState(ReliableChannelState.Failed);
                        return false;
                    }
                }

                // The buffer is cleared only after every queued message has been sent without
                // error.
                this.__outgoingBuffer.clear();

                // Passing through Opening first means state handlers see two events, Opening and
                // then Open.
                this.setState(ReliableChannelState.Opening);
                this.setState(ReliableChannelState.Open);
                return true;
            }
        }

        /// <summary>
        /// Completes a handshake started by open(): it acts only while the channel is Opening, so
        /// an ack that arrives in any other state is logged and ignored without changing the state.
        /// </summary>
        private void processChannelOpenAck(ReliableRtcDcepDataChannelAck ack)
        {
            SctpTransport innerTransport = null;
            lock (this.__lock)
            {
                if(Global.equals(this.getState(), ReliableChannelState.Opening) == false)
                {
                    Log.error(StringExtensions.format("Reliable Data: Received channel open acknowledgement on channel {0}, but this channel is not in the channel requested state.", IntegerExtensions.toString(java.lang.Integer.valueOf(this.getInnerTransportStreamId()))));
                    return;
                }

                innerTransport = this.getInnerTransport();
                // A missing or closed transport moves the channel to Failed, but no error object
                // is stored for it.
                if (innerTransport == null || innerTransport.getIsClosed())
                {
                    Log.error(StringExtensions.format("Reliable Data: Inner Sctp transport is either not initialized or closed. Cannot process Channel Open Ack message on channel {0}.", IntegerExtensions.toString(java.lang.Integer.valueOf(this.getInnerTransportStreamId()))));
                    this.setState(ReliableChannelState.Failed);
                    return;
                }

                // The buffer is cleared here so that nothing queued before the handshake can be
                // sent later on the open channel.
                this.__outgoingBuffer.clear();
                this.setState(ReliableChannelState.Open);
                Log.debug(StringExtensions.format("Reliable Data: remote party confirmed opening channel {0}.", IntegerExtensions.toString(java.lang.Integer.valueOf(this.getInnerTransportStreamId()))));
            }
        }

        public Int32 getInnerTransportStreamId()
        {
            return this._innerTransportStreamId;
        }

        public Error getError()
        {
            return this._error;
        }

        public SctpTransport getInnerTransport()
        {
            return this._innerTransport;
        }

        public String getLabel()
        {
            return this._label;
        }

        /// The number of bytes received.
        public Int64 getBytesReceived()
        {
            // Includes the single placeholder byte that is counted for each empty string or empty
            // binary message received.
            return this.__bytesReceived.getValue();
        }

        /// The number of bytes sent.
        public Int64 getBytesSent()
        {
            return this.__bytesSent.getValue();
        }

        /// The number of messages received.
        public Int64 getMessagesReceived()
        {
            return this.__messagesReceived.getValue();
        }

        /// The number of messages sent.
        public Int64 getMessagesSent()
        {
            return this.__messagesSent.getValue();
        }

        /// The current channel state.
        public ReliableChannelState getState()
        {
            // Read without taking the lock, so the value can change right after it is returned.
            return this.__state;
        }

        /// <summary>
        /// Setting the same state again does nothing, so handlers never get a repeated event. The
        /// handlers run while __lock is held; because C# lock is re-entrant, a handler on the same
        /// thread can call back into this channel without deadlocking.
        /// </summary>
        private void setState(ReliableChannelState value)
        {
            lock(this.__lock)
            {
                if (Global.equals(value, this.getState()))
                {
                    return;
                } else {
                    this.__state = value;
                    this.raiseStateChange();
                }
            }
        }

        internal void setInnerTransportStreamId(Int32 value)
        {
            this._innerTransportStreamId = value;
        }

        /// <summary>
        /// Set without locking; open() and respondToOpenRequest fail the channel if no transport
        /// has been set.
        /// </summary>
        public void setInnerTransport(SctpTransport value)
        {
            this._innerTransport = value;
        }

        private void setLabel(String value)
        {
            this._label = value;
        }

        internal void setOrdered(Boolean value)
        {
            this._ordered = value;
        }

        internal void setSubProtocol(String value)
        {
            this._subProtocol = value;
        }

        /// <summary>
        /// Only stores the error; callers set the Failed state themselves where they need it.
        /// </summary>
        private void setError(Error value)
        {
            this._error = value;
        }

        /// <summary>
        /// Null is ignored, and the same handler added twice is kept twice and invoked twice. The
        /// invoker is created only on the first add, and a single invoker then serves every handler
        /// in the list.
        /// </summary>
        public void addOnError(IAction1 value)
        {
            if (value != null)
            {
                if (this._onError == null)
                {
                    this._onError = new OnErrorInvoker(this);
                }
                this.__onError.add(value);
            }
        }

        public void removeOnError(IAction1 value)
        {
            // A delegate wrapper is matched by its id, so a different wrapper object that carries
            // the same id still removes the handler that was registered.
            if (value is IActionDelegate1)
            {
                IAction1 existing = Global.findIActionDelegate1WithId(this.__onError, ((IActionDelegate1)value).getId());
                if (existing != null)
                {
                    value = existing;
                }
            }
            // Only the first matching entry is removed; once the list is empty the invoker is
            // dropped, so raiseError becomes a no-op.
            this.__onError.remove(value);
            if (this.__onError.size() == 0)
            {
                this._onError = null;
            }
        }

        /// <summary>
        /// Same pattern as addOnError, for binary payloads delivered by receiveSctpMessage.
        /// </summary>
        public void addOnReceiveBinary(IAction1 value)
        {
            if (value != null)
            {
                if (this._onReceiveBinary == null)
                {
                    this._onReceiveBinary = new OnReceiveBinaryInvoker(this);
                }
                this.__onReceiveBinary.add(value);
            }
        }

        /// <summary>
        /// Same id matching and invoker reset as removeOnError.
        /// </summary>
        public void removeOnReceiveBinary(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 existing = Global.findIActionDelegate1WithId(this.__onReceiveBinary, ((IActionDelegate1)value).getId());
                if (existing != null)
                {
                    value = existing;
                }
            }
            this.__onReceiveBinary.remove(value);
            if (this.__onReceiveBinary.size() == 0)
            {
                this._onReceiveBinary = null;
            }
        }

        /// <summary>
        /// Same pattern as addOnError, for text payloads delivered by receiveSctpMessage.
        /// </summary>
        public void addOnReceiveString(IAction1 value)
        {
            if (value != null)
            {
                if (this._onReceiveString == null)
                {
                    this._onReceiveString = new OnReceiveStringInvoker(this);
                }
                this.__onReceiveString.add(value);
            }
        }

        /// <summary>
        /// Same id matching and invoker reset as removeOnError.
        /// </summary>
        public void removeOnReceiveString(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 existing = Global.findIActionDelegate1WithId(this.__onReceiveString, ((IActionDelegate1)value).getId());
                if (existing != null)
                {
                    value = existing;
                }
            }
            this.__onReceiveString.remove(value);
            if (this.__onReceiveString.size() == 0)
            {
                this._onReceiveString = null;
            }
        }

        /// <summary>
        /// Same pattern as addOnError; the handlers receive the channel itself after each state
        /// change.
        /// </summary>
        public void addOnStateChange(IAction1 value)
        {
            if (value != null)
            {
                if (this._onStateChange == null)
                {
                    this._onStateChange = new OnStateChangeInvoker(this);
                }
                this.__onStateChange.add(value);
            }
        }

        /// <summary>
        /// Same id matching and invoker reset as removeOnError.
        /// </summary>
        public void removeOnStateChange(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 existing = Global.findIActionDelegate1WithId(this.__onStateChange, ((IActionDelegate1)value).getId());
                if (existing != null)
                {
                    value = existing;
                }
            }
            this.__onStateChange.remove(value);
            if (this.__onStateChange.size() == 0)
            {
                this._onStateChange = null;
            }
        }

        /// <summary>
        /// Changes only the state, from any state, passing through Closing to Closed; the transport
        /// and the queued messages are left alone. Calling it on a channel that is already Closed
        /// raises both events again, because Closing differs from Closed.
        /// </summary>
        public void close()
        {
            lock(this.__lock)
            {
                this.setState(ReliableChannelState.Closing);
                this.setState(ReliableChannelState.Closed);
            }
        }

        /// <summary>
        /// Starts the channel in New with the stream id set to _unset and empty handler lists,
        /// queue and counters; the lock object is stored last.
        /// </summary>
        public ReliableChannel(String label, Boolean ordered, String subprotocol, Object lockObj)
        {
            this.__onError = new java.util.ArrayList();
            this.__onReceiveBinary = new java.util.ArrayList();
            this.__onReceiveString = new java.util.ArrayList();
            this.__onStateChange = new java.util.ArrayList();
            this.__state = ReliableChannelState.New;
            this.__bytesSent = new AtomicLong();
            this.__messagesSent = new AtomicLong();
            this.__bytesReceived = new AtomicLong();
            this.__messagesReceived = new AtomicLong();
            this.__outgoingBuffer = new java.util.ArrayList();
            this.setLabel(label);
            this.setOrdered(ordered);
            this.setSubProtocol(subprotocol);
            this.setInnerTransportStreamId(_unset);
            __lock = lockObj;
        }

        /// Sends a binary message.
        /// buffer
        /// The buffer.
        public void sendBytes(DataBuffer buffer)
        {
            // Sends without any extra callbacks.
            this.sendBytes(buffer, null, null);
        }

        /// Sends a binary message.
        /// buffer
        /// The buffer.
        /// onSuccess
        /// An additional success callback.
        /// onFailure
        /// An additional failure callback.
        public void sendBytes(DataBuffer buffer, IAction0 onSuccess, IAction1 onFailure)
        {
            long ppi;
            // An empty or null buffer cannot be sent as zero bytes, so it becomes a one-byte
            // buffer tagged WebRtcEmptyBinary; sending a zero-length buffer therefore adds 1 to
            // bytesSent and 1 to messagesSent.
            if (buffer == null || buffer.getLength() == 0)
            {
                ppi = getLongFromSctpPPI(ReliableSctpPayloadProtocolIdentifier.WebRtcEmptyBinary);
                buffer = DataBuffer.wrap(new byte[1]);
            }
            else
            {
                ppi = getLongFromSctpPPI(ReliableSctpPayloadProtocolIdentifier.WebRtcBinary);
            }

            // dispatch also returns null when it only queued the message because the channel is
            // New, so queued messages are already counted as sent.
            Error sendError = this.dispatch(buffer, ppi, onSuccess, onFailure);

            if (sendError == null)
            {
                this.__bytesSent.add(buffer.getLength());
                this.__messagesSent.increment();
            }
            else
            {
                // On failure onFailure is called right away with the error's exception, then the
                // error is stored and the channel is set to Failed, even if it was Closed before.
                if (onFailure != null)
                {
                    onFailure.invoke(sendError.getException());
                }
                this.setError(sendError);
                this.setState(ReliableChannelState.Failed);
            }
        }

        /// Sends a text message.
        /// message
        /// The message.
        public void sendString(String message)
        {
            this.sendString(message, null, null);
        }

        /// Sends a text message.
        /// message
        /// The message.
        /// onSuccess
        /// An additional success callback.
        /// onFailure
        /// An additional failure callback.
        public void sendString(String message, IAction0 onSuccess, IAction1 onFailure)
        {
            DataBuffer buffer;
            long ppi;
            // A null or empty string becomes one placeholder byte tagged WebRtcEmptyString. Any
            // other string is sent as UTF-8, so bytesSent grows by the encoded length: "é" adds 2,
            // not 1.
            if (message == null || StringExtensions.getLength(message) == 0)
            {
                buffer = DataBuffer.wrap(new byte[1]);
                ppi = ReliableChannel.getLongFromSctpPPI(ReliableSctpPayloadProtocolIdentifier.WebRtcEmptyString);
            }
            else
            {
                buffer = DataBuffer.wrap(Utf8.encode(message));
                ppi = ReliableChannel.getLongFromSctpPPI(ReliableSctpPayloadProtocolIdentifier.WebRtcString);
            }

            Error sendError = this.dispatch(buffer, ppi, onSuccess, onFailure);

            if (sendError == null)
            {
                this.__bytesSent.add(buffer.getLength());
                this.__messagesSent.increment();
            }
            else
            {
                if (onFailure != null)
                {
                    onFailure.invoke(sendError.getException());
                }
                this.setError(sendError);
                this.setState(ReliableChannelState.Failed);
            }
        }

        /// <summary>
        /// Builds the SctpMessage with the current stream id, the callbacks, the payload type and
        /// unordered set to the opposite of ordered. It then decides under the lock whether to
        /// queue, send or reject. The actual transport send happens after the lock is released.
        /// </summary>
        private Error dispatch(DataBuffer buffer, long ppi, IAction0 onSuccess, IAction1 onFailure)
        {
            SctpMessage message = new SctpMessage(buffer, this.getInnerTransportStreamId());
            message.setUnordered(!this.getOrdered());
            message.setOnSuccess(onSuccess);
            message.setOnFailure(onFailure);
            message.setPayloadType(ppi);

            lock (this.__lock)
            {
                if(Global.equals(this.getState(), ReliableChannelState.New))
                {
                    // Queued messages are forced to be ordered, and null is returned as if the
                    // send had succeeded.
                    this.__outgoingBuffer.add(message);
                    message.setUnordered(false);
                    return null;
                }
                else if (Global.equals(this.getState(), ReliableChannelState.Opening))
                {
                    // During Opening, messages go straight to the transport but are forced to be
                    // ordered, like the queued ones.
                    message.setUnordered(false);
                }
                else if (Global.equals(this.getState(), ReliableChannelState.Open) == false)
                {
                    String errMsg = StringExtensions.format("Reliable Data: Attempting to send data on a channel in state {0}.", this.getState().toString());
                    Log.error(StringExtensions.format(errMsg));
                    // Closing, Closed and Failed channels reject sends with a ReliableDataChannelSendError and queue
                    // nothing.
                    return new Error(ErrorCode.ReliableDataChannelSendError, new java.lang.Exception(errMsg));
                }
            }

            try
            {
                SctpTransport transport = this.getInnerTransport();
                if (transport != null)
                {
                    Error error = transport.sendData(message);
                    if (error != null)
                    {
                        return error;
                    }
                }
            }
            catch (java.lang.Exception ex)
            {
                // The exception is turned into a ReliableDataChannelSendError and stored here;
                // sendBytes and sendString then store the same error again and fail the channel.
                String errMsg = StringExtensions.format("Reliable Data: could not send data: {0}", ex.getMessage());
                Log.error(StringExtensions.format(errMsg));
                this.setError(new Error(ErrorCode.ReliableDataChannelSendError, new java.lang.Exception(errMsg)));
                return this.getError();
            }

            return null;
        }

        /// <summary>
        /// Starts the handshake from New: the state becomes Opening before anything is sent, so an
        /// ack that arrives is accepted by processChannelOpenAck. On success the channel stays
        /// Opening until that ack comes. Calling it in any state other than New only logs an error.
        /// </summary>
        public void open()
        {
            Log.debug(StringExtensions.format("Reliable Data: requesting to open channel {0}.", IntegerExtensions.toString(java.lang.Integer.valueOf(this.getInnerTransportStreamId()))));

            lock(this.__lock)
            {
                if (Global.equals(this.getState(), ReliableChannelState.New) == false)
                {
                    var errorMsg = "Reliable Data: Attempting to open a channel that is not new.";
                    Log.error(errorMsg);
                    return;
                }

                this.setState(ReliableChannelState.Opening);

                SctpTransport innerTransport = this.getInnerTransport();

                // Only the two fully reliable types are ever requested here, based on the ordered
                // flag.
                ReliableChannelType channelType = this.getOrdered() ? ReliableChannelType.Reliable : ReliableChannelType.ReliableUnordered;
                ReliableRtcDcepDataChannelOpen open = new ReliableRtcDcepDataChannelOpen(channelType, this.getLabel(), this.getSubProtocol());

                if (innerTransport != null && innerTransport.getIsClosed() == false)
                {
                    SctpMessage msg = new SctpMessage(DataBuffer.wrap(open.getBytes()), this.getInnerTransportStreamId());
                    msg.setUnordered(false);
                    msg.setPayloadType(getLongFromSctpPPI(ReliableSctpPayloadProtocolIdentifier.WebRtcDcep));
                    try
                    {
                        Error err = innerTransport.sendData(msg);

                        // Each queued message is sent even after an earlier error; err keeps the
                        // first error, whether from the open request or from a queued message.
                        foreach (SctpMessage outgoingMsg in this.__outgoingBuffer)
                        {
                            outgoingMsg.setStreamId(this.getInnerTransportStreamId());
                            Error sendErr = innerTransport.sendData(outgoingMsg);
                            if (err == null)
                            {
                                err = sendErr;
                            }
                        }

                        // The buffer is cleared before the error check, so messages that failed to
                        // send are not retried.
                        this.__outgoingBuffer.clear();

                        if (err != null)
                        {
                            this.setError(err);
                            this.setState(ReliableChannelState.Failed);
                            return;
                        }
                    }
                    catch (java.lang.Exception ex)
                    {
                        this.setError(new Error(ErrorCode.ReliableDataChannelOpenError, ex));
                        this.setState(ReliableChannelState.Failed);
                        return;
                    }
                }
                else
                {
                    // A missing or closed transport fails the channel with a
                    // ReliableDataChannelOpenError, and the queued messages stay in the buffer.
                    var errMsg = "Reliable Data: Inner Sctp transport is either not initialized or is closed";
                    this.setError(new Error(ErrorCode.ReliableDataChannelOpenError, new java.lang.Exception(errMsg)));
                    this.setState(ReliableChannelState.Failed);
                    return;
                }
            }
        }

        private void raiseError(java.lang.Exception exception)
        {
            // The invoker is copied into a local first, so a remove that sets the field to null
            // between the check and the call cannot cause a null dereference.
            IAction1 handleOnError = this._onError;
            if (handleOnError != null)
            {
                handleOnError.invoke(exception);
            }
        }

        private void raiseReceiveBinary(DataBuffer buffer)
        {
            IAction1 handleOnReceiveBinary = this._onReceiveBinary;
            if (handleOnReceiveBinary != null)
            {
                handleOnReceiveBinary.invoke(buffer);
            }
        }

        private void raiseReceiveString(String value)
        {
            IAction1 handleOnReceiveString = this._onReceiveString;
            if (handleOnReceiveString != null)
            {
                handleOnReceiveString.invoke(value);
            }
        }

        private void raiseStateChange()
        {
            // The channel itself is passed as the argument, so every state handler receives this
            // channel.
            IAction1 handleOnStateChange = this._onStateChange;
            if (handleOnStateChange != null)
            {
                handleOnStateChange.invoke(this);
            }
        }

        /// <summary>
        /// Routes one incoming SCTP message by its payload type. Data is handled whenever the type
        /// is not DCEP, even while the channel is New or Opening; DCEP messages are parsed only
        /// when the channel is not Open. Any exception inside the try is logged, not thrown.
        /// </summary>
        public void receiveSctpMessage(SctpMessage msg)
        {
            ReliableSctpPayloadProtocolIdentifier ppi = ReliableChannel.getPpiFromLong(msg.getPayloadType());
            try
            {
                // A DCEP message on an Open channel also enters this branch and reaches the throw
                // for that case below, which the outer catch logs.
                if (Global.equals(this.getState(), ReliableChannelState.Open) ||
                    Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcDcep) == false)
                {
                    String stringMessage = null;
                    DataBuffer rawMessage = null;
                    if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcEmptyString))
                    {
                        // The placeholder byte of an empty message is counted as 1 received byte
                        // but is not passed to handlers; they get an empty string or a zero-length
                        // buffer.
                        stringMessage = StringExtensions.empty;
                        this.__bytesReceived.add(1);
                    }
                    else if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcString))
                    {
                        stringMessage = msg.getPayload().readUtf8String(0);
                        this.__bytesReceived.add(msg.getPayload().getLength());
                    }
                    else if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcEmptyBinary))
                    {
                        rawMessage = DataBuffer.wrap(new byte[0]);
                        this.__bytesReceived.add(1);
                    }
                    else if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcBinary))
                    {
                        rawMessage = msg.getPayload();
                        this.__bytesReceived.add(msg.getPayload().getLength());
                    }
                    else if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcDcep))
                    {
                        java.lang.Exception ex = new java.lang.Exception("Reliable Data: received a webrtc dcep message on an open channel. This scenario is not supported.");
                        throw new java.lang.RuntimeException((System.Exception)ex);
                    }
                    else
                    {
                        java.lang.Exception ex = new java.lang.Exception("Reliable Data: received a reliable data message of an unknown type.");
                        throw new java.lang.RuntimeException((System.Exception)ex);
                    }

                    // The message is counted before the handlers run, so a handler that throws
                    // still leaves it counted; the outer catch then logs that exception.
                    this.__messagesReceived.increment();

                    if (stringMessage != null)
                    {
                        this.raiseReceiveString(stringMessage);
                    }
                    else if (rawMessage != null)
                    {
                        this.raiseReceiveBinary(rawMessage);
                    }
                }
                else if (Global.equals(ppi, ReliableSctpPayloadProtocolIdentifier.WebRtcDcep))
                {
                    // A payload that cannot be parsed gives null, which is turned into an
                    // exception and logged by the outer catch.
                    ReliableRtcDcepMessage dcepMsg = ReliableRtcDcepMessage.parseBytes(msg.getPayload());
                    if (dcepMsg == null)
                    {
                        java.lang.Exception ex = new java.lang.Exception("Reliable Data: received an invalid webrtc message");
                        throw new java.lang.RuntimeException((System.Exception)ex);
                    };

                    if (dcepMsg.getMessageType() == ReliableRtcDcepMessage.MessageTypes.DataChannelOpen)
                    {
                        // A separate try here gives open-request failures their own log message;
                        // the boolean result of respondToOpenRequest is not used.
                        try
                        {
                            this.respondToOpenRequest((ReliableRtcDcepDataChannelOpen)dcepMsg);
                        }
                        catch (java.lang.Exception ex)
                        {
                            Log.error(StringExtensions.format("Reliable Data: could not process incoming channel open request: {0}", ex.getMessage()));
                        }
                    }
                    else if (dcepMsg.getMessageType() == ReliableRtcDcepMessage.MessageTypes.DataChannelAck)
                    {
                        try
                        {
                            this.processChannelOpenAck((ReliableRtcDcepDataChannelAck)dcepMsg);
                        }
                        catch (java.lang.Exception ex)
                        {
                            Log.error(StringExtensions.format("Reliable Data: could not process incoming channel open acknowledgement: {0}", ex.getMessage()));
                        }
                    }
                    else
                    {
                        // DCEP message types other than open and ack are rejected and logged.
                        java.lang.Exception ex = new java.lang.Exception("Reliable Data: received an invalid webrtc message.");
                        throw new java.lang.RuntimeException((System.Exception)ex);
                    }
                }
            }
            catch (java.lang.Exception ex)
            {
                Log.error("Reliable Data: Could not process new data.", ex);
            }
        }

        /// <summary>
        /// Fans one error out to every registered handler in order.
        /// </summary>
        internal class OnErrorInvoker : java.lang.Object, IAction1
        {
            internal ReliableChannel _channel;

            internal OnErrorInvoker(ReliableChannel channel)
            {
                this._channel = channel;
            }

            public void invoke(java.lang.Exception exception)
            {
                // It iterates over a copy of the list, so a handler that adds or removes handlers
                // during the call does not disturb the loop; a handler that throws stops the
                // handlers after it.
                java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection)this._channel.__onError).iterator();
                while (iterator.hasNext())
                {
                    IAction1 action = (IAction1)iterator.next();
                    action.invoke(exception);
                }
            }

            public void invoke(Object obj)
            {
                // The untyped entry point casts the argument to the exception type and then uses
                // the typed overload.
                this.invoke((java.lang.Exception)obj);
            }
        }

        /// <summary>
        /// Same fan-out over a copy, for received binary buffers; every handler gets the same
        /// buffer instance.
        /// </summary>
        internal class OnReceiveBinaryInvoker : java.lang.Object, IAction1
        {
            internal ReliableChannel _channel;

            internal OnReceiveBinaryInvoker(ReliableChannel channel)
            {
                this._channel = channel;
            }

            public void invoke(DataBuffer buffer)
            {
                java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection)this._channel.__onReceiveBinary).iterator();
                while (iterator.hasNext())
                {
                    IAction1 action = (IAction1)iterator.next();
                    action.invoke(buffer);
                }
            }

            public void invoke(Object obj)
            {
                this.invoke((DataBuffer)obj);
            }
        }

        /// <summary>
        /// Same fan-out over a copy, for received strings.
        /// </summary>
        internal class OnReceiveStringInvoker : java.lang.Object, IAction1
        {
            internal ReliableChannel _channel;

            internal OnReceiveStringInvoker(ReliableChannel channel)
            {
                this._channel = channel;
            }

            public void invoke(String value)
            {
                java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection)this._channel.__onReceiveString).iterator();
                while (iterator.hasNext())
                {
                    IAction1 action = (IAction1)iterator.next();
                    action.invoke(value);
                }
            }

            public void invoke(Object obj)
            {
                this.invoke((String)obj);
            }
        }

        /// <summary>
        /// Same fan-out over a copy, for state changes; handlers receive the channel that
        /// raiseStateChange passes in.
        /// </summary>
        internal class OnStateChangeInvoker : java.lang.Object, IAction1
        {
            internal ReliableChannel _channel;

            internal OnStateChangeInvoker(ReliableChannel channel)
            {
                this._channel = channel;
            }

            public void invoke(ReliableChannel channel)
            {
                java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection)this._channel.__onStateChange).iterator();
                while (iterator.hasNext())
                {
                    IAction1 action = (IAction1)iterator.next();
                    action.invoke(channel);
                }
            }

            public void invoke(Object obj)
            {
                this.invoke((ReliableChannel)obj);
            }
        }
    }
}
