/*
 * Runs one SCTP association over an inner transport. Outgoing messages are split into DATA chunks
 * on a send queue. A scheduled outgoing-queue run bundles control, SACK and DATA chunks into
 * packets of under 1050 bytes and hands them to the inner transport. Incoming packets are
 * checksum- and tag-checked, handled chunk by chunk, reassembled and delivered through the message
 * callback. start registers the receive path and sends INIT, and the INIT, INIT_ACK, COOKIE_ECHO
 * and COOKIE_ACK handlers move the TCB through CookieWait and CookieEchoed to Established; stop
 * and closeOnFailure tear it down. All shared state is guarded by the caller's lock object: the
 * TCB, the three queues and the scheduled items. Most work is started by triggering or
 * rescheduling the single outgoing-queue item.
 */
namespace valmebex.mitavik
{
    /// <summary>
    /// Two threads of control meet here: the scheduler, which runs the outgoing-queue item, resend
    /// timers and forward-TSN timers, and the inner transport's receive callback. Both take the
    /// shared state lock around TCB and queue access, and the lock is re-entrant, so helpers that
    /// lock again while already holding it are fine.
    /// </summary>
    internal class SctpTransport : java.lang.Object
    {
        /// <summary>
        /// Recomputed at the start of every outgoing run as "the TCB's earliest allowed
        /// retransmission time is set and already past". buildSctpPacket reads it to decide whether
        /// chunks that were transmitted but not acknowledged may go out again. Acknowledged chunks
        /// may also be skipped over while looking for the next one to send.
        /// </summary>
        private bool @__dataRetransmission;

        /// <summary>
        /// ERROR chunk reporting the INIT_ACK parameters the peer asked to have reported back.
        /// buildSctpPacket appends it behind the COOKIE_ECHO when both fit in 1050 bytes. If it is
        /// still pending when COOKIE_ACK arrives, it is queued on its own. Either way it is set
        /// back to null once used.
        /// </summary>
        private valmebex.mitavik.SctpErrorChunk @__errorToCombineWithCookieEcho;

        /// <summary>
        /// Resend timer for the INIT or COOKIE_ECHO currently awaiting an answer. It is replaced
        /// when a new one is built, and stopAllControlChunkTransmission removes it from the
        /// scheduler.
        /// </summary>
        private valmebex.mitavik.ScheduledItem @__initiationControlChunkScheduledItem;

        /// <summary>
        /// Lower transport that carries the encoded packet bytes. stop and closeOnFailure set it to
        /// null, after which dispatch sends nothing.
        /// </summary>
        private valmebex.mitavik.Transport @__innerTransport;

        private static valmebex.mitavik.ILog @__log;

        /// <summary>
        /// Cursor into the send data queue. Each outgoing run resets it to the first unacknowledged
        /// chunk, and buildSctpPacket advances it as chunks are bundled or skipped. Successive
        /// packets built in the same run therefore continue where the previous packet stopped
        /// instead of starting over.
        /// </summary>
        private valmebex.mitavik.SctpDataChunk @__nextDataChunkToBeExaminedForSending;

        /// <summary>
        /// Packet counter used to pace sends in processOutgoingQueueLoop.
        /// </summary>
        private int @__numberOfPacketsSentSinceLastProcessorYield;

        /// <summary>
        /// Every registered state-change handler, in registration order. OnStateChangeInvoker walks
        /// a copy of this list.
        /// </summary>
        private java.util.List @__onStateChange;

        /// <summary>
        /// The single scheduled item that runs processOutgoingQueueLoop. Callers trigger it when
        /// there is new work. The loop removes it on entry and re-adds it with a computed delay
        /// when a retransmission or delayed SACK is pending.
        /// </summary>
        private valmebex.mitavik.ScheduledItem @__outgoingQueueScheduledItem;

        /// <summary>
        /// Holds received DATA chunks by TSN until they are delivered and removed from the front;
        /// it also tracks the cumulative ACK and builds outgoing SACK chunks. It shares the state
        /// lock.
        /// </summary>
        private valmebex.mitavik.SctpReceiveDataQueue @__receiveDataQueue;

        private valmebex.mitavik.Scheduler @__scheduler;

        /// <summary>
        /// FIFO of control chunks; buildSctpPacket takes at most one of them per packet.
        /// </summary>
        private valmebex.mitavik.SctpSendControlChunkQueue @__sendControlChunkQueue;

        /// <summary>
        /// Outgoing DATA chunks by TSN until acknowledged. It tracks the congestion window value
        /// compared against the TCB cap, and it shares the state lock.
        /// </summary>
        private valmebex.mitavik.SctpSendDataQueue @__sendDataQueue;

        /// <summary>
        /// Lock object supplied by the caller and shared with both data queues. Every path that
        /// reads or changes the TCB or a queue is expected to hold it.
        /// </summary>
        private object @__stateLock;

        /// <summary>
        /// Transmission control block: association state, tags, TSN counters, stream collections,
        /// SACK pacing values and partial reliability settings.
        /// </summary>
        private valmebex.mitavik.SctpTransmissionControlBlock @__tcb;

        /// <summary>
        /// Last failure recorded by closeOnFailure; getError exposes it.
        /// </summary>
        private valmebex.mitavik.Error @_error;

        private string @_id;

        /// <summary>
        /// Callback that receives each reassembled inbound SctpMessage.
        /// </summary>
        private valmebex.mitavik.IAction1 @_onMessage;

        /// <summary>
        /// Non-null only while at least one state-change handler is registered. set_InnerState
        /// calls it, and it fans out to __onStateChange.
        /// </summary>
        private valmebex.mitavik.IAction1 @_onStateChange;

        /// <summary>
        /// Uses 5000 for both the source and the destination port.
        /// </summary>
        public SctpTransport(object lockObject, valmebex.mitavik.Scheduler scheduler, valmebex.mitavik.Transport innerTransport, int requestedOutboundStreams, int maxIncomingStreams, long advertisedReceiverWindow) : this(lockObject, scheduler, innerTransport, requestedOutboundStreams, maxIncomingStreams, advertisedReceiverWindow, 5000, 5000)
        {
        }

        /// <summary>
        /// Builds the queues and the outgoing-queue item and validates the stream counts. It then
        /// creates the TCB with a static congestion window cap of 500. Nothing is scheduled or sent
        /// until start is called.
        /// </summary>
        public SctpTransport(object lockObject, valmebex.mitavik.Scheduler scheduler, valmebex.mitavik.Transport innerTransport, int requestedOutboundStreams, int maxIncomingStreams, long advertisedReceiverWindow, int sourcePort, int destinationPort)
        {
            this.@__onStateChange = new java.util.ArrayList();
            this.@_onStateChange = null;
            this.@__outgoingQueueScheduledItem = null;
            this.@__sendControlChunkQueue = new valmebex.mitavik.SctpSendControlChunkQueue();
            this.@__initiationControlChunkScheduledItem = null;
            this.@__stateLock = lockObject;
            this.@__sendDataQueue = new valmebex.mitavik.SctpSendDataQueue(this.@__stateLock);
            this.@__receiveDataQueue = new valmebex.mitavik.SctpReceiveDataQueue(this.@__stateLock);
            this.@__scheduler = scheduler;
            // The id is a fresh GUID in text form with its hyphens removed, so the usual
            // 36-character form becomes 32 hex characters.
            string guid = valmebex.mitavik.Guid.newGuid().toString();
            this.setId(guid.Replace("-", ""));
            // A null inner transport is only logged; construction goes on, and dispatch later
            // skips sending while the field is null.
            if (innerTransport == null)
            {
                @__log.error("Null inner transport argument.");
            }
            // The outgoing-queue interval is the smaller of 500 and the T3 extension. With the T3
            // extension fixed at 1000, it stays 500.
            int interval = 500;
            int t3TimerExtension = this.getT3TimerExtension();
            if (interval > t3TimerExtension)
            {
                interval = t3TimerExtension;
            }
            // The item is created here but not added to the scheduler; start adds it, and sendData
            // and the receive path trigger it.
            this.@__outgoingQueueScheduledItem = new valmebex.mitavik.ScheduledItem(new OutgoingQueueHandler(this), 0, interval, valmebex.mitavik.ScheduledItem.getUnset(), valmebex.mitavik.ScheduledItem.getUnset());
            this.@__innerTransport = innerTransport;
            // Both stream counts must be at least 1, otherwise construction throws a
            // RuntimeException. The check runs after the queues and the item have already been
            // built.
            if (maxIncomingStreams < 1)
            {
                throw new java.lang.@RuntimeException(new java.lang.Exception("SCTP: Maximum supported number of inbound channels must be at least 1"));
            }
            if (requestedOutboundStreams < 1)
            {
                throw new java.lang.@RuntimeException(new java.lang.Exception("SCTP: Desirable number of outbound channels must be at least 1"));
            }
            valmebex.mitavik.SctpTransmissionControlBlock tcb = new valmebex.mitavik.SctpTransmissionControlBlock(requestedOutboundStreams, maxIncomingStreams, advertisedReceiverWindow);
            // getCwnd of the send queue is compared against this cap of 500 before new DATA is
            // sent. processOutgoingQueueLoop asks for immediate SACKs once the window reaches 90%
            // of it, that is 450.
            tcb.setMaximumStaticCongestionWindow(500L);
            this.@__tcb = tcb;
            this.@__tcb.setSourcePort(sourcePort);
            this.@__tcb.setDestinationPort(destinationPort);
            this.@__sendControlChunkQueue = new valmebex.mitavik.SctpSendControlChunkQueue();
            // Partial reliability starts as not supported by this endpoint. The INIT_ACK and
            // COOKIE_ECHO handlers read this flag when the peer offers the extension, so it has to
            // be changed before start to take effect.
            this.@__tcb.setPartialReliabilitySupport(new valmebex.mitavik.SctpPartialReliabilitySupportParameters(false));
        }

        static SctpTransport()
        {
            // One logger for all instances. Verbose-level checks throughout the class avoid
            // formatting timestamped messages when they would not be logged.
            @__log = valmebex.mitavik.Log.getLogger(ikvm.@internal.ClassLiteral<valmebex.mitavik.SctpTransport>.Value);
        }

        /// <summary>
        /// The 32-character id assigned in the constructor.
        /// </summary>
        public virtual string getId()
        {
            return this.@_id;
        }

        private void setId(string value)
        {
            this.@_id = value;
        }

        /// <summary>
        /// Null until closeOnFailure stores a SctpInternalError wrapping the failure cause.
        /// </summary>
        public virtual valmebex.mitavik.Error getError()
        {
            return this.@_error;
        }

        private void setError(valmebex.mitavik.Error value)
        {
            this.@_error = value;
        }

        public virtual valmebex.mitavik.IAction1 getOnMessage()
        {
            return this.@_onMessage;
        }

        /// <summary>
        /// raiseReceivedMessage reads the callback at delivery time. While it is null, reassembled
        /// messages are dropped, but their chunks are still marked raised and freed from the
        /// receive queue.
        /// </summary>
        public virtual void setOnMessage(valmebex.mitavik.IAction1 value)
        {
            this.@_onMessage = value;
        }

        /// <summary>
        /// When the value is an IActionDelegate1, the stored handler with the same getId is removed
        /// in its place. A freshly built adapter can therefore unregister one added earlier. When
        /// the list becomes empty, the invoker is cleared so state changes call nothing.
        /// </summary>
        public virtual void removeOnStateChange(valmebex.mitavik.IAction1 value)
        {
            if (value is valmebex.mitavik.IActionDelegate1)
            {
                valmebex.mitavik.IAction1 existing = valmebex.mitavik.Global.findIActionDelegate1WithId(this.@__onStateChange, ((valmebex.mitavik.IActionDelegate1)value).getId());
                if (existing != null)
                {
                    value = existing;
                }
            }
            this.@__onStateChange.remove((object)value);
            if (this.@__onStateChange.size() == 0)
            {
                this.@_onStateChange = null;
            }
        }

        /// <summary>
        /// Null is ignored. The invoker that fans out to the list is created on first use. Adding
        /// the same handler twice stores it twice, and it is then called twice per change.
        /// </summary>
        public virtual void addOnStateChange(valmebex.mitavik.IAction1 value)
        {
            if (value != null)
            {
                if (this.@_onStateChange == null)
                {
                    this.@_onStateChange = new OnStateChangeInvoker(this);
                }
                this.@__onStateChange.add((object)value);
            }
        }

        /// <summary>
        /// Does nothing while getState is Connecting, Connected or Closing. Otherwise it schedules
        /// the outgoing-queue item, re-registers the receive handler and calls initiate. initiate
        /// only acts from Closed, Failed or ClosedNeverOpened.
        /// </summary>
        public virtual void start()
        {
            lock (this.@__stateLock)
            {
                if (!this.get_Active())
                {
                    this.@__scheduler.add(this.@__outgoingQueueScheduledItem);
                    // The removed and the added handler both report the same getId. The removal
                    // therefore targets a registration with the same id as the one added next.
                    this.@__innerTransport.removeOnReceive(new StartRemoveReceiveHandler(this));
                    this.@__innerTransport.addOnReceive(new StartAddReceiveHandler(this));
                    this.initiate();
                }
            }
        }

