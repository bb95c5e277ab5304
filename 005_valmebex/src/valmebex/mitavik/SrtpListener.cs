/*
 * Receives packets from one or two transports, sorts each one into RTP or RTCP, checks it against
 * the negotiated payload types and remote synchronization sources of a set of media transports,
 * and passes accepted buffers to registered handlers. start attaches receive delegates to the
 * transports under the caller-supplied lock, and stop detaches them and clears the transports.
 * State moves from New to Started to Stopped and never goes back. Each incoming buffer goes from
 * an attach delegate into processReceive, which tries processRtp first and falls back to
 * processRtcp; both end in raiseReceive. raiseReceive either calls the RTP or RTCP invoker
 * directly or, when dispatch queues are on, keeps the buffer and enqueues it for a dispatch method
 * that calls the handlers and then frees it. Each invoker copies its handler list before
 * iterating, and each invoker exists only while its list holds at least one handler.
 */
using System;
namespace valmebex.mitavik {
    using valmebex.mitavik;
    using java.lang;
    using System = global::System;
    using java.util;
    
    
    internal class SrtpListener : java.lang.Object {
        
        /// <summary>
        /// Random identifier set once in the constructor from a new GUID string with its dashes
        /// removed. It appears in the log message written by stop.
        /// </summary>
        private string __id;
        
        /// <summary>
        /// Private lock that processReceive holds only while it parses and raises a buffer as RTP.
        /// It is separate from __lock, so packet handling does not contend with start and stop.
        /// </summary>
        private object __innerLocker;
        
        /// <summary>
        /// Lock passed in by whoever creates the listener, so other objects may share it. start and
        /// stop take it, so the state change, the transport attach or detach and the state handlers
        /// happen as one step.
        /// </summary>
        private object __lock;
        
        /// <summary>
        /// RTCP handlers in the order they were added. add does not check for duplicates, so the
        /// same handler added twice is called twice, and each remove takes out one occurrence.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;>;")]
        private java.util.List __onReceiveRtcp;
        
        /// <summary>
        /// RTP handlers, kept under the same rules as the RTCP list.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;>;")]
        private java.util.List __onReceiveRtp;
        
        /// <summary>
        /// State-change handlers. They are called while __lock is held, from both start and stop.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lfm/mitavik/IAction1<Lfm/mitavik/SrtpListener;>;>;")]
        private java.util.List __onStateChange;
        
        /// <summary>
        /// Queue whose delegate passes each buffer to dispatchReceiveRtcp. raiseReceive only feeds
        /// it when _useDispatchQueues is true.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Lfm/mitavik/DispatchQueue<Lfm/mitavik/DataBuffer;>;")]
        private DispatchQueue __receiveRtcpDispatchQueue;
        
        /// <summary>
        /// RTP counterpart of the RTCP dispatch queue. Its delegate calls dispatchReceiveRtp.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Lfm/mitavik/DispatchQueue<Lfm/mitavik/DataBuffer;>;")]
        private DispatchQueue __receiveRtpDispatchQueue;
        
        /// <summary>
        /// May be null, or the same object as the RTP transport. In either case attach and detach
        /// skip it. stop sets it to null.
        /// </summary>
        private Transport __rtcpTransport;
        
        /// <summary>
        /// Must be non-null when start or stop runs, because both call into it without a check.
        /// stop sets it to null afterwards.
        /// </summary>
        private Transport __rtpTransport;
        
        /// <summary>
        /// Read and written under __lock by start and stop. The getter reads it without the lock.
        /// </summary>
        private MediaTransportState __state;
        
        /// <summary>
        /// When true, raiseReceive accepts a packet for any transport whose payload check passes,
        /// whatever the packet's synchronization source.
        /// </summary>
        private bool _bypassSsrcCheck;
        
        /// <summary>
        /// Video transports first, then audio transports, each group in the order given to the
        /// constructor. stop sets this to null, after which raiseReceive drops every packet without
        /// logging.
        /// </summary>
        private GardaRaTransport[] _mediaTransports;
        
        /// <summary>
        /// Invoker over the RTCP handler list. It is created on the first add and reset to null
        /// when the last handler is removed, so a null test tells whether any RTCP handler exists.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;")]
        private IAction1 _onReceiveRtcp;
        
        /// <summary>
        /// Invoker over the RTP handler list. It follows the same create-on-add and null-on-empty
        /// rule as the RTCP invoker.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;")]
        private IAction1 _onReceiveRtp;
        
        /// <summary>
        /// Invoker over the state handler list. start and stop call it only when it is non-null.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Lfm/mitavik/IAction1<Lfm/mitavik/SrtpListener;>;")]
        private IAction1 _onStateChange;
        