        /// <summary>
        /// Does nothing when already Closed or Closing. No SHUTDOWN chunk is sent; the association
        /// is torn down locally.
        /// </summary>
        public virtual void stop()
        {
            lock (this.@__stateLock)
            {
                if (!valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Closed) && !valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Closing))
                {
                    @__log.debug("SCTP: Association shutdown");
                    // The receive handler is detached first, so no more incoming packets reach
                    // this instance once the teardown starts.
                    this.@__innerTransport.removeOnReceive(new StopRemoveReceiveHandler(this));
                    // The state passes through Closing before the queues are emptied. Handlers see
                    // both transitions, and each send message gets its failure callback while the
                    // state is Closing.
                    this.set_InnerState(valmebex.mitavik.SctpTcbState.@Closing);
                    this.stopAllDataChunkTransmission();
                    this.stopAllControlChunkTransmission();
                    this.set_InnerState(valmebex.mitavik.SctpTcbState.@Closed);
                    // With the inner transport cleared, any outgoing run still pending dispatches
                    // nothing.
                    this.@__innerTransport = null;
                }
            }
        }

        /// <summary>
        /// Maps TCB states onto the public states. ClosedNeverOpened or no TCB gives New,
        /// CookieWait and CookieEchoed both give Connecting, and Established gives Connected. Any
        /// other TCB state throws a RuntimeException.
        /// </summary>
        public virtual valmebex.mitavik.SctpTransportState getState()
        {
            lock (this.@__stateLock)
            {
                if (this.@__tcb == null)
                {
                    return valmebex.mitavik.SctpTransportState.@New;
                }
                if (valmebex.mitavik.Global.equals(this.@__tcb.getState(), valmebex.mitavik.SctpTcbState.@ClosedNeverOpened))
                {
                    return valmebex.mitavik.SctpTransportState.@New;
                }
                if (valmebex.mitavik.Global.equals(this.@__tcb.getState(), valmebex.mitavik.SctpTcbState.@Failed))
                {
                    return valmebex.mitavik.SctpTransportState.@Failed;
                }
                if (valmebex.mitavik.Global.equals(this.@__tcb.getState(), valmebex.mitavik.SctpTcbState.@Closed))
                {
                    return valmebex.mitavik.SctpTransportState.@Closed;
                }
                if (valmebex.mitavik.Global.equals(this.@__tcb.getState(), valmebex.mitavik.SctpTcbState.@Closing))
                {
                    return valmebex.mitavik.SctpTransportState.@Closing;
                }
                if (valmebex.mitavik.Global.equals(this.@__tcb.getState(), valmebex.mitavik.SctpTcbState.@Failing))
                {
                    return valmebex.mitavik.SctpTransportState.@Failing;
                }
                if (valmebex.mitavik.Global.equals(this.@__tcb.getState(), valmebex.mitavik.SctpTcbState.@CookieEchoed))
                {
                    return valmebex.mitavik.SctpTransportState.@Connecting;
                }
                if (valmebex.mitavik.Global.equals(this.@__tcb.getState(), valmebex.mitavik.SctpTcbState.@CookieWait))
                {
                    return valmebex.mitavik.SctpTransportState.@Connecting;
                }
                if (!valmebex.mitavik.Global.equals(this.@__tcb.getState(), valmebex.mitavik.SctpTcbState.@Established))
                {
                    java.lang.Exception exception = new java.lang.Exception(valmebex.StringExtensions.format("SCTP: unknown TCB state {0}.", this.@__tcb.getState().toString()));
                    throw new java.lang.@RuntimeException(exception);
                }
                return valmebex.mitavik.SctpTransportState.@Connected;
            }
        }

        public virtual int getLocalPort()
        {
            // Returns -1 (getUnset) when there is no TCB.
            return this.@__tcb != null ? this.@__tcb.getSourcePort() : SctpTransport.getUnset();
        }

        /// <summary>
        /// Also counts New as closed. A transport that was created but never started reports true,
        /// as does one in Closing or Failed.
        /// </summary>
        public virtual bool getIsClosed()
        {
            return valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Closed) || valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Closing) || valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Failed) || valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@New);
        }

        /// <summary>
        /// Returns an Error instead of throwing for empty payloads, out-of-range streams and states
        /// other than Established. A null result only means the chunks were queued. Delivery is
        /// reported later through message.raiseSuccess when a SACK covers the chunks, or through
        /// raiseFailure if the association shuts down first.
        /// </summary>
        public virtual valmebex.mitavik.Error sendData(valmebex.mitavik.SctpMessage message)
        {
            if (message == null || message.getPayload() == null || message.getPayload().getLength() == 0)
            {
                return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.SctpNoPayloadData, new java.lang.Exception("SCTP payload cannot be null or empty."));
            }
            byte[] payload = message.getPayload().toArray();
            bool unordered = message.getUnordered();
            int streamId = message.getStreamId();
            long payloadType = message.getPayloadType();
            lock (this.@__stateLock)
            {
                // Valid stream ids run from 0 to the outbound stream count minus 1. With 2
                // outbound streams, id 2 is rejected. Negative ids are not caught by this
                // comparison.
                if (streamId > this.@__tcb.getOutboundStreams().getCount() - 1)
                {
                    return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.SctpUnsupportedStream, new java.lang.Exception(valmebex.StringExtensions.format("SCTP: Communication on an unsupported SCTP stream {0}.", valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(streamId)))));
                }
                // Only Established accepts new data, even though get_CanSendDataChunksInState also
                // lets queued chunks go out in Closing and CookieEchoed.
                if (!valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Established))
                {
                    return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.SctpInvalidState, new java.lang.Exception(valmebex.StringExtensions.format("SCTP: Communication is only allowed in the Established state. Sctp transport is in {0} state.", this.getState().toString())));
                }
                valmebex.mitavik.ByteCollection bytes = new valmebex.mitavik.ByteCollection(payload);
                bool beginning = true;
                bool ending = false;
                int offset = 0;
                // Fragments are at most 950 bytes. A 2000-byte payload becomes chunks of 950, 950
                // and 100 bytes with consecutive TSNs; only the first has the beginning flag and
                // only the last has the ending flag. A 950-byte payload is a single chunk with
                // both flags set.
                int length = valmebex.mitavik.MathAssistant.min(bytes.getCount(), 950);
                while (!ending)
                {
                    // The last fragment is the one whose length equals the bytes still left. After
                    // the first 950 of 1900 bytes, 950 remain and 950 equals 950, so that chunk
                    // ends the message.
                    if (length == bytes.getCount() - offset)
                    {
                        ending = true;
                    }
                    if (@__log.getIsVerboseEnabled())
                    {
                        @__log.debug(valmebex.StringExtensions.format("Adding a new DATA chunk with TSN {0} to the outgoing queue at {1}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.@__tcb.getNextTsnToSend())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                    }
                    valmebex.mitavik.SctpStream stream = this.@__tcb.getOutboundStreams().getStream(streamId);
                    // Every fragment of one message carries the same stream sequence number. The
                    // ending flag is also passed as the final argument, and each chunk keeps a
                    // reference to the message so SACK handling and shutdown can report back to
                    // it.
                    valmebex.mitavik.SctpDataChunk chunk = new valmebex.mitavik.SctpDataChunk(unordered, beginning, ending, this.@__tcb.getNextTsnToSend(), streamId, stream.getNextSsn(), payloadType, bytes.getRange(offset, length), ending);
                    chunk.setMessage(message);
                    chunk.setAcked(false);
                    beginning = false;
                    this.@__sendDataQueue.add(chunk);
                    offset += length;
                    length = valmebex.mitavik.MathAssistant.min(bytes.getCount() - offset, 950);
                    // The TSN advances once per fragment; incrementTSN handles wrapping of the
                    // 32-bit sequence space.
                    this.@__tcb.setNextTsnToSend(valmebex.mitavik.SctpDataChunk.incrementTSN(this.@__tcb.getNextTsnToSend()));
                }
                // Ordered messages consume one SSN per message on their stream; unordered messages
                // do not advance it.
                if (!unordered)
                {
                    valmebex.mitavik.SctpStream stream = this.@__tcb.getOutboundStreams().getStream(streamId);
                    stream.setNextSsn(valmebex.mitavik.SctpDataChunk.incrementSSN(stream.getNextSsn()));
                }
                // The triggered run sends the new chunks right away, subject to the congestion
                // cap.
                this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
            }
            return null;
        }

        /// <summary>
        /// One run of the sender, called by the scheduler. Under the lock it applies the latest
        /// SACK, decides whether data, retransmissions, forward TSN or a delayed SACK are due, and
        /// builds every packet that is ready. It then sends them without holding the lock and
        /// reports acknowledged messages. Finally it reschedules itself for the nearest
        /// retransmission or SACK deadline.
        /// </summary>
        private void processOutgoingQueueLoop(valmebex.mitavik.ScheduledItem item)
        {
            // Removing the item first means it stays off the scheduler unless the last block below
            // adds it again with a delay, or another path triggers it.
            this.@__scheduler.remove(item);
            java.util.ArrayList packets = new java.util.ArrayList();
            valmebex.mitavik.SctpDataChunk[] ackedChunks = null;
            try
            {
                lock (this.@__stateLock)
                {
                    long now = valmebex.mitavik.Scheduler.getCurrentTime();
                    if (this.@__tcb.getFreshestReceivedSack() != null)
                    {
                        // The freshest received SACK is applied on every run. The chunks it newly
                        // acknowledges are kept so their messages can be told of success after the
                        // packets are sent.
                        ackedChunks = this.@__sendDataQueue.processSackChunk(this.@__tcb.getFreshestReceivedSack());
                    }
                    // A value of -1 means no retransmission deadline is set, so retransmission is
                    // allowed only when a real deadline lies in the past.
                    this.@__dataRetransmission = this.@__tcb.getEarliestAllowedRetransmissionTime() != -1L && this.@__tcb.getEarliestAllowedRetransmissionTime() < now;
                    // Data is due when there are never-sent chunks and the window is within the
                    // cap of 500. It is also due when retransmission is allowed and some sent
                    // chunk is still unacknowledged.
                    bool dataToSend = (this.@__sendDataQueue.getNonsentDataAvailable() && this.@__sendDataQueue.getCwnd() <= this.@__tcb.getMaximumStaticCongestionWindow()) || (!this.@__sendDataQueue.getAllSentAcked() && this.@__dataRetransmission && this.@__sendDataQueue.getCount() > 0);
                    if (dataToSend)
                    {
                        // A pending forward TSN is queued right away the first time. If duplicate
                        // requests have been counted, it goes through the 500-based forward TSN
                        // timer instead, whose handler queues it and resets the count.
                        if (this.@__tcb.getMostRecentOutgoingForwardTsnChunk() != null)
                        {
                            if (this.@__tcb.getNumberOfDuplicateForwardTsnRequests() == 0)
                            {
                                this.@__sendControlChunkQueue.enqueue(this.@__tcb.getMostRecentOutgoingForwardTsnChunk());
                            }
                            else
                            {
                                valmebex.mitavik.ScheduledItem forwardTsnItem = new valmebex.mitavik.ScheduledItem(new ForwardTsnHandler(this), 500, valmebex.mitavik.ScheduledItem.getUnset(), valmebex.mitavik.ScheduledItem.getUnset(), valmebex.mitavik.ScheduledItem.getUnset());
                                this.@__tcb.setSendForwardTsnScheduledItem(forwardTsnItem);
                                this.@__scheduler.add(forwardTsnItem);
                            }
                        }
                    }
                    else
                    {
                        // With no data due, a pending forward TSN is still sent, but only through
                        // the 500-based timer. This keeps it moving on an idle association.
                        if (this.@__tcb.getMostRecentOutgoingForwardTsnChunk() != null)
                        {
                            valmebex.mitavik.ScheduledItem forwardTsnItem = new valmebex.mitavik.ScheduledItem(new IdleForwardTsnHandler(this), 500, valmebex.mitavik.ScheduledItem.getUnset(), valmebex.mitavik.ScheduledItem.getUnset(), valmebex.mitavik.ScheduledItem.getUnset());
                            this.@__tcb.setSendForwardTsnScheduledItem(forwardTsnItem);
                            this.@__scheduler.add(forwardTsnItem);
                        }
                    }
                    // With the cap of 500, chunks are sent with SACK-immediately once the window
                    // reaches 450.
                    bool requestSackImmediately = this.@__sendDataQueue.getCwnd() >= this.@__tcb.getMaximumStaticCongestionWindow() * 0.9f;
                    // A packet is built when a control chunk is queued, when data is due, or when
                    // a delayed SACK's due time has passed and at least one data packet is waiting
                    // to be acknowledged.
                    bool buildPacket = this.@__sendControlChunkQueue.getCount() > 0 || dataToSend || (this.@__tcb.getEarliestAllowedSackSendTime() != valmebex.mitavik.ScheduledItem.getUnset() && this.@__tcb.getEarliestAllowedSackSendTime() < now && this.@__tcb.getSackCounter() > 0);
                    // Each data send pushes the retransmission deadline to now plus the T3
                    // extension of 1000. With now = 10000, it becomes 11000. An unset deadline of
                    // -1 also counts as past here, so the first send always sets it.
                    if (dataToSend && this.@__tcb.getEarliestAllowedRetransmissionTime() < now)
                    {
                        this.@__tcb.setEarliestAllowedRetransmissionTime(now + this.getT3TimerExtension());
                    }
                    // buildSctpPacket starts its scan of the data queue from the oldest
                    // unacknowledged chunk.
                    if (this.@__sendDataQueue.getCount() > 0)
                    {
                        this.@__nextDataChunkToBeExaminedForSending = this.@__sendDataQueue.getFirstUnAcked();
                    }
                    valmebex.mitavik.SctpPacket packet = null;
                    // buildSctpPacket returns whether more is pending, so this loop keeps building
                    // packets until everything that fits the current rules has been bundled. A
                    // build that yields nothing adds no packet.
                    while (buildPacket)
                    {
                        valmebex.mitavik.Holder holder = new valmebex.mitavik.Holder(packet);
                        buildPacket = this.buildSctpPacket(holder, requestSackImmediately);
                        packet = (valmebex.mitavik.SctpPacket)holder.getValue();
                        if (packet != null)
                        {
                            packets.add((object)packet);
                        }
                    }
                }

                // Packets are sent after the lock is released, so a slow inner transport does not
                // block the receive path.
                java.util.Iterator iterator = packets.iterator();
                while (iterator.hasNext())
                {
                    valmebex.mitavik.SctpPacket outgoingPacket = (valmebex.mitavik.SctpPacket)iterator.next();
                    // The counter starts at zero and is set back to zero here, so this branch runs
                    // for every packet. The thread sleeps about 1 ms before each send, which
                    // spaces out the packets of one run.
                    if (this.@__numberOfPacketsSentSinceLastProcessorYield >= 0)
                    {
                        valmebex.mitavik.ManagedThread.sleep(1);
                        this.@__numberOfPacketsSentSinceLastProcessorYield = 0;
                    }
                    else
                    {
                        this.@__numberOfPacketsSentSinceLastProcessorYield++;
                    }
                    this.dispatch(valmebex.mitavik.DataBuffer.wrap(outgoingPacket.getBytes()));
                }
                // Success is raised for each newly acknowledged chunk whose message is set. A
                // message split into several chunks can therefore be reported more than once.
                if (ackedChunks != null)
                {
                    foreach (valmebex.mitavik.SctpDataChunk ackedChunk in ackedChunks)
                    {
                        valmebex.mitavik.SctpMessage message = ackedChunk.getMessage();
                        if (message != null)
                        {
                            message.raiseSuccess();
                        }
                    }
                }
                packets.clear();

                // Rescheduling is worked out again under the lock because the receive path may
                // have changed the queues while packets were being sent.
                lock (this.@__stateLock)
                {
                    long now = valmebex.mitavik.Scheduler.getCurrentTime();
                    int delay = valmebex.mitavik.ScheduledItem.getUnset();
                    if (this.@__sendDataQueue.getCount() > 0)
                    {
                        // When chunks are still queued, the next run is due at the retransmission
                        // deadline; a deadline already in the past gives 0.
                        delay = (int)valmebex.mitavik.MathAssistant.max(this.@__tcb.getEarliestAllowedRetransmissionTime() - now, 0L);
                    }
                    // A pending delayed SACK pulls the run earlier. If the retransmission is due
                    // in 300 ms and the SACK in 100 ms, the delay is 100. If only the SACK is
                    // pending, its delay is used alone.
                    if (this.@__tcb.getSackCounter() > 0 && this.@__tcb.getEarliestAllowedSackSendTime() != valmebex.mitavik.ScheduledItem.getUnset())
                    {
                        int sackDelay = (int)valmebex.mitavik.MathAssistant.max(this.@__tcb.getEarliestAllowedSackSendTime() - now, 0L);
                        if (delay > valmebex.mitavik.ScheduledItem.getUnset())
                        {
                            delay = valmebex.mitavik.MathAssistant.min(delay, sackDelay);
                        }
                        else
                        {
                            delay = sackDelay;
                        }
                    }
                    // A delay of -1 means nothing is waiting, so the item stays off the scheduler
                    // until something triggers it.
                    if (delay > valmebex.mitavik.ScheduledItem.getUnset())
                    {
                        this.@__outgoingQueueScheduledItem.setDelay(delay);
                        this.@__scheduler.add(this.@__outgoingQueueScheduledItem);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only exceptions that map to java.lang.Exception are handled; anything else is
                // rethrown. Handled failures are logged only while the association is active or
                // never opened, so runs that overlap a shutdown fail quietly.
                java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (exception == null) throw;
                if (this.get_Active() || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@ClosedNeverOpened))
                {
                    @__log.error("SCTP Transport: Could not process outgoing queue.", exception);
                }
            }
        }

        /// <summary>
        /// Handler for both forward TSN timers. It clears the TCB's timer and duplicate-request
        /// count. If a forward TSN chunk is still pending, it queues it and triggers an outgoing
        /// run.
        /// </summary>
        private void putForwardTsnOntoControlChunkQueue(valmebex.mitavik.ScheduledItem item)
        {
            lock (this.@__stateLock)
            {
                this.@__tcb.setSendForwardTsnScheduledItem(null);
                this.@__tcb.setNumberOfDuplicateForwardTsnRequests(0);
                valmebex.mitavik.SctpForwardTsnChunk forwardTsnChunk = this.@__tcb.getMostRecentOutgoingForwardTsnChunk();
                if (forwardTsnChunk != null)
                {
                    this.@__sendControlChunkQueue.enqueue(forwardTsnChunk);
                    this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
                }
            }
        }

        /// <summary>
        /// Timeout handler for the INIT and COOKIE_ECHO resend timers. The state carried in the
        /// item's SctpResendArgs must still equal the current TCB state; the association then fails
        /// through closeOnFailure. If the handshake has moved on, the timeout does nothing.
        /// </summary>
        private void initializationFailure(valmebex.mitavik.ScheduledItem item)
        {
            valmebex.mitavik.SctpResendArgs args = (valmebex.mitavik.SctpResendArgs)item.getState();
            valmebex.mitavik.SctpTcbState state = args.getState();
            lock (this.@__stateLock)
            {
                if (valmebex.mitavik.Global.equals(state, this.get_InnerState()))
                {
                    // The message includes the chunk type and, at verbose level, the current time.
                    // The same text becomes the failure cause stored by closeOnFailure.
                    string message = "";
                    if (@__log.getIsVerboseEnabled())
                    {
                        message = valmebex.StringExtensions.format("SCTP has not received valid response to a control chunk of type {0} within expected time period at {1}.", valmebex.mitavik.ByteExtensions.toString(java.lang.Byte.valueOf((byte)args.getType())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime())));
                    }
                    else
                    {
                        message = valmebex.StringExtensions.format("SCTP has not received valid response to a control chunk of type {0} within expected time period.", valmebex.mitavik.ByteExtensions.toString(java.lang.Byte.valueOf((byte)args.getType())));
                    }
                    @__log.verbose(message);
                    this.closeOnFailure(new java.lang.Exception(message));
                }
            }
        }

        /// <summary>
        /// Resend handler for INIT and COOKIE_ECHO. While the TCB is still in the state recorded
        /// for the chunk, it sends again the packet bytes that buildSctpPacket stored in the args.
        /// Once the state has changed, it removes its own item so the resends stop.
        /// </summary>
        private void resendPacket(valmebex.mitavik.ScheduledItem item)
        {
            valmebex.mitavik.SctpResendArgs args = (valmebex.mitavik.SctpResendArgs)item.getState();
            valmebex.mitavik.SctpTcbState state = args.getState();
            valmebex.mitavik.DataBuffer packetBytes = args.getPacketBytes();
            lock (this.@__stateLock)
            {
                if (valmebex.mitavik.Global.equals(state, this.get_InnerState()))
                {
                    if (@__log.getIsVerboseEnabled())
                    {
                        @__log.verbose(valmebex.StringExtensions.format("SCTP is retransmitting a control chunk {0} at {1}.", valmebex.mitavik.ByteExtensions.toString(java.lang.Byte.valueOf((byte)args.getType())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                    }
                    this.dispatch(packetBytes);
                }
                else
                {
                    this.@__scheduler.remove(item);
                }
            }
        }

        /// <summary>
        /// Queued DATA may be bundled in Established, Closing and CookieEchoed. The last lets data
        /// go out with or after the COOKIE_ECHO.
        /// </summary>
        private bool get_CanSendDataChunksInState()
        {
            return valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Established) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Closing) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed);
        }

        /// <summary>
        /// Active means getState is Closing, Connected or Connecting. start uses it to refuse a
        /// second start, and the outgoing loop uses it to decide whether to log errors.
        /// </summary>
        private bool get_Active()
        {
            return valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Closing) || valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Connected) || valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Connecting);
        }

        /// <summary>
        /// ClosedNeverOpened stands in when there is no TCB.
        /// </summary>
        private valmebex.mitavik.SctpTcbState get_InnerState()
        {
            lock (this.@__stateLock)
            {
                if (this.@__tcb != null)
                {
                    return this.@__tcb.getState();
                }
                return valmebex.mitavik.SctpTcbState.@ClosedNeverOpened;
            }
        }

        /// <summary>
        /// Setting the current state again is a no-op. A real change is logged and calls the
        /// state-change invoker while the state lock is held, so handlers run under the lock.
        /// </summary>
        private void set_InnerState(valmebex.mitavik.SctpTcbState value)
        {
            lock (this.@__stateLock)
            {
                if (this.@__tcb != null && !valmebex.mitavik.Global.equals(value, this.@__tcb.getState()))
                {
                    this.@__tcb.setState(value);
                    if (@__log.getIsVerboseEnabled())
                    {
                        @__log.verbose(valmebex.StringExtensions.format("SCTP: Moving into the {0} state at {1}.", value.toString(), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                    }
                    else
                    {
                        @__log.debug(valmebex.StringExtensions.format("SCTP: Moving into the {0} state.", value.toString()));
                    }
                    valmebex.mitavik.IAction1 onStateChange = this.@_onStateChange;
                    if (onStateChange != null)
                    {
                        onStateChange.invoke(this);
                    }
                }
            }
        }

        /// <summary>
        /// Fails every queued message, empties the send queue and unschedules the outgoing-queue
        /// item, then resets the TCB's association state.
        /// </summary>
        private void stopAllDataChunkTransmission()
        {
            lock (this.@__stateLock)
            {
                long[] tsns = this.@__sendDataQueue.getTsns();
                foreach (long tsn in tsns)
                {
                    valmebex.mitavik.SctpDataChunk chunk = this.@__sendDataQueue.getChunk(tsn);
                    // Every fragment references its message, so only the ending fragment raises
                    // the failure. Each message is then reported once rather than once per chunk.
                    if (chunk.getEnding())
                    {
                        valmebex.mitavik.SctpMessage message = chunk.getMessage();
                        if (message != null)
                        {
                            message.raiseFailure(new java.lang.Exception("SCTP: message delivery not acknowledged before shutdown."));
                        }
                    }
                }
                // The queue is emptied only after the failures are raised, because getChunk must
                // still find each TSN during the loop.
                this.@__sendDataQueue.removeAll();
                if (this.@__scheduler != null)
                {
                    this.@__scheduler.remove(this.@__outgoingQueueScheduledItem);
                }
            }
            // The reset runs after the lock is released; it is still within the lock when called
            // from stop or closeOnFailure, which hold it themselves.
            this.@__tcb.resetAssociationState();
        }

        /// <summary>
        /// Drops every queued control chunk and unschedules the INIT or COOKIE_ECHO resend timer,
        /// so neither is sent again.
        /// </summary>
        private void stopAllControlChunkTransmission()
        {
            this.@__sendControlChunkQueue.removeAll();
            if (this.@__scheduler != null)
            {
                this.@__scheduler.remove(this.@__initiationControlChunkScheduledItem);
            }
        }

        /// <summary>
        /// Decides from the first chunk which verification tag a packet must carry. INIT must carry
        /// 0. ABORT and SHUTDOWN COMPLETE with the reflected flag must carry the peer's tag, and
        /// otherwise this side's tag. COOKIE_ECHO passes here and is checked against its cookie in
        /// respondWithCOOKIE_ACK. SHUTDOWN ACK is refused during the cookie states. Every other
        /// packet, including one with no chunks, must carry this side's tag.
        /// </summary>
        private bool checkVerificationTag(valmebex.mitavik.SctpPacket packet)
        {
            if (valmebex.mitavik.ArrayExtensions.getLength((object[])packet.getChunks()) > 0)
            {
                valmebex.mitavik.SctpChunk firstChunk = packet.getChunks()[0];
                if (firstChunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getInitiation())
                {
                    // An INIT is sent before any tag is known, so the header tag must be zero.
                    return packet.getHeader().getVerificationTag() == 0L;
                }
                if (firstChunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getAbort())
                {
                    valmebex.mitavik.SctpAbortChunk abortChunk = (valmebex.mitavik.SctpAbortChunk)firstChunk;
                    if (abortChunk.getVerificationTagReflected())
                    {
                        return this.@__tcb.getPeerVerificationTag() == packet.getHeader().getVerificationTag();
                    }
                    return this.@__tcb.getMyVerificationTag() == packet.getHeader().getVerificationTag();
                }
                if (firstChunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getShutdownComplete())
                {
                    valmebex.mitavik.SctpShutdownCompleteChunk shutdownCompleteChunk = (valmebex.mitavik.SctpShutdownCompleteChunk)firstChunk;
                    if (shutdownCompleteChunk.getVerificationTagReflected())
                    {
                        return this.@__tcb.getPeerVerificationTag() == packet.getHeader().getVerificationTag();
                    }
                    return this.@__tcb.getMyVerificationTag() == packet.getHeader().getVerificationTag();
                }
                // The expected tag for a COOKIE_ECHO comes from inside the cookie, and
                // respondWithCOOKIE_ACK compares the header tag with it.
                if (firstChunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getCookieEcho())
                {
                    return true;
                }
                // A SHUTDOWN ACK during CookieWait or CookieEchoed is dropped. In any other state
                // it falls through to the usual comparison with this side's tag.
                if (firstChunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getShutdownAck())
                {
                    if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieWait))
                    {
                        return false;
                    }
                }
            }
            return this.@__tcb.getMyVerificationTag() == packet.getHeader().getVerificationTag();
        }

        /// <summary>
        /// Answers an INIT with an INIT_ACK but does not change this association's TCB. The
        /// negotiated values — tags, peer window, the peer's initial TSN minus one and the outbound
        /// stream count — go into a separate TCB. That TCB is sealed into a state cookie with the
        /// secret key, and the association only adopts it when the cookie returns in a COOKIE_ECHO.
        /// </summary>
        private void respondWithINIT_ACK(valmebex.mitavik.SctpInitChunk incomingINITChunk)
        {
            // A fresh tag is chosen only when the association was never opened. During CookieWait
            // or CookieEchoed, the existing tag is reused so both sides of a simultaneous open
            // agree on it.
            long localTag = 0L;
            if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@ClosedNeverOpened))
            {
                // A random double scaled by 4294967295 gives a tag in the unsigned 32-bit range,
                // and max with 1 keeps it from being 0, the value reserved for INIT packets.
                localTag = valmebex.mitavik.MathAssistant.max(1L, (long)(4.294967295E9 * valmebex.mitavik.LockedRandomizer.nextDouble()));
            }
            else
            {
                localTag = this.@__tcb.getMyVerificationTag();
            }
            long remoteTag = incomingINITChunk.getInitiateTag();
            if (@__log.getIsVerboseEnabled())
            {
                @__log.verbose(valmebex.StringExtensions.format("Local inititate/verification tag is set to {0}; remote initiate/verification tag is set to {1}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(localTag)), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(remoteTag))));
            }
            long receiverWindowCredit = incomingINITChunk.getAdvertisedReceiverWindowCredit();
            int remoteInboundStreams = incomingINITChunk.getNumberOfInboundStreams();
            // Outbound streams are limited to what the peer accepts inbound. With 10 local
            // outbound and 4 remote inbound, 4 are used.
            int outboundStreams = this.@__tcb.getOutboundStreams().getCount();
            if (remoteInboundStreams < outboundStreams)
            {
                outboundStreams = remoteInboundStreams;
            }
            // Zero usable streams fails the whole association instead of answering.
            if (outboundStreams == 0)
            {
                string error = "SCTP: The number of outbound channels must be a positive value.";
                @__log.error(error);
                this.closeOnFailure(new java.lang.Exception("SCTP: The number of outbound channels must be a positive value."));
                return;
            }
            long initialTsn = incomingINITChunk.getInitialTsn();
            bool partialReliabilityNegotiated = false;
            // Authenticated chunks and dynamic address reconfiguration are only logged; neither is
            // enabled.
            if (incomingINITChunk.getAuthenticatedChunksParameters() != null && incomingINITChunk.getAuthenticatedChunksParameters().getAuthenticatedChunksSupportedByThisEndpoint())
            {
                @__log.debug("Remote party supports optional SCTP authenticated chunks feature, which is not yet supported by this party. Authenticated chunks feature will be disabled in this association");
            }
            // Partial reliability counts as negotiated only when the peer offers it and this
            // endpoint's supported flag is set.
            if (incomingINITChunk.getPartialReliabilityParameters() != null && incomingINITChunk.getPartialReliabilityParameters().getPartialReliabilitySupportedByThisEndpoint())
            {
                if (this.getLocalSupportsPartialReliabilityExtension())
                {
                    @__log.debug("SCTP partial reliability has been negotiated for data stream.");
                    partialReliabilityNegotiated = true;
                }
                else
                {
                    @__log.debug("Remote party supports optional SCTP partial reliability feature, support for which is currently disabled for the local party. Partial reliability extension support is currently in beta and maybe enabled via DataStream.SupportsSctpPartialReliabilityExtension. Partial reliability feature will be disabled in this association");
                }
            }
            if (incomingINITChunk.getDynamicAddressReconfigurationParameters() != null && incomingINITChunk.getDynamicAddressReconfigurationParameters().getDynamicAddressReconfigurationSupportedByThisEndpoint())
            {
                @__log.debug("Remote party supports optional SCTP address reconfiguration feature, which is not yet supported by this party. Address reconfiguration feature will be disabled in this association");
            }
            // Parameters the peer marked for reporting are echoed back inside the INIT_ACK.
            valmebex.mitavik.SctpUnrecognizedParameterChunkParameter unrecognizedParameter = null;
            if (incomingINITChunk.getUnrecognizedParametersThatNeedToBeReportedBackToSender() != null && valmebex.mitavik.ArrayExtensions.getLength((object[])incomingINITChunk.getUnrecognizedParametersThatNeedToBeReportedBackToSender()) > 0)
            {
                unrecognizedParameter = new valmebex.mitavik.SctpUnrecognizedParameterChunkParameter(incomingINITChunk.getUnrecognizedParametersThatNeedToBeReportedBackToSender());
            }
            // The peer's initial TSN minus one is stored as the last TSN already received, so the
            // peer's first DATA chunk is the next expected one.
            valmebex.mitavik.SctpTransmissionControlBlock cookieTcb = new valmebex.mitavik.SctpTransmissionControlBlock(localTag, remoteTag, receiverWindowCredit, valmebex.mitavik.SctpDataChunk.decrementTSN(initialTsn), outboundStreams, this.@__tcb.getSecretKeyForCookie());
            cookieTcb.setDestinationPort(this.@__tcb.getDestinationPort());
            cookieTcb.setSourcePort(this.@__tcb.getSourcePort());
            if (partialReliabilityNegotiated)
            {
                valmebex.mitavik.SctpPartialReliabilitySupportParameters partialReliability = new valmebex.mitavik.SctpPartialReliabilitySupportParameters(true);
                partialReliability.setPartialReliabilityUsedInThisAssociation(true);
                cookieTcb.setPartialReliabilitySupport(partialReliability);
            }
            // A null cookie fails the association, since without it the peer cannot complete the
            // handshake.
            valmebex.mitavik.SctpStateCookie cookie = cookieTcb.getNewCookie();
            if (cookie == null)
            {
                string error = "SCTP: could not prepare cookie. Shutting down.";
                @__log.error(error);
                this.closeOnFailure(new java.lang.Exception(error));
                return;
            }
            valmebex.mitavik.SctpStateCookieChunkParameter cookieParameter = new valmebex.mitavik.SctpStateCookieChunkParameter(cookie);
            // The local tag is passed as both the initiate tag and the initial TSN, the same
            // pairing initiate uses for INIT. The INIT_ACK advertises the peer's own window credit
            // back.
            valmebex.mitavik.SctpInitAckChunk initAckChunk = new valmebex.mitavik.SctpInitAckChunk(localTag, receiverWindowCredit, outboundStreams, this.@__tcb.getInboundStreams().getCount(), localTag, cookieParameter, null, unrecognizedParameter);
            initAckChunk.setPartialReliabilityParameters(this.@__tcb.getPartialReliabilitySupport());
            this.@__sendControlChunkQueue.enqueue(initAckChunk);
            // Only used for logging; the state is not changed here.
            string stateName = "CLOSED";
            if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieWait))
            {
                stateName = "COOKIE_WAIT";
            }
            else if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed))
            {
                stateName = "COOKIE_ECHOED";
            }
            if (@__log.getIsVerboseEnabled())
            {
                @__log.verbose(valmebex.StringExtensions.format("SCTP: Responding with INIT_ACK at {0}. Remaining in {1} state.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime())), stateName));
            }
            else
            {
                @__log.debug(valmebex.StringExtensions.format("SCTP: Responding with INIT_ACK. Remaining in {0} state.", stateName));
            }
            this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
        }

        /// <summary>
        /// Handles an INIT_ACK in CookieWait. It takes the peer's tag, window and initial TSN,
        /// limits the outbound streams and settles partial reliability. It then queues a
        /// COOKIE_ECHO with a resend timer and moves to CookieEchoed. Failures on a missing cookie,
        /// a zero tag or zero streams go through closeOnFailure.
        /// </summary>
        private void respondWithCOOKIE_ECHO(valmebex.mitavik.SctpInitAckChunk incomingINITACKChunk)
        {
            byte[] cookieBytes = incomingINITACKChunk.getStateCookieChunk().getStateCookieBytes();
            if (cookieBytes == null)
            {
                string error = "SCTP: init ack does not contain properly reflected cookie.";
                @__log.error(error);
                this.closeOnFailure(new java.lang.Exception(error));
                return;
            }
            valmebex.mitavik.SctpCookieEchoChunk cookieEchoChunk = new valmebex.mitavik.SctpCookieEchoChunk(cookieBytes);
            // The resend args record CookieEchoed, so resendPacket and initializationFailure only
            // act while the TCB is still in that state. The COOKIE_ACK handler leaves it, which
            // stops both.
            valmebex.mitavik.SctpResendArgs resendArgs = new valmebex.mitavik.SctpResendArgs(valmebex.mitavik.SctpTcbState.@CookieEchoed);
            resendArgs.setType((byte)valmebex.mitavik.SctpChunkType.getCookieEcho());
            valmebex.mitavik.ScheduledItem resendItem = new valmebex.mitavik.ScheduledItem(new CookieEchoResendHandler(this), 200, 200, 10000, valmebex.mitavik.ScheduledItem.getUnset());
            resendItem.setState(resendArgs);
            resendItem.setTimeoutCallback(new CookieEchoTimeoutHandler(this));
            // Replacing the field drops the INIT resend timer from the field; that timer stops
            // through its own state check once CookieEchoed is set.
            this.@__initiationControlChunkScheduledItem = resendItem;
            cookieEchoChunk.setResendScheduledItem(resendItem);
            // Tag zero is not a valid peer tag.
            if (incomingINITACKChunk.getInitiateTag() == 0L)
            {
                string error = "SCTP: initiate tag is 0. Aborting association establishment.";
                @__log.error(error);
                this.closeOnFailure(new java.lang.Exception(error));
                return;
            }
            this.@__tcb.setPeerVerificationTag(incomingINITACKChunk.getInitiateTag());
            this.@__tcb.setPeerReceiverWindowCredit(incomingINITACKChunk.getAdvertisedReceiverWindowCredit());
            int remoteInboundStreams = incomingINITACKChunk.getNumberOfInboundStreams();
            // When the peer accepts fewer inbound streams than were requested, the outbound
            // collection is rebuilt with the peer's count.
            if (remoteInboundStreams < this.@__tcb.getOutboundStreams().getCount())
            {
                this.@__tcb.setOutboundStreams(new valmebex.mitavik.SctpStreamCollection(remoteInboundStreams));
            }
            if (this.@__tcb.getOutboundStreams().getCount() == 0)
            {
                string error = "SCTP: The number of outbound streams must be a positive value.";
                @__log.error(error);
                this.closeOnFailure(new java.lang.Exception(error));
                return;
            }
            bool partialReliabilityNegotiated = false;
            if (incomingINITACKChunk.getAuthenticatedChunksParameters() != null && incomingINITACKChunk.getAuthenticatedChunksParameters().getAuthenticatedChunksSupportedByThisEndpoint())
            {
                @__log.debug("Remote party supports optional SCTP authenticated chunks feature, which is not yet supported by this party. Authenticated chunks feature will be disabled in this association");
            }
            if (incomingINITACKChunk.getPartialReliabilityParameters() != null && incomingINITACKChunk.getPartialReliabilityParameters().getPartialReliabilitySupportedByThisEndpoint())
            {
                if (this.getLocalSupportsPartialReliabilityExtension())
                {
                    @__log.debug("SCTP partial reliability has been negotiated for data stream.");
                    partialReliabilityNegotiated = true;
                }
                else
                {
                    @__log.debug("Remote party supports optional SCTP partial reliability feature, support for which is currently disabled for the local party. Partial reliability extension support is currently in beta and maybe enabled via DataStream.SupportsSctpPartialReliabilityExtension. Partial reliability feature will be disabled in this association");
                }
            }
            if (incomingINITACKChunk.getDynamicAddressReconfigurationParameters() != null && incomingINITACKChunk.getDynamicAddressReconfigurationParameters().getDynamicAddressReconfigurationSupportedByThisEndpoint())
            {
                @__log.debug("Remote party supports optional SCTP address reconfiguration feature, which is not yet supported by this party. Address reconfiguration feature will be disabled in this association");
            }
            // If the peer reports the Forward-TSN-Supported parameter as unrecognized, partial
            // reliability is switched off for this association even if it was negotiated just
            // above.
            if (incomingINITACKChunk.getUnrecognizedParameter() != null)
            {
                valmebex.mitavik.SctpTlvParameter[] unrecognizedParameters = incomingINITACKChunk.getUnrecognizedParameter().getUnrecognizedParameters();
                foreach (valmebex.mitavik.SctpTlvParameter parameter in unrecognizedParameters)
                {
                    if (parameter.getType() == valmebex.mitavik.SctpParameterType._forwardTsnSupportedParameter)
                    {
                        valmebex.mitavik.SctpPartialReliabilitySupportParameters partialReliability = this.@__tcb.getPartialReliabilitySupport();
                        if (partialReliability == null)
                        {
                            partialReliability = new valmebex.mitavik.SctpPartialReliabilitySupportParameters(true);
                        }
                        partialReliability.setRemoteIndicatedLackOfPRSupport(true);
                        @__log.debug("SCTP: Remote party indicates that it does not recognise SCTP Forward-TSN-Supported-Parameter. Partial Reliability extension will be disabled for data stream.");
                        partialReliabilityNegotiated = false;
                    }
                }
            }
            // The peer's initial TSN minus one counts as already received, so the cumulative TSN
            // and the receive queue both start one below the peer's first DATA chunk.
            this.@__tcb.setGreatestReceivedTsn(valmebex.mitavik.SctpDataChunk.decrementTSN(incomingINITACKChunk.getInitialTsn()));
            this.@__tcb.setGreatestCumulativeTsnReceived(this.@__tcb.getGreatestReceivedTsn());
            this.@__receiveDataQueue.setInitialTSN(incomingINITACKChunk.getInitialTsn());
            // The TCB state is set directly here, not through set_InnerState. This transition to
            // CookieEchoed is not logged by set_InnerState and does not call the state-change
            // handlers.
            this.@__tcb.setState(valmebex.mitavik.SctpTcbState.@CookieEchoed);
            if (partialReliabilityNegotiated)
            {
                this.@__tcb.getPartialReliabilitySupport().setPartialReliabilityUsedInThisAssociation(true);
            }
            else
            {
                this.@__tcb.getPartialReliabilitySupport().setPartialReliabilityUsedInThisAssociation(false);
            }
            if (@__log.getIsVerboseEnabled())
            {
                @__log.verbose(valmebex.StringExtensions.format("SCTP: sending COOKIE_ECHO at {0} and moving into the COOKIE_ECHOED state.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
            }
            else
            {
                @__log.debug("SCTP: sending COOKIE_ECHO and moving into the COOKIE_ECHOED state.");
            }
            this.@__sendControlChunkQueue.enqueue(cookieEchoChunk);
            // Parameters the peer wants reported are kept for buildSctpPacket, which bundles them
            // with the COOKIE_ECHO when there is room.
            valmebex.mitavik.SctpGenericChunkParameter[] parametersToReport = incomingINITACKChunk.getUnrecognizedParametersThatNeedToBeReportedBackToSender();
            if (parametersToReport != null && valmebex.mitavik.ArrayExtensions.getLength((object[])parametersToReport) > 0)
            {
                valmebex.mitavik.SctpUnrecognizedParameters unrecognized = new valmebex.mitavik.SctpUnrecognizedParameters(parametersToReport);
                valmebex.mitavik.SctpErrorChunk errorChunk = new valmebex.mitavik.SctpErrorChunk(new valmebex.mitavik.SctpErrorCause[] { unrecognized });
                this.@__errorToCombineWithCookieEcho = errorChunk;
            }
            this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
        }

        /// <summary>
        /// Checks a COOKIE_ECHO against the secret key, the 12000 ms cookie lifetime and the
        /// verification tags, then queues a COOKIE_ACK. Returns true when the cookie was accepted,
        /// which lets doProcessIncomingSctpPacket go on with the chunks bundled after it. On a
        /// never-opened association, a valid cookie creates the association, and a stale one gets a
        /// Stale Cookie error.
        /// </summary>
        private bool respondWithCOOKIE_ACK(valmebex.mitavik.SctpCookieEchoChunk incomingCOOKIEECHOChunk, valmebex.mitavik.SctpCommonHeader header)
        {
            if (this.@__tcb.getSecretKeyForCookie() == null)
            {
                @__log.error("SCTP: missing secret key to extract cookie.");
                return false;
            }
            valmebex.mitavik.IntegerHolder offset = new valmebex.mitavik.IntegerHolder(0);
            // Parsing uses the same secret key that sealed the cookie in respondWithINIT_ACK. A
            // null result covers cookies that do not parse with that key.
            valmebex.mitavik.SctpStateCookie cookie = valmebex.mitavik.SctpStateCookie.parseBytes(incomingCOOKIEECHOChunk.getCookieBytes(), offset, this.@__tcb.getSecretKeyForCookie());
            if (cookie == null)
            {
                @__log.error("SCTP: Could not extract cookie.");
                return false;
            }
            valmebex.mitavik.SctpTransmissionControlBlock cookieTcb = new valmebex.mitavik.SctpTransmissionControlBlock(cookie);
            if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@ClosedNeverOpened))
            {
                // The header tag must be the local tag stored in the cookie; otherwise the chunk
                // is ignored and false is returned.
                if (header.getVerificationTag() == cookieTcb.getMyVerificationTag())
                {
                    // A cookie is fresh for 12000 ms after its timestamp. With timestamp 1000, it
                    // is accepted while the current time is at most 13000.
                    if (cookie.getTimestamp() + 12000L >= valmebex.mitavik.Scheduler.getCurrentTime())
                    {
                        if (@__log.getIsVerboseEnabled())
                        {
                            @__log.verbose(valmebex.StringExtensions.format("SCTP: Received a valid COOKIE_ECHO at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                        }
                        else
                        {
                            @__log.debug("SCTP: Received a valid COOKIE_ECHO.");
                        }
                        // The TCB takes over the parameters sealed in the cookie before the state
                        // moves to Established, so handlers called by the transition see the
                        // negotiated values.
                        this.@__tcb.importTcbParameters(cookieTcb);
                        this.set_InnerState(valmebex.mitavik.SctpTcbState.@Established);
                        if (@__log.getIsVerboseEnabled())
                        {
                            @__log.verbose(valmebex.StringExtensions.format("SCTP: Sending COOKIE_ACK at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                        }
                        else
                        {
                            @__log.debug("SCTP: Sending COOKIE_ACK.");
                        }
                        valmebex.mitavik.SctpCookieAckChunk cookieAckChunk = new valmebex.mitavik.SctpCookieAckChunk();
                        this.@__sendControlChunkQueue.enqueue(cookieAckChunk);
                        this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
                        return true;
                    }
                    // The error carries the cookie's timestamp plus 12000 minus the current time.
                    valmebex.mitavik.SctpStaleCookieError staleCookieError = new valmebex.mitavik.SctpStaleCookieError(new valmebex.mitavik.NullableLong(cookie.getTimestamp() + 12000L - valmebex.mitavik.Scheduler.getCurrentTime()));
                    valmebex.mitavik.SctpErrorChunk errorChunk = new valmebex.mitavik.SctpErrorChunk(new valmebex.mitavik.SctpErrorCause[] { staleCookieError });
                    this.@__sendControlChunkQueue.enqueue(errorChunk);
                    @__log.debug("SCTP: Stale cookie at initiation stage.");
                    this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
                }
                return false;
            }
            // Outside the never-opened case, only CookieEchoed and Established accept a
            // COOKIE_ECHO, and only with a fresh cookie whose local tag matches this association's
            // tag.
            if (!valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed) && !valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Established))
            {
                return false;
            }
            if (cookie.getTimestamp() + 12000L < valmebex.mitavik.Scheduler.getCurrentTime())
            {
                return false;
            }
            if (this.@__tcb.getMyVerificationTag() != cookieTcb.getMyVerificationTag())
            {
                return false;
            }
            // In CookieEchoed, both sides opened at once: the cookie's parameters are adopted and
            // the association is established without waiting for a COOKIE_ACK.
            if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed))
            {
                if (@__log.getIsVerboseEnabled())
                {
                    @__log.verbose(valmebex.StringExtensions.format("SCTP: Received a valid COOKIE_ECHO in Cookie Echoed state at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                }
                else
                {
                    @__log.debug("SCTP: Received a valid COOKIE_ECHO in Cookie Echoed state.");
                }
                this.@__tcb.importTcbParameters(cookieTcb);
                this.set_InnerState(valmebex.mitavik.SctpTcbState.@Established);
            }
            else
            {
                // In Established, the cookie is a duplicate. Only the peer tag is refreshed, and
                // the COOKIE_ACK is sent again below.
                if (this.@__tcb.getPeerVerificationTag() != cookieTcb.getPeerVerificationTag())
                {
                    this.@__tcb.setPeerVerificationTag(cookieTcb.getPeerVerificationTag());
                    @__log.debug("SCTP: Updating peer verification tag from incoming Cookie.");
                }
                if (@__log.getIsVerboseEnabled())
                {
                    @__log.verbose(valmebex.StringExtensions.format("SCTP: Received a valid duplicate COOKIE_ECHO. Re-sending COOKIE_ACK at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                }
                else
                {
                    @__log.debug("SCTP: Received a valid duplicate COOKIE_ECHO. Re-sending COOKIE_ACK.");
                }
            }
            if (@__log.getIsVerboseEnabled())
            {
                @__log.verbose(valmebex.StringExtensions.format("SCTP: sending COOKIE_ACK at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
            }
            else
            {
                @__log.debug("SCTP: sending COOKIE_ACK.");
            }
            valmebex.mitavik.SctpCookieAckChunk ackChunk = new valmebex.mitavik.SctpCookieAckChunk();
            this.@__sendControlChunkQueue.enqueue(ackChunk);
            this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
            return true;
        }

        /// <summary>
        /// Only reacts to causes about partial reliability. An unrecognized-chunk cause (code 6)
        /// naming a Forward Cumulative TSN chunk, or an unrecognized-parameters cause (code 8)
        /// containing the Forward-TSN-Supported parameter, marks the peer as lacking support. All
        /// other causes are ignored.
        /// </summary>
        private void processError(valmebex.mitavik.SctpErrorChunk chunk)
        {
            valmebex.mitavik.SctpErrorCause[] causes = chunk.getErrorCauses();
            foreach (valmebex.mitavik.SctpErrorCause cause in causes)
            {
                int causeCode = cause.getCauseCode();
                if (causeCode == 6)
                {
                    valmebex.mitavik.SctpUnrecognizedChunkType unrecognizedChunkType = (valmebex.mitavik.SctpUnrecognizedChunkType)cause;
                    if (unrecognizedChunkType.getUnrecognizedChunk().getType() == (sbyte)valmebex.mitavik.SctpChunkType.getForwardCumulativeTSN())
                    {
                        valmebex.mitavik.SctpPartialReliabilitySupportParameters partialReliability = this.@__tcb.getPartialReliabilitySupport();
                        if (partialReliability == null)
                        {
                            partialReliability = new valmebex.mitavik.SctpPartialReliabilitySupportParameters(true);
                        }
                        partialReliability.setRemoteIndicatedLackOfPRSupport(true);
                        @__log.debug("SCTP: Remote party indicates that it does not recognise SCTP Forward Cumulative TSN Chunk. Partial Reliability extension will be disabled for data stream.");
                    }
                }
                else if (causeCode == 8)
                {
                    valmebex.mitavik.SctpUnrecognizedParameters unrecognizedParameters = (valmebex.mitavik.SctpUnrecognizedParameters)cause;
                    valmebex.mitavik.SctpTlvParameter[] parameters = unrecognizedParameters.getParameters();
                    foreach (valmebex.mitavik.SctpTlvParameter parameter in parameters)
                    {
                        if (parameter.getType() == valmebex.mitavik.SctpParameterType._forwardTsnSupportedParameter)
                        {
                            valmebex.mitavik.SctpPartialReliabilitySupportParameters partialReliability = this.@__tcb.getPartialReliabilitySupport();
                            if (partialReliability == null)
                            {
                                partialReliability = new valmebex.mitavik.SctpPartialReliabilitySupportParameters(true);
                            }
                            partialReliability.setRemoteIndicatedLackOfPRSupport(true);
                            @__log.debug("SCTP: Remote party indicates that it does not recognise SCTP Forward-TSN-Supported-Parameter. Partial Reliability extension will be disabled for data stream.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delivers the message that ends at the given TSN. It collects the fragments back to the
        /// beginning and builds an SctpMessage from the ending chunk's stream id, payload type and
        /// unordered flag. It then marks every fragment raised so the receive path can remove them.
        /// The marking happens whether or not a message callback is set.
        /// </summary>
        private void raiseReceivedMessage(long tsn)
        {
            long[] tsns = new long[0];
            byte[] data = new byte[0];
            valmebex.mitavik.Holder dataHolder = new valmebex.mitavik.Holder(data);
            valmebex.mitavik.Holder tsnHolder = new valmebex.mitavik.Holder(tsns);
            this.assembleMessage(dataHolder, tsnHolder, tsn);
            data = (byte[])dataHolder.getValue();
            tsns = (long[])tsnHolder.getValue();
            valmebex.mitavik.IAction1 onMessage = this.getOnMessage();
            if (onMessage != null)
            {
                // The stream id, payload type and unordered flag come from the ending chunk.
                valmebex.mitavik.SctpMessage message = new valmebex.mitavik.SctpMessage(valmebex.mitavik.DataBuffer.wrap(data), this.@__receiveDataQueue.getChunk(tsn).getStreamIdentifier());
                message.setPayloadType(this.@__receiveDataQueue.getChunk(tsn).getPayloadProtocolIdentifier());
                message.setUnordered(this.@__receiveDataQueue.getChunk(tsn).getUnordered());
                onMessage.invoke(message);
            }
            for (int index = 0; index < valmebex.mitavik.ArrayExtensions.getLength(tsns); index++)
            {
                this.@__receiveDataQueue.getChunk(tsns[index]).setRaised(true);
            }
        }

        /// <summary>
        /// Number of received data packets after which a SACK is sent without waiting for the 500
        /// ms delay.
        /// </summary>
        private int getNewDataPacketCountTrigger()
        {
            return 4;
        }

        /// <summary>
        /// Milliseconds added to the current time for the retransmission deadline. It also caps the
        /// outgoing-queue interval in the constructor.
        /// </summary>
        private int getT3TimerExtension()
        {
            return 1000;
        }

        /// <summary>
        /// Sentinel -1, used for unset ports; the scheduler's own unset value is compared in the
        /// same places.
        /// </summary>
        public static int getUnset()
        {
            return -1;
        }

        /// <summary>
        /// Records the cause as a SctpInternalError, moves through Failing, drops all queued data
        /// and control chunks, then settles in Failed and detaches the inner transport. Each queued
        /// message receives a failure. No ABORT is sent to the peer.
        /// </summary>
        private void closeOnFailure(java.lang.Exception ex)
        {
            lock (this.@__stateLock)
            {
                @__log.debug("SCTP: Failure occurred. Proceeding to Close the SCTP Association.");
                this.setError(new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.SctpInternalError, ex));
                this.set_InnerState(valmebex.mitavik.SctpTcbState.@Failing);
                this.stopAllDataChunkTransmission();
                this.stopAllControlChunkTransmission();
                this.set_InnerState(valmebex.mitavik.SctpTcbState.@Failed);
                @__log.debug("SCTP: Association shut down.");
                this.@__innerTransport = null;
            }
        }

        /// <summary>
        /// Handles one received packet. It checks the CRC32c, parses the packet and checks the
        /// verification tag, then handles each chunk in order. After the chunks it reports
        /// unrecognized ones and delivers completed messages. Finally it works out when the SACK is
        /// due. It returns false only when the packet is dropped before chunk handling.
        /// </summary>
        private bool doProcessIncomingSctpPacket(valmebex.mitavik.DataBuffer buffer)
        {
            byte[] bytes = buffer.toArray();
            int length = buffer.getLength();
            if (@__log.getIsVerboseEnabled())
            {
                @__log.verbose(valmebex.StringExtensions.format("SCTP Manager received an SCTP packet at {0}", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
            }
            // Corrupted packets are dropped silently, before any parsing.
            if (!valmebex.mitavik.SctpPacket.verifyCRC32cChecksum(bytes, 0, length))
            {
                if (@__log.getIsVerboseEnabled())
                {
                    @__log.verbose(valmebex.StringExtensions.format("Incoming packet dropped due to invalid CRC32c checksum at {0}", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                }
                return false;
            }
            valmebex.mitavik.SctpPacket packet;
            try
            {
                // Parse failures that map to java exceptions are logged and the packet is dropped;
                // others are rethrown.
                packet = valmebex.mitavik.SctpPacket.parseBytes(bytes, 0, length);
            }
            catch (System.Exception ex)
            {
                if (IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null) throw;
                @__log.error("Failed to parse SCTP packets.");
                return false;
            }
            if (packet == null)
            {
                @__log.warn("Could not parse SCTP packets.");
                return false;
            }
            // A packet with the wrong tag is dropped whole, so none of its chunks reach the
            // handlers.
            if (!this.checkVerificationTag(packet))
            {
                if (@__log.getIsVerboseEnabled())
                {
                    @__log.verbose(valmebex.StringExtensions.format("SCTP packet contains invalid verification tag. Dropping packet at {0}", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                }
                return false;
            }
            bool continueProcessing = true;
            if (packet.getChunks() == null)
            {
                continueProcessing = false;
            }
            int index = 0;
            int dataChunkCount = 0;
            int newDataChunkCount = 0;
            bool sackReceived = false;
            // Snapshot of the cumulative TSN before this packet; delivery starts from the next
            // TSN. An accepted COOKIE_ECHO refreshes it, because adopting the cookie changes the
            // value.
            long cumulativeTsn = this.@__tcb.getGreatestCumulativeTsnReceived();
            bool sackImmediately = false;
            java.util.ArrayList unrecognizedChunks = new java.util.ArrayList();
            // The loop stops early when a handler clears continueProcessing. INIT and INIT_ACK
            // always end it, and a rejected COOKIE_ECHO ends it too.
            while (index < valmebex.mitavik.ArrayExtensions.getLength((object[])packet.getChunks()) && continueProcessing)
            {
                valmebex.mitavik.SctpChunk chunk = packet.getChunks()[index];
                if (@__log.getIsVerboseEnabled())
                {
                    if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getData())
                    {
                        valmebex.mitavik.SctpDataChunk loggedDataChunk = (valmebex.mitavik.SctpDataChunk)chunk;
                        @__log.verbose(valmebex.StringExtensions.format("SCTP packet received by manager contains chunk of type {1} with TSN {2}, SSN {3} on the Sctp Stream {4} at {0}.", new object[] { valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime())), valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(loggedDataChunk.getType())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(loggedDataChunk.getTsn())), valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(loggedDataChunk.getStreamSequenceNumber())), valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(loggedDataChunk.getStreamIdentifier())) }));
                    }
                    else
                    {
                        @__log.verbose(valmebex.StringExtensions.format("SCTP packet received by manager contains chunk of type {1}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime())), valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(chunk.getType()))));
                    }
                }
                // An INIT is answered only as the first chunk and only before the association is
                // established; duplicate INITs in the cookie states get an INIT_ACK with the same
                // tag.
                if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getInitiation())
                {
                    lock (this.@__stateLock)
                    {
                        if ((valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@ClosedNeverOpened) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieWait) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed)) && index == 0)
                        {
                            this.respondWithINIT_ACK((valmebex.mitavik.SctpInitChunk)packet.getChunks()[0]);
                        }
                        else
                        {
                            @__log.debug("SCTP: Association not in CLOSED, COOKIE WAIT or COOKIE ECHOED state when INIT received or control chunk not the first in sequence. Stale packet?");
                        }
                    }
                    continueProcessing = false;
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getInitiationAck())
                {
                    // An INIT_ACK is only acted on in CookieWait and as the first chunk; late or
                    // repeated INIT_ACKs are ignored.
                    lock (this.@__stateLock)
                    {
                        if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieWait) && index == 0)
                        {
                            this.respondWithCOOKIE_ECHO((valmebex.mitavik.SctpInitAckChunk)packet.getChunks()[0]);
                        }
                        else
                        {
                            @__log.debug("SCTP: Association not in COOKIE_WAIT state when INIT_ACK received or control chunk not the first in sequence. Stale packet?");
                        }
                    }
                    continueProcessing = false;
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getCookieEcho())
                {
                    lock (this.@__stateLock)
                    {
                        // Connecting covers both CookieWait and CookieEchoed, so a COOKIE_ECHO is
                        // considered in those states, in Established and before opening, but only
                        // as the first chunk.
                        if ((valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Connecting) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Established) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@ClosedNeverOpened)) && index == 0)
                        {
                            bool accepted = this.respondWithCOOKIE_ACK((valmebex.mitavik.SctpCookieEchoChunk)packet.getChunks()[0], packet.getHeader());
                            cumulativeTsn = this.@__tcb.getGreatestCumulativeTsnReceived();
                            if (!accepted)
                            {
                                continueProcessing = false;
                            }
                        }
                        else
                        {
                            continueProcessing = false;
                            @__log.debug("SCTP: Cookie received in state other than CLOSED or control chunk not the first in sequence. Stale packet?");
                        }
                    }
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getCookieAck())
                {
                    lock (this.@__stateLock)
                    {
                        // A COOKIE_ACK in CookieEchoed completes the handshake. Any ERROR held
                        // back from the COOKIE_ECHO is queued now, and in every other case the
                        // rest of the packet is still examined.
                        if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed) && index == 0)
                        {
                            this.set_InnerState(valmebex.mitavik.SctpTcbState.@Established);
                            if (this.@__errorToCombineWithCookieEcho != null)
                            {
                                this.@__sendControlChunkQueue.enqueue(this.@__errorToCombineWithCookieEcho);
                                this.@__errorToCombineWithCookieEcho = null;
                                this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
                            }
                        }
                        else if (!valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed))
                        {
                            continueProcessing = true;
                            @__log.debug("SCTP: Cookie_ACK received in state other than SCTPStates.COOKIE_ECHOED. Ignoring the Cookie_ACK chunk. If there are other chunks in the packet, they will be examined.");
                        }
                        else
                        {
                            continueProcessing = true;
                            @__log.debug("SCTP: Cookie_ACK control chunk not the first in packet sequence. Droping packet.");
                        }
                    }
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getForwardCumulativeTSN())
                {
                    // Forward TSN chunks are ignored outside Established, Closing and
                    // CookieEchoed. When partial reliability is not in use for this association,
                    // they are collected for an unrecognized-chunk report.
                    if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Established) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Closing) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed))
                    {
                        valmebex.mitavik.SctpPartialReliabilitySupportParameters partialReliability = this.@__tcb.getPartialReliabilitySupport();
                        if (partialReliability != null && partialReliability.getPartialReliabilityUsedInThisAssociation())
                        {
                            this.@__tcb.setRemoteLikelyInConnectedState(true);
                            valmebex.mitavik.SctpForwardTsnChunk forwardTsnChunk = (valmebex.mitavik.SctpForwardTsnChunk)chunk;
                            if (@__log.getIsVerboseEnabled())
                            {
                                @__log.verbose(valmebex.StringExtensions.format("SCTP: Received Forward TSN chunk with the New Cumulative Tsn Ack {0} at {1}", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(forwardTsnChunk.getNewCumulativeTsnAck())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                            }
                            lock (this.@__stateLock)
                            {
                                // A forward TSN that the receive queue does not accept forces an
                                // immediate SACK.
                                sackImmediately |= !this.@__receiveDataQueue.processForwardTsnChunk(forwardTsnChunk);
                            }
                        }
                        else
                        {
                            @__log.debug("SCTP: remote sent Forward Cumulative TSN chunk, but this party has not enabled support for partial reliability OR PR was not negotiated. Ignoring this chunk and reporting it as unrecognied to the other party.");
                            unrecognizedChunks.add((object)chunk);
                        }
                    }
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getData())
                {
                    if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Established) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Closing) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed))
                    {
                        valmebex.mitavik.SctpDataChunk dataChunk = (valmebex.mitavik.SctpDataChunk)chunk;
                        int streamIdentifier = dataChunk.getStreamIdentifier();
                        // DATA on a stream outside the inbound range is skipped without counting
                        // it, so it neither affects SACK pacing nor reaches the receive queue.
                        if (streamIdentifier < 0 || streamIdentifier > this.@__tcb.getInboundStreams().getCount() - 1)
                        {
                            @__log.debug(valmebex.StringExtensions.format("SCTP: Received DATA chunk on an unsupported SCTP stream {0}. Discarding the chunk.", valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(streamIdentifier))));
                            index++;
                            continue;
                        }
                        dataChunkCount++;
                        // Any DATA chunk with the SACK-immediately bit makes the whole packet's
                        // SACK immediate.
                        sackImmediately |= dataChunk.getSackImmediately();
                        lock (this.@__stateLock)
                        {
                            this.@__tcb.setRemoteLikelyInConnectedState(true);
                            // The greatest received TSN only moves forward when compareTsns
                            // returns 1, meaning the chunk is newer in serial order.
                            if (valmebex.mitavik.SctpDataChunk.compareTsns(dataChunk.getTsn(), this.@__tcb.getGreatestReceivedTsn()) == 1)
                            {
                                this.@__tcb.setGreatestReceivedTsn(dataChunk.getTsn());
                                if (@__log.getIsVerboseEnabled())
                                {
                                    @__log.verbose(valmebex.StringExtensions.concat("Updating greatest received TSN to ", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.@__tcb.getGreatestReceivedTsn()))));
                                }
                            }
                            // Only chunks beyond the cumulative ACK and not already queued are
                            // stored; the others are duplicates. They still count in
                            // dataChunkCount, which drives the new-to-total ratio below.
                            if (valmebex.mitavik.SctpDataChunk.compareTsns(dataChunk.getTsn(), this.@__receiveDataQueue.getCumulativeACK()) == 1 && !this.@__receiveDataQueue.chunkExists(dataChunk.getTsn()))
                            {
                                newDataChunkCount++;
                                this.@__receiveDataQueue.add(dataChunk);
                            }
                        }
                    }
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getSack())
                {
                    if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Established) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Closing) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed))
                    {
                        this.@__tcb.setRemoteLikelyInConnectedState(true);
                        valmebex.mitavik.SctpSackChunk sackChunk = (valmebex.mitavik.SctpSackChunk)chunk;
                        // A SACK is stored as the freshest when none is held yet or when
                        // compareTsns between its cumulative TSN ack and the stored one is below
                        // 2. The outgoing run applies it to the send queue.
                        if (this.@__tcb.getFreshestReceivedSack() == null || valmebex.mitavik.SctpDataChunk.compareTsns(sackChunk.getCumulativeTsnAck(), this.@__tcb.getFreshestReceivedSack().getCumulativeTsnAck()) < 2)
                        {
                            if (@__log.getIsVerboseEnabled())
                            {
                                if (this.@__tcb.getFreshestReceivedSack() != null)
                                {
                                    @__log.verbose(valmebex.StringExtensions.format("New SACK received with the cumulative TSN ACK of {1}, while association's cumulative ACK is {2} at {0}", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(sackChunk.getCumulativeTsnAck())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.@__tcb.getFreshestReceivedSack().getCumulativeTsnAck()))));
                                }
                                else
                                {
                                    @__log.debug(valmebex.StringExtensions.format("New SACK received with the cumulative TSN ACK of {1} at {0}", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(sackChunk.getCumulativeTsnAck()))));
                                }
                            }
                            this.@__tcb.setFreshestReceivedSack(sackChunk);
                            sackReceived = true;
                        }
                    }
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getHeartbeat())
                {
                    if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Established) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Closing) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@CookieEchoed))
                    {
                        // A HEARTBEAT is answered by echoing its info in a HEARTBEAT_ACK. Failures
                        // while doing so are logged and the remaining chunks are still handled.
                        try
                        {
                            valmebex.mitavik.SctpHeartbeatChunk heartbeatChunk = (valmebex.mitavik.SctpHeartbeatChunk)chunk;
                            if (@__log.getIsVerboseEnabled())
                            {
                                @__log.verbose(valmebex.StringExtensions.format("SCTP: Received a heartbeat. Sending HEARTBEAT_ACK at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                            }
                            valmebex.mitavik.SctpHeartbeatAckChunk heartbeatAckChunk = new valmebex.mitavik.SctpHeartbeatAckChunk(heartbeatChunk.getHeartbeatInfo());
                            if (heartbeatAckChunk != null)
                            {
                                lock (this.@__stateLock)
                                {
                                    this.@__sendControlChunkQueue.enqueue(heartbeatAckChunk);
                                    this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                            if (exception == null) throw;
                            @__log.debug(valmebex.StringExtensions.format("Failure to process incoming SCTP Heartbeats: {0}", java.lang.Throwable.instancehelper_toString(exception)));
                        }
                    }
                    else
                    {
                        if (@__log.getIsVerboseEnabled())
                        {
                            @__log.verbose(valmebex.StringExtensions.format("SCTP: Received a heartbeat; discarding it because the association is in state {1} at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime())), this.get_InnerState().toString()));
                        }
                    }
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getHeartbeatAck())
                {
                    if (@__log.getIsVerboseEnabled())
                    {
                        @__log.verbose(valmebex.StringExtensions.format("SCTP: Received a heartbeat ack at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                    }
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getAbort())
                {
                    // ABORT chunks are only logged; the association state is not changed.
                    if (@__log.getIsVerboseEnabled())
                    {
                        valmebex.mitavik.SctpAbortChunk abortChunk = (valmebex.mitavik.SctpAbortChunk)chunk;
                        if (abortChunk.getErrorCauses() != null)
                        {
                            int causeCount = valmebex.mitavik.ArrayExtensions.getLength((object[])abortChunk.getErrorCauses());
                            @__log.verbose(valmebex.StringExtensions.format("SCTP:  Received ABORT from another peer containing {1} error causes at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime())), valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(causeCount))));
                        }
                        else
                        {
                            @__log.verbose(valmebex.StringExtensions.format("SCTP:  Received ABORT from another peer containing no error causes at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                        }
                    }
                    else
                    {
                        @__log.debug("SCTP: Received ABORT from another peer.");
                    }
                }
                else if (chunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getError())
                {
                    // ERROR chunks only affect partial reliability, through processError.
                    this.processError((valmebex.mitavik.SctpErrorChunk)chunk);
                }
                index++;
            }
            // Unrecognized chunks that the parser marked for reporting are added to those
            // collected above. All of them go back to the peer in one ERROR chunk with one cause
            // per chunk.
            if (packet.getUnrecognizedChunksThatShouldBeReportedToSender() != null)
            {
                valmebex.mitavik.ArrayListExtensions.addRange(unrecognizedChunks, (object[])packet.getUnrecognizedChunksThatShouldBeReportedToSender());
            }
            if (valmebex.mitavik.ArrayListExtensions.getCount(unrecognizedChunks) > 0)
            {
                valmebex.mitavik.SctpChunk[] chunksToReport = (valmebex.mitavik.SctpChunk[])unrecognizedChunks.toArray(new valmebex.mitavik.SctpChunk[0]);
                if (valmebex.mitavik.ArrayExtensions.getLength((object[])chunksToReport) > 0)
                {
                    if (@__log.getIsVerboseEnabled())
                    {
                        @__log.verbose(valmebex.StringExtensions.format("SCTP: Reporting unrecognised chunks to the other peer at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
                    }
                    valmebex.mitavik.SctpUnrecognizedChunkType[] causes = new valmebex.mitavik.SctpUnrecognizedChunkType[valmebex.mitavik.ArrayExtensions.getLength((object[])chunksToReport)];
                    for (int causeIndex = 0; causeIndex < valmebex.mitavik.ArrayExtensions.getLength((object[])chunksToReport); causeIndex++)
                    {
                        causes[causeIndex] = new valmebex.mitavik.SctpUnrecognizedChunkType(chunksToReport[causeIndex]);
                    }
                    valmebex.mitavik.SctpErrorChunk errorChunk = new valmebex.mitavik.SctpErrorChunk(causes);
                    lock (this.@__stateLock)
                    {
                        this.@__sendControlChunkQueue.enqueue(errorChunk);
                        this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
                    }
                }
            }
            lock (this.@__stateLock)
            {
                // Delivery runs only when this packet carried DATA and the receive queue is not
                // empty. It scans forward from the chunk after the cumulative TSN, delivering
                // complete ordered messages in SSN order up to the first gap, and complete
                // unordered messages wherever they are. Raised chunks are then removed from the
                // front of the queue and the cumulative TSN is updated.
                if (dataChunkCount > 0 && this.@__receiveDataQueue.getCount() > 0)
                {
                    long startTsn = this.@__receiveDataQueue.getEarliestTSN();
                    // The scan starts at the earliest queued TSN, or at cumulative plus one when
                    // that comes earlier. With a cumulative TSN of 100 and the earliest queued TSN
                    // 103, the scan starts at 101.
                    if (valmebex.mitavik.SctpDataChunk.compareTsns(startTsn, valmebex.mitavik.SctpDataChunk.incrementTSN(cumulativeTsn)) == 1)
                    {
                        startTsn = valmebex.mitavik.SctpDataChunk.incrementTSN(cumulativeTsn);
                    }
                    bool assembling = false;
                    bool contiguous = true;
                    bool gapEncountered = false;
                    // When the start TSN is missing, there is a gap from the outset, so only
                    // unordered chunks can be delivered in this scan.
                    valmebex.mitavik.SctpDataChunk current = this.@__receiveDataQueue.getChunk(startTsn);
                    if (current == null)
                    {
                        contiguous = false;
                        current = this.@__receiveDataQueue.getNextChunk(startTsn);
                    }
                    while (current != null)
                    {
                        // Chunks already raised are passed over. After a gap, only unordered
                        // chunks are looked at.
                        if (!current.getRaised() && (contiguous || current.getUnordered()))
                        {
                            valmebex.mitavik.SctpStream stream = this.@__tcb.getInboundStreams().getStream(current.getStreamIdentifier());
                            // While a message is being assembled, a new beginning without an
                            // intervening gap throws a RuntimeException. An ending completes the
                            // message when no gap was seen since its beginning.
                            if (assembling)
                            {
                                if (current.getBeginning())
                                {
                                    if (!gapEncountered)
                                    {
                                        throw new java.lang.@RuntimeException(new java.lang.Exception("SCTP: Encountered an unfinished message"));
                                    }
                                }
                                else if (current.getEnding() && !gapEncountered)
                                {
                                    // Ordered messages are delivered only when their SSN is the
                                    // stream's next one, and then the SSN advances. Unordered
                                    // messages are delivered whatever their SSN.
                                    if (current.getUnordered())
                                    {
                                        this.raiseReceivedMessage(current.getTsn());
                                    }
                                    else if (current.getStreamSequenceNumber() == stream.getNextSsn())
                                    {
                                        this.raiseReceivedMessage(current.getTsn());
                                        stream.setNextSsn(valmebex.mitavik.SctpDataChunk.incrementSSN(stream.getNextSsn()));
                                    }
                                    assembling = false;
                                }
                            }
                            else if (current.getBeginning())
                            {
                                // A beginning chunk clears the gap flag. Together with an ending
                                // it is a whole message; otherwise assembly starts.
                                gapEncountered = false;
                                if (current.getEnding())
                                {
                                    if (current.getUnordered())
                                    {
                                        this.raiseReceivedMessage(current.getTsn());
                                    }
                                    else if (current.getStreamSequenceNumber() == stream.getNextSsn())
                                    {
                                        this.raiseReceivedMessage(current.getTsn());
                                        stream.setNextSsn(valmebex.mitavik.SctpDataChunk.incrementSSN(stream.getNextSsn()));
                                    }
                                }
                                else
                                {
                                    assembling = true;
                                }
                            }
                        }
                        // Steps to the next TSN. A missing TSN counts as a gap: contiguous stays
                        // false for the rest of the scan, and the scan jumps to the next chunk
                        // held after the missing one.
                        long currentTsn = current.getTsn();
                        current = this.@__receiveDataQueue.getChunk(valmebex.mitavik.SctpDataChunk.incrementTSN(currentTsn));
                        if (current == null)
                        {
                            gapEncountered = true;
                            contiguous = false;
                            current = this.@__receiveDataQueue.getNextChunk(currentTsn);
                        }
                    }
                    // Chunks are removed from the front only while they are raised, so an
                    // undelivered chunk keeps all later ones in place. For example, with 101 and
                    // 102 raised and 104 not, 101 and 102 are removed and 104 stays.
                    bool removing = true;
                    current = this.@__receiveDataQueue.getChunk(this.@__receiveDataQueue.getEarliestTSN());
                    while (removing && current != null)
                    {
                        if (current.getRaised())
                        {
                            this.@__receiveDataQueue.remove(current.getTsn());
                        }
                        else
                        {
                            removing = false;
                        }
                        current = this.@__receiveDataQueue.getNextChunk(current.getTsn());
                    }
                    // The cumulative TSN kept in the TCB follows the receive queue's cumulative
                    // ACK, which is what later SACKs report.
                    this.@__tcb.setGreatestCumulativeTsnReceived(this.@__receiveDataQueue.getCumulativeACK());
                }
            }
            // SACK pacing. Every packet with DATA raises the SACK counter. A SACK goes out at once
            // when the packet is mostly duplicates, the SACK-immediately bit is set or the counter
            // reaches 4. Otherwise it is delayed up to 500 ms. Receiving a SACK always triggers an
            // outgoing run so the acknowledgement is applied.
            if (sackReceived || dataChunkCount > 0)
            {
                bool triggerNow = false;
                lock (this.@__stateLock)
                {
                    int packetCountTrigger = this.getNewDataPacketCountTrigger();
                    if (dataChunkCount > 0)
                    {
                        int sackCounter = this.@__tcb.getSackCounter();
                        this.@__tcb.setSackCounter(sackCounter + 1);
                        // A packet whose DATA chunks are less than 40% new points to
                        // retransmissions, so the SACK is due now. With 5 DATA chunks of which 1
                        // is new, 0.2 is below 0.4.
                        if ((float)newDataChunkCount / dataChunkCount < 0.4f)
                        {
                            this.@__tcb.setEarliestAllowedSackSendTime(valmebex.mitavik.Scheduler.getCurrentTime());
                            triggerNow = true;
                            if (@__log.getIsVerboseEnabled())
                            {
                                @__log.verbose("Latest SCTP Packet contained too many retransmitted chunks. Sending SACK immediately.");
                            }
                        }
                    }
                    if (sackReceived)
                    {
                        triggerNow = true;
                    }
                    // Setting the due time to now makes buildSctpPacket include the SACK on the
                    // triggered run.
                    if (sackImmediately || this.@__tcb.getSackCounter() >= packetCountTrigger)
                    {
                        if (@__log.getIsVerboseEnabled())
                        {
                            if (sackImmediately)
                            {
                                @__log.verbose("One of received DATA chunks contained SACK-Immediately bit set. Will transmit SACK immediately.");
                            }
                            else
                            {
                                @__log.verbose("SACK counter exceeded. Will transmit SACK now.");
                            }
                        }
                        this.@__tcb.setEarliestAllowedSackSendTime(valmebex.mitavik.Scheduler.getCurrentTime());
                        triggerNow = true;
                    }
                    else if (this.@__tcb.getSackCounter() < packetCountTrigger && dataChunkCount > 0)
                    {
                        // The first delayed SACK sets the due time 500 ms ahead. If the outgoing
                        // item is not already scheduled, it is added with a 500 ms delay so the
                        // SACK goes out even without other traffic. A due time already in the past
                        // triggers a run now.
                        if (this.@__tcb.getEarliestAllowedSackSendTime() == valmebex.mitavik.ScheduledItem.getUnset())
                        {
                            this.@__tcb.setEarliestAllowedSackSendTime(500L + valmebex.mitavik.Scheduler.getCurrentTime());
                            if (!this.@__scheduler.itemIsScheduled(this.@__outgoingQueueScheduledItem))
                            {
                                int delay = 500;
                                if (@__log.getIsVerboseEnabled())
                                {
                                    @__log.verbose(valmebex.StringExtensions.format("Starting countdown to sending new data. Scheduling outgoing queue processing in {0}", valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(delay))));
                                }
                                this.@__outgoingQueueScheduledItem.setDelay(delay);
                                this.@__scheduler.add(this.@__outgoingQueueScheduledItem);
                            }
                        }
                        else if (this.@__tcb.getEarliestAllowedSackSendTime() < valmebex.mitavik.Scheduler.getCurrentTime())
                        {
                            triggerNow = true;
                        }
                    }
                    if (triggerNow)
                    {
                        this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds at most one packet from the queues and returns whether more is pending. It takes
        /// at most one control chunk, adds a due SACK when bundling is allowed and it fits, then
        /// appends DATA chunks from the cursor while the packet stays under 1050 bytes. The packet
        /// goes out through the holder, or null when nothing was added. When the control chunk has
        /// a resend timer, the encoded packet is stored in its args and the timer is scheduled.
        /// </summary>
        private bool buildSctpPacket(valmebex.mitavik.Holder packet, bool requestSACKImmediately)
        {
            valmebex.mitavik.ScheduledItem resendItem = null;
            // The peer's tag goes in the header, except for an INIT_ACK, which uses the peer tag
            // from its cookie.
            long verificationTag = this.@__tcb.getPeerVerificationTag();
            if (@__log.getIsVerboseEnabled())
            {
                @__log.verbose(valmebex.StringExtensions.format("Building outgoing SCTP packet. Peer verification tag is set to {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(verificationTag))));
            }
            java.util.ArrayList chunks = new java.util.ArrayList();
            bool canBundle = true;
            bool morePending = false;
            lock (this.@__stateLock)
            {
                // A COOKIE_ACK is sent again when one was sent before and data is waiting, the
                // association is Connected and no DATA, SACK or forward TSN has been seen from the
                // peer yet. This covers a lost COOKIE_ACK.
                bool resendCookieAck = !this.@__tcb.getRemoteLikelyInConnectedState() && this.@__sendDataQueue.getCount() > 0 && valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Connected) && this.@__tcb.getCookieAckSent();
                if (this.@__sendControlChunkQueue.getCount() > 0 || resendCookieAck)
                {
                    // Only one control chunk is taken per packet; the others wait for the next
                    // packet of the same run.
                    valmebex.mitavik.SctpControlChunk controlChunk = this.@__sendControlChunkQueue.dequeue();
                    if (controlChunk == null && resendCookieAck)
                    {
                        if (!this.@__tcb.getRemoteLikelyInConnectedState() && this.@__sendDataQueue.getCount() > 0 && valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.SctpTransportState.@Connected))
                        {
                            controlChunk = new valmebex.mitavik.SctpCookieAckChunk();
                        }
                    }
                    else if (controlChunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getInitiationAck())
                    {
                        verificationTag = ((valmebex.mitavik.SctpInitAckChunk)controlChunk).getStateCookieChunk().getStateCookie().getPeerVerificationTag();
                        if (@__log.getIsVerboseEnabled())
                        {
                            @__log.verbose(valmebex.StringExtensions.format("Updating peer verification tag to {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(verificationTag))));
                        }
                    }
                    else if (controlChunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getCookieAck())
                    {
                        // Recorded so that the resend rule above can apply later.
                        this.@__tcb.setCookieAckSent(true);
                    }
                    if (@__log.getIsVerboseEnabled())
                    {
                        @__log.verbose(valmebex.StringExtensions.format("Outgoing SCTP packet will contain control chunk of type {0}.", valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(controlChunk.getType()))));
                    }
                    // A control chunk that cannot share a packet with DATA or SACK chunks keeps
                    // both out of this packet and leaves them pending.
                    canBundle &= controlChunk.getCanBundleWithDataAndSackChunks();
                    chunks.add((object)controlChunk);
                    resendItem = controlChunk.getResendScheduledItem();
                    // The held ERROR chunk rides along with the COOKIE_ECHO only when both
                    // together take at most 1050 bytes; otherwise it waits for the COOKIE_ACK.
                    if (controlChunk.getType() == (sbyte)valmebex.mitavik.SctpChunkType.getCookieEcho() && this.@__errorToCombineWithCookieEcho != null && valmebex.mitavik.ArrayExtensions.getLength(controlChunk.getBytes()) + valmebex.mitavik.ArrayExtensions.getLength(this.@__errorToCombineWithCookieEcho.getBytes()) <= 1050)
                    {
                        chunks.add((object)this.@__errorToCombineWithCookieEcho);
                        this.@__errorToCombineWithCookieEcho = null;
                    }
                    if (this.@__sendControlChunkQueue.getCount() > 0)
                    {
                        morePending = true;
                    }
                }
                int packetSize = 0;
                // A SACK is added only when its due time is set and past and at least one data
                // packet is waiting to be acknowledged.
                if (this.@__tcb.getEarliestAllowedSackSendTime() != valmebex.mitavik.ScheduledItem.getUnset() && this.@__tcb.getEarliestAllowedSackSendTime() < valmebex.mitavik.Scheduler.getCurrentTime() && this.@__tcb.getSackCounter() > 0)
                {
                    if (!canBundle)
                    {
                        morePending = true;
                    }
                    else
                    {
                        // The sizes of the chunks already in the list are summed to see whether
                        // the SACK still fits.
                        java.util.Iterator iterator = chunks.iterator();
                        while (iterator.hasNext())
                        {
                            valmebex.mitavik.SctpChunk bundled = (valmebex.mitavik.SctpChunk)iterator.next();
                            packetSize += valmebex.mitavik.ArrayExtensions.getLength(bundled.getBytes());
                        }
                        valmebex.mitavik.SctpSackChunk sackChunk = null;
                        lock (this.@__stateLock)
                        {
                            sackChunk = this.@__receiveDataQueue.getSackChunk();
                        }
                        // The SACK is added only when the packet stays under 1050 bytes. The
                        // counter and the due time are then cleared, so the next SACK waits for
                        // new data. A SACK that does not fit leaves more pending for the next
                        // packet.
                        if (packetSize + valmebex.mitavik.ArrayExtensions.getLength(sackChunk.getBytes(1050)) < 1050)
                        {
                            this.@__tcb.setSackCounter(0);
                            if (@__log.getIsVerboseEnabled())
                            {
                                @__log.verbose(valmebex.StringExtensions.format("SCTP: Adding {0} to outgoing packet.", sackChunk.toString()));
                            }
                            chunks.add((object)sackChunk);
                            this.@__tcb.setEarliestAllowedSackSendTime(valmebex.mitavik.ScheduledItem.getUnset());
                        }
                        else
                        {
                            morePending = true;
                        }
                    }
                }
                // DATA is only bundled in states where get_CanSendDataChunksInState allows it and
                // when bundling was not ruled out by the control chunk.
                if (this.@__sendDataQueue.getCount() > 0 && this.get_CanSendDataChunksInState())
                {
                    if (canBundle)
                    {
                        // The sizes of the chunks already bundled are added to packetSize before
                        // DATA is appended.
                        java.util.Iterator iterator = chunks.iterator();
                        while (iterator.hasNext())
                        {
                            valmebex.mitavik.SctpChunk bundled = (valmebex.mitavik.SctpChunk)iterator.next();
                            packetSize += valmebex.mitavik.ArrayExtensions.getLength(bundled.getBytes());
                        }
                        bool packetFull = false;
                        // Walks the send queue from the cursor. Never-sent chunks are taken while
                        // the window is within the cap. Sent, unacknowledged chunks are taken
                        // again when retransmission is allowed. Acknowledged chunks are skipped
                        // during retransmission. Anything else ends the walk.
                        while (!packetFull && this.@__nextDataChunkToBeExaminedForSending != null)
                        {
                            // A negative transmission time marks a chunk never sent, and a
                            // positive one a chunk already transmitted; markChunkTransmitted moves
                            // a chunk from the first group to the second.
                            bool retransmit = !this.@__nextDataChunkToBeExaminedForSending.getAcked() && this.@__dataRetransmission && this.@__nextDataChunkToBeExaminedForSending.getTransmissionTime() > 0L;
                            if ((!this.@__nextDataChunkToBeExaminedForSending.getAcked() && this.@__nextDataChunkToBeExaminedForSending.getTransmissionTime() < 0L && this.@__sendDataQueue.getCwnd() <= this.@__tcb.getMaximumStaticCongestionWindow()) || retransmit)
                            {
                                int newPacketSize = packetSize + valmebex.mitavik.ArrayExtensions.getLength(this.@__nextDataChunkToBeExaminedForSending.getBytes());
                                // The packet is full when the next chunk would bring it to 1050
                                // bytes or more. The cursor is not advanced, so that chunk leads
                                // the next packet.
                                if (newPacketSize < 1050)
                                {
                                    chunks.add((object)this.@__nextDataChunkToBeExaminedForSending);
                                    this.@__sendDataQueue.markChunkTransmitted(this.@__nextDataChunkToBeExaminedForSending);
                                    // When the window is near its cap, every chunk asks for an
                                    // immediate SACK. Otherwise the flag is cleared on chunks that
                                    // do not end a message, and an ending chunk keeps whatever
                                    // flag it had.
                                    if (requestSACKImmediately)
                                    {
                                        this.@__nextDataChunkToBeExaminedForSending.setSackImmediately(true);
                                    }
                                    else if (!this.@__nextDataChunkToBeExaminedForSending.getEnding())
                                    {
                                        this.@__nextDataChunkToBeExaminedForSending.setSackImmediately(false);
                                    }
                                    packetSize = newPacketSize;
                                    this.@__nextDataChunkToBeExaminedForSending = this.@__sendDataQueue.getNextChunk(this.@__nextDataChunkToBeExaminedForSending.getTsn());
                                }
                                else
                                {
                                    packetFull = true;
                                }
                            }
                            else if (this.@__dataRetransmission && this.@__nextDataChunkToBeExaminedForSending.getAcked())
                            {
                                // Acknowledged chunks are only skipped during retransmission;
                                // otherwise the walk stops at them.
                                this.@__nextDataChunkToBeExaminedForSending = this.@__sendDataQueue.getNextChunk(this.@__nextDataChunkToBeExaminedForSending.getTsn());
                            }
                            else
                            {
                                packetFull = true;
                            }
                        }
                        // More is pending only when the chunk at the cursor could be sent under
                        // the same rules. With the cursor at the end of the queue, the flag keeps
                        // the value set by the control and SACK steps.
                        if (this.@__nextDataChunkToBeExaminedForSending != null)
                        {
                            if (!this.@__nextDataChunkToBeExaminedForSending.getAcked() && ((this.@__nextDataChunkToBeExaminedForSending.getTransmissionTime() < 0L && this.@__sendDataQueue.getCwnd() <= this.@__tcb.getMaximumStaticCongestionWindow()) || (this.@__dataRetransmission && this.@__nextDataChunkToBeExaminedForSending.getTransmissionTime() > 0L)))
                            {
                                morePending = true;
                            }
                            else
                            {
                                morePending = false;
                            }
                        }
                    }
                    else
                    {
                        morePending = true;
                    }
                }
            }
            // The header uses the local source port, the TCB's destination port and the tag chosen
            // above.
            valmebex.mitavik.SctpCommonHeader header = new valmebex.mitavik.SctpCommonHeader(this.getLocalPort(), this.@__tcb.getDestinationPort(), verificationTag);
            if (valmebex.mitavik.ArrayListExtensions.getCount(chunks) > 0)
            {
                packet.setValue(new valmebex.mitavik.SctpPacket(header, (valmebex.mitavik.SctpChunk[])chunks.toArray(new valmebex.mitavik.SctpChunk[0])));
                // The resend timer gets the exact bytes of this packet. resendPacket then sends
                // the same packet again, including any chunks bundled with the control chunk.
                if (resendItem != null)
                {
                    valmebex.mitavik.SctpResendArgs resendArgs = (valmebex.mitavik.SctpResendArgs)resendItem.getState();
                    resendArgs.setPacketBytes(valmebex.mitavik.DataBuffer.wrap(((valmebex.mitavik.SctpPacket)packet.getValue()).getBytes()));
                    this.@__scheduler.add(resendItem);
                }
                return morePending;
            }
            packet.setValue(null);
            return morePending;
        }

        /// <summary>
        /// Sends the bytes on the inner transport if it is set and open. Send failures that map to
        /// java exceptions are dropped; the retransmission and resend timers cover lost packets.
        /// </summary>
        private void dispatch(valmebex.mitavik.DataBuffer buffer)
        {
            valmebex.mitavik.Transport transport = this.@__innerTransport;
            if (transport != null && !transport.getIsClosed())
            {
                try
                {
                    transport.send(buffer);
                }
                catch (System.Exception ex)
                {
                    if (IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null) throw;
                }
            }
        }

        /// <summary>
        /// Walks back from the ending TSN until it reaches a chunk with the beginning flag, then
        /// joins the user data in TSN order. For an ending chunk at 102 that began at 100, the data
        /// is 100, 101, 102 and the TSN array is 102, 101, 100. If a previous TSN is missing,
        /// assembly stops there, logs an error and returns the fragments found so far.
        /// </summary>
        private void assembleMessage(valmebex.mitavik.Holder message, valmebex.mitavik.Holder tsnArray, long currentTSN)
        {
            bool beginningFound = false;
            java.util.ArrayList chunks = new java.util.ArrayList();
            java.util.ArrayList tsns = new java.util.ArrayList();
            valmebex.mitavik.ByteCollection data = new valmebex.mitavik.ByteCollection();
            lock (this.@__stateLock)
            {
                while (!beginningFound)
                {
                    chunks.add((object)this.@__receiveDataQueue.getChunk(currentTSN));
                    tsns.add((object)new valmebex.mitavik.LongHolder(currentTSN));
                    if (this.@__receiveDataQueue.getChunk(currentTSN).getBeginning())
                    {
                        beginningFound = true;
                    }
                    else
                    {
                        currentTSN = valmebex.mitavik.SctpDataChunk.decrementTSN(currentTSN);
                        if (!this.@__receiveDataQueue.chunkExists(currentTSN))
                        {
                            @__log.error("SCTP: While assembling, did not encounter the beginning of the message in the receiving queue.");
                            beginningFound = true;
                        }
                    }
                }
            }
            // Chunks were collected from the end backwards, so they are read in reverse to rebuild
            // the payload in order.
            for (int index = valmebex.mitavik.ArrayListExtensions.getCount(chunks) - 1; index > -1; index--)
            {
                data.addRange(((valmebex.mitavik.SctpDataChunk)valmebex.mitavik.ArrayListExtensions.getItem(chunks).get(index)).getUserData());
            }
            message.setValue(data.toArray());
            // The TSN list keeps the collection order, ending TSN first; raiseReceivedMessage only
            // uses it to mark every fragment raised.
            tsnArray.setValue(new long[valmebex.mitavik.ArrayListExtensions.getCount(tsns)]);
            for (int index = 0; index < valmebex.mitavik.ArrayExtensions.getLength((long[])tsnArray.getValue()); index++)
            {
                ((long[])tsnArray.getValue())[index] = ((valmebex.mitavik.LongHolder)valmebex.mitavik.ArrayListExtensions.getItem(tsns).get(index)).getValue();
            }
        }

        /// <summary>
        /// Throws a RuntimeException when no TCB is set. Otherwise it reports the
        /// supported-by-this-endpoint flag, with a missing parameter set counting as unsupported.
        /// </summary>
        public virtual bool getLocalSupportsPartialReliabilityExtension()
        {
            valmebex.mitavik.SctpTransmissionControlBlock tcb = this.@__tcb;
            if (tcb == null)
            {
                throw new java.lang.@RuntimeException(new java.lang.Exception("SCTP: TCB is not set, cannot get support for partial reliability extension."));
            }
            valmebex.mitavik.SctpPartialReliabilitySupportParameters partialReliability = tcb.getPartialReliabilitySupport();
            return partialReliability != null && partialReliability.getPartialReliabilitySupportedByThisEndpoint();
        }

        /// <summary>
        /// Throws when no TCB is set; otherwise it sets the supported-by-this-endpoint flag on the
        /// TCB's existing partial reliability parameters. The constructor always sets that object,
        /// and the INIT_ACK and COOKIE_ECHO handlers read the flag.
        /// </summary>
        public virtual void setLocalSupportsPartialReliabilityExtension(bool value)
        {
            valmebex.mitavik.SctpTransmissionControlBlock tcb = this.@__tcb;
            if (tcb == null)
            {
                throw new java.lang.@RuntimeException(new java.lang.Exception("SCTP: TCB is not set, cannot set support for partial reliability extension."));
            }
            valmebex.mitavik.SctpPartialReliabilitySupportParameters partialReliability = tcb.getPartialReliabilitySupport();
            if (partialReliability == null)
            {
                partialReliability = new valmebex.mitavik.SctpPartialReliabilitySupportParameters(value);
            }
            else
            {
                partialReliability.setPartialReliabilitySupportedByThisEndpoint(value);
            }
        }

        /// <summary>
        /// Starts the handshake from Closed, Failed or ClosedNeverOpened. It picks a fresh
        /// verification tag, queues an INIT with a resend timer and a timeout that ends in
        /// initializationFailure, moves to CookieWait and triggers an outgoing run. In any other
        /// state it does nothing.
        /// </summary>
        private void initiate()
        {
            if (valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Closed) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@Failed) || valmebex.mitavik.Global.equals(this.get_InnerState(), valmebex.mitavik.SctpTcbState.@ClosedNeverOpened))
            {
                // Same tag rule as respondWithINIT_ACK: a random value in the unsigned 32-bit
                // range that is never 0.
                this.@__tcb.setMyVerificationTag(valmebex.mitavik.MathAssistant.max(1L, (long)(4.294967295E9 * valmebex.mitavik.LockedRandomizer.nextDouble())));
                // The first TSN to send is set equal to the verification tag, so both are random.
                this.@__tcb.setNextTsnToSend(this.@__tcb.getMyVerificationTag());
                valmebex.mitavik.SctpInitChunk initChunk = new valmebex.mitavik.SctpInitChunk(this.@__tcb.getMyVerificationTag(), this.@__tcb.getAdvertisedReceiverWindowCredit(), this.@__tcb.getOutboundStreams().getCount(), this.@__tcb.getInboundStreams().getCount(), this.@__tcb.getNextTsnToSend(), this.@__tcb.getPartialReliabilitySupport(), this.@__tcb.getAuthenticatedChunksSupport(), this.@__tcb.getDynamicAddressReconfigurationSupport(), (valmebex.mitavik.SctpCookiePreservativeChunkParameter)null, (valmebex.mitavik.SctpHostNameAddressChunkParameter)null);
                this.set_InnerState(valmebex.mitavik.SctpTcbState.@CookieWait);
                valmebex.mitavik.SctpResendArgs resendArgs = new valmebex.mitavik.SctpResendArgs(valmebex.mitavik.SctpTcbState.@CookieWait);
                resendArgs.setType((byte)valmebex.mitavik.SctpChunkType.getInitiation());
                // The resend args record CookieWait, so the INIT stops being resent and the
                // timeout does nothing once an INIT_ACK has moved the association on.
                valmebex.mitavik.ScheduledItem resendItem = new valmebex.mitavik.ScheduledItem(new InitiationResendHandler(this), 200, 200, 10000, valmebex.mitavik.ScheduledItem.getUnset());
                resendItem.setState(resendArgs);
                resendItem.setTimeoutCallback(new InitiationTimeoutHandler(this));
                this.@__initiationControlChunkScheduledItem = resendItem;
                initChunk.setResendScheduledItem(resendItem);
                this.@__sendControlChunkQueue.enqueue(initChunk);
                if (@__log.getIsVerboseEnabled())
                {
                    @__log.verbose(valmebex.StringExtensions.format("SCTP: sending INIT at {0} and moving into the COOKIE_WAIT state. My verification tag = Next TSN to send: {1}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.@__tcb.getNextTsnToSend()))));
                }
                else
                {
                    @__log.debug("SCTP: sending INIT and moving into the COOKIE_WAIT state.");
                }
                this.@__scheduler.trigger(this.@__outgoingQueueScheduledItem);
            }
        }

        /// <summary>
        /// Entry point for the inner transport's receive callback. The result of
        /// doProcessIncomingSctpPacket is not passed on.
        /// </summary>
        public virtual void processIncomingSctpPacket(valmebex.mitavik.DataBuffer buffer)
        {
            this.doProcessIncomingSctpPacket(buffer);
        }

        /// <summary>
        /// Adds an index to a TSN. With rollover set, it wraps past 4294967295 back to 0. For start
        /// 4294967290 and index 10, the sum 4294967300 is too large, so the result is 10 +
        /// 4294967290 - 4294967295 - 1 = 4. Without rollover the plain sum is returned.
        /// </summary>
        private long translateIndextoTSN(int index, bool rollover, long start)
        {
            if (!rollover)
            {
                return start + index;
            }
            if (start + index <= 4294967295L)
            {
                return start + index;
            }
            return index + start - 4294967295L - 1L;
        }

        /// <summary>
        /// Single invoker stored in _onStateChange; set_InnerState calls it, and it calls each
        /// registered handler with this transport.
        /// </summary>
        internal class OnStateChangeInvoker : java.lang.Object, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal OnStateChangeInvoker(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.SctpTransport p0)
            {
                // Iterates a copy of the handler list, so a handler may add or remove handlers
                // during the call without disturbing the iteration.
                java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection)this.transport.@__onStateChange).iterator();
                while (iterator.hasNext())
                {
                    valmebex.mitavik.IAction1 action = (valmebex.mitavik.IAction1)iterator.next();
                    action.invoke(p0);
                }
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.SctpTransport)obj);
            }
        }

        /// <summary>
        /// Adapter registered on the inner transport by start; it passes each received buffer to
        /// processIncomingSctpPacket.
        /// </summary>
        internal class StartAddReceiveHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal StartAddReceiveHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.DataBuffer buffer)
            {
                this.transport.processIncomingSctpPacket(buffer);
            }

            /// <summary>
            /// This id is shared by all three receive adapters, so id-based lookups treat them as
            /// the same handler.
            /// </summary>
            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.processIncomingSctpPacket";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.DataBuffer)obj);
            }
        }

        /// <summary>
        /// Receive adapter built by stop for removal from the inner transport. It has the same id
        /// and behaviour as the one start adds.
        /// </summary>
        internal class StopRemoveReceiveHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal StopRemoveReceiveHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.DataBuffer buffer)
            {
                this.transport.processIncomingSctpPacket(buffer);
            }

            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.processIncomingSctpPacket";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.DataBuffer)obj);
            }
        }

        /// <summary>
        /// Resend callback for the INIT timer; calls resendPacket.
        /// </summary>
        internal class InitiationResendHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal InitiationResendHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.ScheduledItem item)
            {
                this.transport.resendPacket(item);
            }

            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.resendPacket";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ScheduledItem)obj);
            }
        }

        /// <summary>
        /// Timeout callback for the INIT timer; calls initializationFailure.
        /// </summary>
        internal class InitiationTimeoutHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal InitiationTimeoutHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.ScheduledItem item)
            {
                this.transport.initializationFailure(item);
            }

            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.initializationFailure";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ScheduledItem)obj);
            }
        }

        /// <summary>
        /// Callback for the forward TSN timer used while data is due; queues the pending forward
        /// TSN chunk.
        /// </summary>
        internal class ForwardTsnHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal ForwardTsnHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.ScheduledItem item)
            {
                this.transport.putForwardTsnOntoControlChunkQueue(item);
            }

            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.putForwardTsnOntoControlChunkQueue";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ScheduledItem)obj);
            }
        }

        /// <summary>
        /// Callback for the forward TSN timer used when no data is due; it does the same work as
        /// ForwardTsnHandler.
        /// </summary>
        internal class IdleForwardTsnHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal IdleForwardTsnHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.ScheduledItem item)
            {
                this.transport.putForwardTsnOntoControlChunkQueue(item);
            }

            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.putForwardTsnOntoControlChunkQueue";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ScheduledItem)obj);
            }
        }

        /// <summary>
        /// Resend callback for the COOKIE_ECHO timer; calls resendPacket.
        /// </summary>
        internal class CookieEchoResendHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal CookieEchoResendHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.ScheduledItem item)
            {
                this.transport.resendPacket(item);
            }

            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.resendPacket";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ScheduledItem)obj);
            }
        }

        /// <summary>
        /// Timeout callback for the COOKIE_ECHO timer; calls initializationFailure.
        /// </summary>
        internal class CookieEchoTimeoutHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal CookieEchoTimeoutHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.ScheduledItem item)
            {
                this.transport.initializationFailure(item);
            }

            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.initializationFailure";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ScheduledItem)obj);
            }
        }

        /// <summary>
        /// Callback of the outgoing-queue item; each scheduler run of that item calls
        /// processOutgoingQueueLoop.
        /// </summary>
        internal class OutgoingQueueHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal OutgoingQueueHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.ScheduledItem item)
            {
                this.transport.processOutgoingQueueLoop(item);
            }

            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.processOutgoingQueueLoop";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ScheduledItem)obj);
            }
        }

        /// <summary>
        /// Receive adapter that start builds for removal before adding StartAddReceiveHandler; it
        /// shares that handler's id and behaviour.
        /// </summary>
        internal class StartRemoveReceiveHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            internal valmebex.mitavik.SctpTransport transport;

            internal StartRemoveReceiveHandler(valmebex.mitavik.SctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(valmebex.mitavik.DataBuffer buffer)
            {
                this.transport.processIncomingSctpPacket(buffer);
            }

            public virtual string getId()
            {
                return "fm.mitavik.SctpTransport.processIncomingSctpPacket";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.DataBuffer)obj);
            }
        }
    }
}