        /// <summary>
        /// Chooses between calling handlers directly on the receiving thread and handing buffers to
        /// the dispatch queues. The constructor sets it to false.
        /// </summary>
        private bool _useDispatchQueues;
        
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 73, 97, 67, 104})]
        internal virtual void setBypassSsrcCheck(bool value) {
            // Takes effect for the next packet raiseReceive checks. No lock is taken.
            int value1 = value ? 1 : 0;
            this._bypassSsrcCheck = (0 != value1);
        }
        
        /// <summary>
        /// Wraps the single video transport in a one-element array and passes an empty audio array,
        /// so the media transport list has length 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 71, 98, 125})]
        public SrtpListener(object lockObject, Transport rtpTransport, Transport rtcpTransport, SrtpVideoTransport videoTransport) : 
                this(lockObject, rtpTransport, rtcpTransport, new SrtpVideoTransport[] {
                        videoTransport}, new SrtpAudioTransport[0]) {
        }
        
        [IKVM.Attributes.LineNumberTableAttribute(138)]
        public virtual string getId() {
            return this.__id;
        }
        
        /// <summary>
        /// Ignores null. The invoker is created before the handler is stored, so from the first add
        /// onward start and stop find a non-null invoker to call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IAction1<Lfm/mitavik/SrtpListener;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 129, 98, 100, 105, 237, 72, 142})]
        public virtual void addOnStateChange(IAction1 value) {
            if ((value != null)) {
                if ((this._onStateChange == null)) {
                    this._onStateChange = new OnStateChangeInvoker(this);
                }
                this.__onStateChange.add(value);
            }
        }
        
        /// <summary>
        /// Create a SrtpListener.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 70, 98, 125})]
        public SrtpListener(object lockObject, Transport rtpTransport, Transport rtcpTransport, SrtpAudioTransport audioTransport) : 
                this(lockObject, rtpTransport, rtcpTransport, new SrtpVideoTransport[0], new SrtpAudioTransport[] {
                        audioTransport}) {
        }
        
        /// <summary>
        /// Returns false if the listener is already Stopped. Otherwise it detaches the receive
        /// delegates, marks the state Stopped and notifies state handlers, all under __lock, then
        /// logs and drops the transport references. A listener still in New can be stopped too, and
        /// start refuses it afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 55, 130, 110, 115, 139, 103, 108, 104, 100, 136, 120,
                118, 104, 104, 104})]
        public virtual bool stop() {
            lock (this.__lock) {
                if (global::valmebex.mitavik.Global.equals(this.__state, MediaTransportState.Stopped)) {
                    return false;
                }
                // Detaching happens before the state changes, so state handlers called below see a
                // listener already removed from its transports.
                this.detachTransportEvents();
                this.__state = MediaTransportState.Stopped;
                if ((null != this._onStateChange)) {
                    this._onStateChange.invoke(this);
                }
            }
            // These steps run after the lock is released. A packet still being handled on another
            // thread that reads the media transports after they are cleared finds null, and
            // raiseReceive drops it.
            Log.debug(("Listener " 
                            + (getId() + " shut down.")));
            this.__rtcpTransport = null;
            this.__rtpTransport = null;
            this.setMediaTransports(null);
            return true;
        }
        
        /// <summary>
        /// When the value is an id-carrying delegate, the stored handler with the same id is
        /// removed instead. So a freshly built delegate can remove one added earlier, as long as
        /// both return the same id. If no stored handler matches, the value itself is removed by
        /// equality.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IAction1<Lfm/mitavik/SrtpListener;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 76, 66, 105, 120, 100, 164, 110, 110, 136})]
        public virtual void removeOnStateChange(IAction1 value) {
            IActionDelegate1 valueIActionDelegate1 = value as IActionDelegate1;
            if ((null != valueIActionDelegate1)) {
                IAction1 idValue = valmebex.mitavik.Global.findIActionDelegate1WithId(this.__onStateChange, ((IActionDelegate1)(valueIActionDelegate1)).getId());
                if ((null != idValue)) {
                    value = idValue;
                }
            }
            this.__onStateChange.remove(value);
            // With the list empty, the invoker is discarded, so start and stop skip the call
            // altogether.
            if ((0 == this.__onStateChange.size())) {
                this._onStateChange = null;
            }
        }
        
        [IKVM.Attributes.LineNumberTableAttribute(154)]
        public virtual MediaTransportState getState() {
            return this.__state;
        }
        
        /// <summary>
        /// Returns true only for the call that moves the listener out of New. Every later call
        /// returns false without touching the transports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 59, 162, 110, 115, 139, 103, 108, 104, 100, 136, 120})]
        public virtual bool start() {
            lock (this.__lock) {
                // Only New may start; Started and Stopped are refused, since stop clears the
                // transports. State-change handlers run while the lock is held.
                if (!global::valmebex.mitavik.Global.equals(this.__state, MediaTransportState.New)) {
                    return false;
                }
                // If attaching throws, the assignment below is skipped and the state stays New.
                this.attachTransportEvents();
                this.__state = MediaTransportState.Started;
                if ((null != this._onStateChange)) {
                    this._onStateChange.invoke(this);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Uses the same id-matching removal as removeOnStateChange, applied to the RTP handler
        /// list. Emptying the list nulls the RTP invoker, so raiseReceive stops calling it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 80, 162, 105, 120, 100, 164, 110, 110, 136})]
        public virtual void removeOnReceiveRtp(IAction1 value) {
            IActionDelegate1 valueIActionDelegate1 = value as IActionDelegate1;
            if ((null != valueIActionDelegate1)) {
                IAction1 idValue = valmebex.mitavik.Global.findIActionDelegate1WithId(this.__onReceiveRtp, ((IActionDelegate1)(valueIActionDelegate1)).getId());
                if ((null != idValue)) {
                    value = idValue;
                }
            }
            this.__onReceiveRtp.remove(value);
            if ((0 == this.__onReceiveRtp.size())) {
                this._onReceiveRtp = null;
            }
        }
        
        /// <summary>
        /// Null is ignored. The first non-null handler creates the RTP invoker that raiseReceive
        /// and dispatchReceiveRtp call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 133, 130, 100, 105, 237, 72, 142})]
        public virtual void addOnReceiveRtp(IAction1 value) {
            if ((value != null)) {
                if ((this._onReceiveRtp == null)) {
                    this._onReceiveRtp = new OnReceiveRtpInvoker(this);
                }
                this.__onReceiveRtp.add(value);
            }
        }
        
        /// <summary>
        /// Uses the same id-matching removal as the other remove methods, on the RTCP handler list.
        /// An empty list nulls the RTCP invoker.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 83, 130, 105, 120, 100, 164, 110, 110, 136})]
        public virtual void removeOnReceiveRtcp(IAction1 value) {
            IActionDelegate1 valueIActionDelegate1 = value as IActionDelegate1;
            if ((null != valueIActionDelegate1)) {
                IAction1 idValue = valmebex.mitavik.Global.findIActionDelegate1WithId(this.__onReceiveRtcp, ((IActionDelegate1)(valueIActionDelegate1)).getId());
                if ((null != idValue)) {
                    value = idValue;
                }
            }
            this.__onReceiveRtcp.remove(value);
            if ((0 == this.__onReceiveRtcp.size())) {
                this._onReceiveRtcp = null;
            }
        }
        
        /// <summary>
        /// Null is ignored. The first non-null handler creates the RTCP invoker.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 137, 162, 100, 105, 237, 72, 142})]
        public virtual void addOnReceiveRtcp(IAction1 value) {
            if ((value != null)) {
                if ((this._onReceiveRtcp == null)) {
                    this._onReceiveRtcp = new OnReceiveRtcpInvoker(this);
                }
                this.__onReceiveRtcp.add(value);
            }
        }

        /// <summary>
        /// Gives the nested RTCP invoker access to the private handler list. The live list is
        /// returned, and the invoker copies it before iterating.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4104)]
        [IKVM.Attributes.LineNumberTableAttribute(3)]
        internal static java.util.List accessOnReceiveRtcp(SrtpListener listener) {
            return listener.__onReceiveRtcp;
        }

        /// <summary>
        /// Runs from the RTCP dispatch queue for each buffer raiseReceive enqueued. The free in
        /// finally balances the keep done before enqueueing, and it runs even when a handler throws
        /// or no handler remains.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 115, 162, 104, 100, 204, 104, 36, 99, 99})]
        private void dispatchReceiveRtcp(DataBuffer buffer) {
            try {
                if ((null != this._onReceiveRtcp)) {
                    this._onReceiveRtcp.invoke(buffer);
                }
            }
            finally {
                buffer.free();
            }
        }
        
        /// <summary>
        /// RTP counterpart of dispatchReceiveRtcp. Handlers are looked up when the queue runs, not
        /// when the buffer was enqueued, so handlers removed in between are not called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 112, 162, 104, 100, 204, 104, 36, 99, 99})]
        private void dispatchReceiveRtp(DataBuffer buffer) {
            try {
                if ((null != this._onReceiveRtp)) {
                    this._onReceiveRtp.invoke(buffer);
                }
            }
            finally {
                buffer.free();
            }
        }
        
        /// <summary>
        /// Entry point for every buffer delivered by the attached transports. RTP is tried first.
        /// The buffer is treated as RTCP only if processRtp declines it, and if processRtcp also
        /// declines it the method throws. For example, a 6-byte buffer that is not accepted as RTP
        /// fails the 8-byte RTCP minimum, logs a warning and ends in the exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 103, 162, 110, 105, 112, 109, 150})]
        private void processReceive(DataBuffer buffer) {
            bool processedRtp;
            // Only the RTP step is serialized by __innerLocker. The RTCP fallback below runs
            // without it.
            lock (this.__innerLocker) {
                processedRtp = this.processRtp(buffer);
            }
            if (!processedRtp) {
                if (!this.processRtcp(buffer)) {
                    throw new java.lang.RuntimeException(new java.lang.Exception("Could not validate packet."));
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 97, 98, 104, 127, 2, 116, 131})]
        private bool processRtp(DataBuffer buffer) {
            // A null header counts as "not RTP" and sends the buffer to the RTCP path.
            RtpPacketHeader header = valmebex.mitavik.RtpPacketHeader.readFrom(buffer);
            // Version must be 2 and the payload type must be outside 72 through 85 inclusive. For
            // example, version 2 with payload type 96 is raised as RTP, while payload type 72 or
            // 85 returns false and the buffer is tried as RTCP instead.
            if (((null != header) 
                        && ((header.getVersion() == 2) 
                        && ((header.getPayloadType() < 72) 
                        || (header.getPayloadType() > 85))))) {
                // The header's synchronization source and payload type decide which media
                // transports accept the packet in raiseReceive.
                this.raiseReceive(buffer, header.getSynchronizationSource(), header.getPayloadType());
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Acceptance depends only on length. Buffers of 8 bytes or more are raised as RTCP, and
        /// shorter ones are logged and rejected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 100, 66, 104, 100, 111, 110, 110, 131, 139})]
        private bool processRtcp(DataBuffer buffer) {
            RtcpPacket packet = new valmebex.mitavik.RtcpPacket(buffer);
            if ((null != packet)) {
                if ((packet.getBuffer().getLength() >= 8)) {
                    // Reads the 32-bit word at byte offset 4, the sender synchronization source
                    // field of an RTCP header. The 8-byte minimum guarantees that bytes 4 through
                    // 7 exist.
                    long synchronizationSource = packet.getBuffer().read32(4);
                    this.raiseReceive(packet.getBuffer(), synchronizationSource);
                    return true;
                }
                else {
                    Log.warn("Discarding RTCP packet as it contains no SSRC or Payload.");
                }
            }
            return false;
        }
        
        /// <summary>
        /// Passes -1 as the payload type, which the three-argument overload treats as the RTCP
        /// marker throughout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 84, 130, 108})]
        private void raiseReceive(DataBuffer buffer, long synchronizationSource) {
            this.raiseReceive(buffer, synchronizationSource, - 1);
        }
        
        /// <summary>
        /// Matches a buffer against every media transport and delivers it once for each transport
        /// that passes both the payload and the synchronization source check, then logs why it was
        /// dropped if none did. For example, RTP with payload 96 and source 1234 reaches a video
        /// transport that negotiated 96 and lists 1234, so it is delivered. An audio transport that
        /// negotiated only 111 fails the payload check and is skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 95, 130, 99, 99, 104, 103, 121, 114, 99,
                127, 6, 99, 105, 104, 101, 143, 175, 117, 101,
                233, 49, 236, 85, 100, 159, 1, 103, 101, 159,
                9, 115, 157, 253, 70})]
        private void raiseReceive(DataBuffer buffer, long synchronizationSource, int rtpPayloadType) {
            bool foundRtpPayloadType = false;
            bool foundSynchronizationSource = false;
            // Read once into a local, so a concurrent stop setting the field to null cannot change
            // the array this loop walks.
            GardaRaTransport[] mediaTransports = this.getMediaTransports();
            if ((null != mediaTransports)) {
                foreach (GardaRaTransport mediaTransport in mediaTransports) {
                    // Every transport passes this check for RTCP. For RTP, only transports that
                    // negotiated this payload type pass.
                    if (((rtpPayloadType == - 1) 
                                || mediaTransport.hasNegotiatedPayloadType(rtpPayloadType))) {
                        foundRtpPayloadType = true;
                        // A transport accepts the source if it lists it or if bypass is on. For
                        // RTCP only, it also accepts when it lists no remote sources at all. For
                        // example, RTCP from source 5 reaching a transport with an empty source
                        // list is accepted, while RTP from source 5 to the same transport is
                        // accepted only with bypass set.
                        if ((((rtpPayloadType == - 1) 
                                    && (0 
                                    == mediaTransport.getRemoteSynchronizationSources().Length)) 
                                    || (mediaTransport.hasRemoteSynchronizationSource(synchronizationSource) || this.getBypassSsrcCheck()))) {
                            foundSynchronizationSource = true;
                            // Delivery happens inside the loop, so a packet accepted by two
                            // transports reaches the handlers twice.
                            if (this._useDispatchQueues) {
                                // keep holds the buffer until the queue runs the dispatch method,
                                // whose finally block frees it. It is called once per enqueue, so
                                // each free has a matching keep.
                                buffer.keep();
                                // A non-negative payload type means RTP, and -1 means RTCP.
                                if ((0 <= rtpPayloadType)) {
                                    this.__receiveRtpDispatchQueue.enqueue(buffer);
                                }
                                else {
                                    this.__receiveRtcpDispatchQueue.enqueue(buffer);
                                }
                            }
                            else {
                                // The direct path calls the current invoker on the receiving
                                // thread, with no keep or free. A null invoker means no handlers,
                                // and the packet still counts as delivered for logging.
                                IAction1 action = ((0 > rtpPayloadType) ? this._onReceiveRtcp : this._onReceiveRtp);
                                if ((null != action)) {
                                    action.invoke(buffer);
                                }
                            }
                        }
                    }
                }
                // Logging happens only after the loop. A packet delivered anywhere logs nothing. A
                // payload match without a source match logs a discard by source, and no payload
                // match at all logs a discard by payload type.
                if (foundRtpPayloadType) {
                    if (!foundSynchronizationSource) {
                        if ((0 <= rtpPayloadType)) {
                            Log.debug(("Discarding RTP packet with unrecognized synchronization source of " 
                                            + (global::valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(synchronizationSource)) 
                                            + (" for payload type " 
                                            + (global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(rtpPayloadType)) + ".")))));
                        }
                        else {
                            // An unknown RTCP source of 0 or 16777216 is logged at debug level.
                            // Any other unknown RTCP source is logged as a warning.
                            if (((synchronizationSource == 0) 
                                        || (synchronizationSource == 16777216))) {
                                Log.debug(("Discarding RTCP packet with unrecognized synchronization source '" 
                                                + (global::valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(synchronizationSource)) + "'.")));
                            }
                            else {
                                Log.warn(("Discarding RTCP packet with unrecognized synchronization source '" 
                                                + (global::valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(synchronizationSource)) + "'.")));
                            }
                        }
                    }
                }
                else {
                    // RTCP also reaches this branch when the transport array is empty, in which
                    // case the message reports payload type -1.
                    Log.warn(("Discarding RTP packet with unrecognized payload type '" 
                                    + (global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(rtpPayloadType)) + "'.")));
                }
            }
        }
        
        /// <summary>
        /// Returns the stored array itself, not a copy. The constructor fills it through this
        /// getter, and writes by callers change what raiseReceive sees.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(142)]
        public virtual GardaRaTransport[] getMediaTransports() {
            return this._mediaTransports;
        }
        
        [IKVM.Attributes.LineNumberTableAttribute(134)]
        internal virtual bool getBypassSsrcCheck() {
            return this._bypassSsrcCheck;
        }
        
        /// <summary>
        /// Create a SrtpListener.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 68, 98, 233, 158, 222, 108, 108, 236, 72,
                104, 104, 232, 161, 23, 127, 35, 104, 104, 108,
                108, 104, 104, 123, 100, 122, 105, 18, 201, 122,
                50, 169, 104, 104, 242, 72, 242, 72})]
        public SrtpListener(object lockObject, Transport rtpTransport, Transport rtcpTransport, SrtpVideoTransport[] videoTransports, SrtpAudioTransport[] audioTransports) : 
                base() {
            // Handler lists start empty and invokers null, so a buffer raised before any add
            // reaches no handler.
            this.__onReceiveRtcp = new java.util.ArrayList();
            this.__onReceiveRtp = new java.util.ArrayList();
            this.__onStateChange = new java.util.ArrayList();
            this._onReceiveRtcp = null;
            this._onReceiveRtp = null;
            this._onStateChange = null;
            // Dashes are stripped from the GUID text so the id is one unbroken string.
            this.__id = global::valmebex.mitavik.Guid.newGuid().toString().Replace("-", "");
            this.__rtpTransport = null;
            this.__rtcpTransport = null;
            this.__state = MediaTransportState.New;
            this.__innerLocker = new java.lang.Object();
            this._useDispatchQueues = false;
            // The lock is stored, not created. start and stop synchronize on whatever object the
            // caller passed, so callers sharing it serialize with this listener.
            this.__lock = lockObject;
            // Array length is the sum of both inputs. For example, one video and two audio
            // transports give length 3, with the video at index 0 and the audio at 1 and 2. A null
            // input array throws here.
            this.setMediaTransports(new GardaRaTransport[((int)(videoTransports.Length + audioTransports.Length))]);
            int i = 0;
            foreach (SrtpVideoTransport videoTransport in videoTransports) {
                // Only video transports receive a back reference to this listener. Audio
                // transports are just stored.
                videoTransport.setListener(this);
                this.getMediaTransports()[i++] = videoTransport;
            }
            foreach (SrtpAudioTransport audioTransport in audioTransports) {
                this.getMediaTransports()[i++] = audioTransport;
            }
            // Transports are only remembered here. No delegate is attached until start.
            this.__rtpTransport = rtpTransport;
            this.__rtcpTransport = rtcpTransport;
            // Both queues are built even though _useDispatchQueues starts false, so turning the
            // flag on needs no further setup.
            this.__receiveRtpDispatchQueue = new DispatchQueue(new DispatchRtpDelegate(this));
            this.__receiveRtcpDispatchQueue = new DispatchQueue(new DispatchRtcpDelegate(this));
        }

        /// <summary>
        /// Stores the given array with no copy and no lock. stop passes null here.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 72, 98, 104})]
        public virtual void setMediaTransports(GardaRaTransport[] value) {
            this._mediaTransports = value;
        }
        
        /// <summary>
        /// Requires a non-null RTP transport. The RTCP delegate is added only when a separate,
        /// non-null RTCP transport exists, which avoids a second delegate on a shared transport.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 125, 66, 242, 72, 124, 244, 73})]
        private void attachTransportEvents() {
            this.__rtpTransport.addOnReceive(new AttachRtpReceiveDelegate(this));
            if (((null != this.__rtcpTransport) 
                        && !valmebex.mitavik.Global.equals(this.__rtcpTransport, this.__rtpTransport))) {
                this.__rtcpTransport.addOnReceive(new AttachRtcpReceiveDelegate(this));
            }
        }
        
        /// <summary>
        /// The delegates passed here are new objects, not the ones attached. Each returns the same
        /// id string as its attach counterpart, which is the key this class's own remove methods
        /// use to find a stored handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 120, 98, 242, 72, 124, 244, 73})]
        private void detachTransportEvents() {
            this.__rtpTransport.removeOnReceive(new DetachRtpReceiveDelegate(this));
            if (((null != this.__rtcpTransport) 
                        && !valmebex.mitavik.Global.equals(this.__rtcpTransport, this.__rtpTransport))) {
                this.__rtcpTransport.removeOnReceive(new DetachRtcpReceiveDelegate(this));
            }
        }
        
        /// <summary>
        /// Null after stop, and possibly null from the constructor.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(146)]
        public virtual Transport getRtcpTransport() {
            return this.__rtcpTransport;
        }
        
        /// <summary>
        /// Null after stop.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(150)]
        public virtual Transport getRtpTransport() {
            return this.__rtpTransport;
        }
        
        /// <summary>
        /// Create a SrtpListener.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 69, 98, 127, 3})]
        public SrtpListener(object lockObject, Transport rtpTransport, Transport rtcpTransport, SrtpVideoTransport videoTransport, SrtpAudioTransport audioTransport) : 
                this(lockObject, rtpTransport, rtcpTransport, new SrtpVideoTransport[] {
                        videoTransport}, new SrtpAudioTransport[] {
                        audioTransport}) {
        }

        /// <summary>
        /// Gives the nested RTP invoker access to the private handler list. The live list is
        /// returned.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4104)]
        [IKVM.Attributes.LineNumberTableAttribute(3)]
        internal static java.util.List accessOnReceiveRtp(SrtpListener listener) {
            return listener.__onReceiveRtp;
        }

        /// <summary>
        /// Gives the nested state invoker access to the private state handler list.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4104)]
        [IKVM.Attributes.LineNumberTableAttribute(3)]
        internal static java.util.List accessOnStateChange(SrtpListener listener) {
            return listener.__onStateChange;
        }

        /// <summary>
        /// Lets the attach and detach delegates reach the private processReceive. Any exception it
        /// throws propagates to the transport that delivered the buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4104)]
        [IKVM.Attributes.LineNumberTableAttribute(3)]
        internal static void accessProcessReceive(SrtpListener listener, DataBuffer buffer) {
            listener.processReceive(buffer);
        }

        /// <summary>
        /// Lets the RTP dispatch delegate reach the private dispatchReceiveRtp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4104)]
        [IKVM.Attributes.LineNumberTableAttribute(3)]
        internal static void accessDispatchReceiveRtp(SrtpListener listener, DataBuffer buffer) {
            listener.dispatchReceiveRtp(buffer);
        }

        /// <summary>
        /// Lets the RTCP dispatch delegate reach the private dispatchReceiveRtcp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4104)]
        [IKVM.Attributes.LineNumberTableAttribute(3)]
        internal static void accessDispatchReceiveRtcp(SrtpListener listener, DataBuffer buffer) {
            listener.dispatchReceiveRtcp(buffer);
        }

        /// <summary>
        /// The single handler stored in the RTCP invoker field. It fans one buffer out to every
        /// handler currently in the listener's RTCP list.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "addOnReceiveRtcp", "(Lfm.mitavik.IAction1;)V")]
        internal class OnReceiveRtcpInvoker : java.lang.Object, IAction1 {
            
            /// <summary>
            /// Owning listener, whose handler list is read on every call.
            /// </summary>
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4112)]
            internal SrtpListener listener;

            /// <summary>
            /// Iterates a copy taken at call time, so a handler that adds or removes handlers does
            /// not disturb this pass, and the change applies from the next buffer. A handler that
            /// throws stops the ones after it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    159, 136, 162, 127, 17, 104, 99})]
            public virtual void invoke(DataBuffer buffer) {
                ArrayList listeners = new ArrayList(SrtpListener.accessOnReceiveRtcp(this.listener));
                java.util.Iterator iterator = listeners.iterator();
                while (iterator.hasNext()) {
                    IAction1 onReceiveRtcpListener;
                    onReceiveRtcpListener = (IAction1)iterator.next();
                    onReceiveRtcpListener.invoke(buffer);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(25)]
            internal OnReceiveRtcpInvoker(SrtpListener listener) : 
                    base() {
                this.listener = listener;
            }

            /// <summary>
            /// Untyped entry point required by IAction1. It casts and forwards, and an argument
            /// that is not a DataBuffer fails the cast.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute(25)]
            public virtual void invoke(object obj) {
                this.invoke((DataBuffer)obj);
            }
        }

        /// <summary>
        /// The single handler stored in the RTP invoker field. It fans one buffer out to every RTP
        /// handler.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "addOnReceiveRtp", "(Lfm.mitavik.IAction1;)V")]
        internal class OnReceiveRtpInvoker : java.lang.Object, IAction1 {
            
            /// <summary>
            /// Owning listener, whose RTP handler list is read on every call.
            /// </summary>
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4112)]
            internal SrtpListener listener;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(40)]
            internal OnReceiveRtpInvoker(SrtpListener listener) : 
                    base() {
                this.listener = listener;
            }

            /// <summary>
            /// Same copy-then-iterate pass as the RTCP invoker. Handlers run in the order they were
            /// added.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    159, 132, 130, 127, 17, 104, 99})]
            public virtual void invoke(DataBuffer buffer) {
                ArrayList listeners = new ArrayList(SrtpListener.accessOnReceiveRtp(this.listener));
                java.util.Iterator iterator = listeners.iterator();
                while (iterator.hasNext()) {
                    IAction1 onReceiveRtpListener;
                    onReceiveRtpListener = (IAction1)iterator.next();
                    onReceiveRtpListener.invoke(buffer);
                }
            }

            /// <summary>
            /// Untyped entry point that casts to DataBuffer and forwards.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute(40)]
            public virtual void invoke(object obj) {
                this.invoke((DataBuffer)obj);
            }
        }

        /// <summary>
        /// The single handler stored in the state invoker field. start and stop call it under
        /// __lock.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/SrtpListener;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "addOnStateChange", "(Lfm.mitavik.IAction1;)V")]
        internal class OnStateChangeInvoker : java.lang.Object, IAction1 {
            
            /// <summary>
            /// Owning listener, whose state handler list is read on every call.
            /// </summary>
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4112)]
            internal SrtpListener listener;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(55)]
            internal OnStateChangeInvoker(SrtpListener listener) : 
                    base() {
                this.listener = listener;
            }

            /// <summary>
            /// Passes the sender through unchanged; start and stop pass the listener itself.
            /// Iterating a copy lets a state handler remove itself during the call.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    159, 128, 98, 127, 17, 104, 99})]
            public virtual void invoke(SrtpListener sender) {
                ArrayList listeners = new ArrayList(SrtpListener.accessOnStateChange(this.listener));
                java.util.Iterator iterator = listeners.iterator();
                while (iterator.hasNext()) {
                    IAction1 onStateChangeListener;
                    onStateChangeListener = (IAction1)iterator.next();
                    onStateChangeListener.invoke(sender);
                }
            }

            /// <summary>
            /// Untyped entry point that casts to SrtpListener and forwards.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute(55)]
            public virtual void invoke(object obj) {
                this.invoke((SrtpListener)obj);
            }
        }

        /// <summary>
        /// Delegate that start attaches to the RTP transport. Every buffer it receives goes to
        /// processReceive.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "attachTransportEvents", "()V")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class AttachRtpReceiveDelegate : java.lang.Object, IActionDelegate1, IAction1 {
            
            // Listener whose processReceive this delegate calls.
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4112)]
            internal SrtpListener listener;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(68)]
            internal AttachRtpReceiveDelegate(SrtpListener listener) : 
                    base() {
                this.listener = listener;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    159, 124, 98, 111})]
            public virtual void invoke(DataBuffer buffer) {
                SrtpListener.accessProcessReceive(this.listener, buffer);
            }

            // All four transport delegates return the same fixed id, so a detach delegate can
            // stand in for an attach delegate wherever handlers are matched by id.
            [IKVM.Attributes.LineNumberTableAttribute(70)]
            public virtual string getId() {
                return "fm.mitavik.SrtpListener.processReceive";
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute(68)]
            public virtual void invoke(object obj) {
                this.invoke((DataBuffer)obj);
            }
        }

        /// <summary>
        /// Delegate attached to a separate RTCP transport. It behaves exactly like the RTP attach
        /// delegate, because processReceive decides RTP or RTCP from the packet itself, not from
        /// which transport delivered it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "attachTransportEvents", "()V")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class AttachRtcpReceiveDelegate : java.lang.Object, IActionDelegate1, IAction1 {
            
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4112)]
            internal SrtpListener listener;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(77)]
            internal AttachRtcpReceiveDelegate(SrtpListener listener) : 
                    base() {
                this.listener = listener;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    159, 122, 130, 111})]
            public virtual void invoke(DataBuffer buffer) {
                SrtpListener.accessProcessReceive(this.listener, buffer);
            }

            // Same fixed id as the RTP attach delegate.
            [IKVM.Attributes.LineNumberTableAttribute(79)]
            public virtual string getId() {
                return "fm.mitavik.SrtpListener.processReceive";
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute(77)]
            public virtual void invoke(object obj) {
                this.invoke((DataBuffer)obj);
            }
        }

        /// <summary>
        /// Built only to be passed to the RTP transport's removeOnReceive. Its invoke would process
        /// a buffer just like the attach delegate if it were ever called.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "detachTransportEvents", "()V")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class DetachRtpReceiveDelegate : java.lang.Object, IActionDelegate1, IAction1 {
            
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4112)]
            internal SrtpListener listener;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(89)]
            internal DetachRtpReceiveDelegate(SrtpListener listener) : 
                    base() {
                this.listener = listener;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    159, 119, 130, 111})]
            public virtual void invoke(DataBuffer buffer) {
                SrtpListener.accessProcessReceive(this.listener, buffer);
            }

            // Returns the id shared with the attach delegates, which is what lets this new object
            // identify the handler to remove.
            [IKVM.Attributes.LineNumberTableAttribute(91)]
            public virtual string getId() {
                return "fm.mitavik.SrtpListener.processReceive";
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute(89)]
            public virtual void invoke(object obj) {
                this.invoke((DataBuffer)obj);
            }
        }

        /// <summary>
        /// Passed to the RTCP transport's removeOnReceive during stop, and only when that transport
        /// is separate from the RTP one.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "detachTransportEvents", "()V")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class DetachRtcpReceiveDelegate : java.lang.Object, IActionDelegate1, IAction1 {
            
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4112)]
            internal SrtpListener listener;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(98)]
            internal DetachRtcpReceiveDelegate(SrtpListener listener) : 
                    base() {
                this.listener = listener;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    159, 117, 162, 111})]
            public virtual void invoke(DataBuffer buffer) {
                SrtpListener.accessProcessReceive(this.listener, buffer);
            }

            // Same shared id as the other transport delegates.
            [IKVM.Attributes.LineNumberTableAttribute(100)]
            public virtual string getId() {
                return "fm.mitavik.SrtpListener.processReceive";
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute(98)]
            public virtual void invoke(object obj) {
                this.invoke((DataBuffer)obj);
            }
        }

        /// <summary>
        /// Handler for the RTP dispatch queue. Each dequeued buffer goes to dispatchReceiveRtp,
        /// which calls the RTP handlers and then frees the buffer.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "<init>", "(Ljava.lang.Object;Lfm.mitavik.Transport;Lfm.mitavik.Transport;[Lfm.mitavik.SrtpVideoTransport;[Lfm.mitavik.SrtpAudioTransport;)V")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class DispatchRtpDelegate : java.lang.Object, IActionDelegate1, IAction1 {
            
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4112)]
            internal SrtpListener listener;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(316)]
            internal DispatchRtpDelegate(SrtpListener listener) : 
                    base() {
                this.listener = listener;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    159, 62, 98, 111})]
            public virtual void invoke(DataBuffer buffer) {
                SrtpListener.accessDispatchReceiveRtp(this.listener, buffer);
            }

            // Returns an id distinct from the transport delegates' id, matching the method it
            // forwards to.
            [IKVM.Attributes.LineNumberTableAttribute(318)]
            public virtual string getId() {
                return "fm.mitavik.SrtpListener.dispatchReceiveRtp";
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute(316)]
            public virtual void invoke(object obj) {
                this.invoke((DataBuffer)obj);
            }
        }

        /// <summary>
        /// Handler for the RTCP dispatch queue. Each dequeued buffer goes to dispatchReceiveRtcp,
        /// which calls the RTCP handlers and then frees the buffer.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "<init>", "(Ljava.lang.Object;Lfm.mitavik.Transport;Lfm.mitavik.Transport;[Lfm.mitavik.SrtpVideoTransport;[Lfm.mitavik.SrtpAudioTransport;)V")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class DispatchRtcpDelegate : java.lang.Object, IActionDelegate1, IAction1 {
            
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4112)]
            internal SrtpListener listener;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(324)]
            internal DispatchRtcpDelegate(SrtpListener listener) : 
                    base() {
                this.listener = listener;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    159, 60, 98, 111})]
            public virtual void invoke(DataBuffer buffer) {
                // Forwards through the static accessor, because dispatchReceiveRtcp is private to
                // the outer class.
                SrtpListener.accessDispatchReceiveRtcp(this.listener, buffer);
            }

            [IKVM.Attributes.LineNumberTableAttribute(326)]
            public virtual string getId() {
                // Distinct from the RTP dispatch id and from the transport delegates' id.
                return "fm.mitavik.SrtpListener.dispatchReceiveRtcp";
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute(324)]
            public virtual void invoke(object obj) {
                this.invoke((DataBuffer)obj);
            }
        }
    }
}
