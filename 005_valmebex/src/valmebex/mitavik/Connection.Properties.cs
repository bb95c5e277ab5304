/*
 * Connection's property accessors and state-change reactions live here. The static constructor
 * sets up the shared logger. Getters and setters read and write the instance fields that the rest
 * of the class uses. Single-value convenience members wrap or unwrap the plural array forms.
 * getStats builds a ConnectionStats snapshot from the current streams and hands it back through an
 * already-settled promise. processStateChange arms the connect timeout on the scheduler and
 * attaches or detaches per-stream bandwidth handling as the state moves. Static access methods and
 * small handler classes forward callbacks into the connection's own process methods.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Runtime;
using IKVM.Attributes;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik
{
    public partial class Connection : ConnectionBase
    {
        [LineNumberTable(new byte[] { 159, 42, 98, 112 })]
        static Connection()
        {
            __log = Log.getLogger(ClassLiteral<Connection>.Value);
        }



        [LineNumberTable(1483), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DtlsProtocolVersion getDtlsServerMinVersion()
        {
            // Returns the stored field as-is; setDtlsServerMinVersion writes it with no
            // validation.
            return __dtlsServerMinVersion;
        }

        [LineNumberTable(1512), MethodImpl(MethodImplOptions.NoInlining)]
        public override IceConnectionState getIceConnectionState()
        {
            return __iceConnectionState;
        }

        [LineNumberTable(1573), MethodImpl(MethodImplOptions.NoInlining)]
        public override SessionDescription getLocalDescription()
        {
            return __localDescription;
        }

        [LineNumberTable(new byte[] { 158, 3, 130, 104, 105, 131 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DtlsCertificate getLocalDtlsCertificate()
        {
            // Delegates to the plural getter and returns only its first element, so with several
            // certificates configured the rest are ignored here.
            DtlsCertificate[] localDtlsCertificates = this.getLocalDtlsCertificates();
            // An empty certificate array yields null instead of an index error.
            if (ArrayExtensions.getLength(localDtlsCertificates) == 0)
            {
                return null;
            }
            return localDtlsCertificates[0];
        }

        [LineNumberTable(new byte[] { 157, 242, 162, 104, 109, 133 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string getPrivateIPAddress()
        {
            string[] privateIPAddresses = this.getPrivateIPAddresses();
            if (privateIPAddresses != null && privateIPAddresses.Length > 0)
            {
                return privateIPAddresses[0];
            }
            return null;
        }

        [LineNumberTable(new byte[] { 157, 234, 98, 104, 109, 133 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string getPublicIPAddress()
        {
            string[] publicIPAddresses = this.getPublicIPAddresses();
            // Same rule as the private address: null or empty gives null, otherwise the first
            // entry wins.
            if (publicIPAddresses != null && publicIPAddresses.Length > 0)
            {
                return publicIPAddresses[0];
            }
            return null;
        }

        [LineNumberTable(new byte[] { 157, 221, 98, 135, 103, 109, 108, 99, 103, 127, 2, 116, 155, 116, 155, 248, 57, 236, 75, 120, 223, 3, 3, 99, 138 }), MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("()Lfm/mitavik/Future<Lfm/mitavik/ConnectionStats;>;")]
        public override Future getStats()
        {
            // The promise is resolved or rejected before the method returns, so callers get an
            // already-settled future.
            Promise promise = new Promise();
            try
            {
                ConnectionStats connectionStats;
                connectionStats = new ConnectionStats();
                connectionStats.setId(base.getId());
                // The snapshot carries the connection id and a UTC timestamp taken when the stats
                // were collected, not when the caller reads them.
                connectionStats.setTimestamp(DateExtensions.getUtcNow());
                // Audio and video stats collect into this list; data stats go into their own
                // single slot on connectionStats.
                java.util.ArrayList mediaStreamStats = new java.util.ArrayList();
                Stream[] streams = this.getStreams();
                int streamCount = streams.Length;
                int index = 0;
                while (true)
                {
                    if (index >= streamCount)
                    {
                        break;
                    }
                    Stream stream = streams[index];
                    // Dispatch is by the stream's reported type, and the cast must match it. A
                    // stream reporting Audio that is not an AudioStream throws
                    // InvalidCastException, which the catch below turns into a rejection.
                    if (Global.equals(stream.getType(), StreamType.Audio))
                    {
                        mediaStreamStats.add(((AudioStream)stream).getStats());
                    }
                    else
                    {
                        if (Global.equals(stream.getType(), StreamType.Video))
                        {
                            mediaStreamStats.add(((VideoStream)stream).getStats());
                        }
                        else
                        {
                            // Any stream that is neither Audio nor Video is treated as a
                            // DataStream. With several such streams, each call overwrites the
                            // last, so only the final one's stats remain.
                            connectionStats.setDataStream(((DataStream)stream).getStats());
                        }
                    }
                    index++;
                }
                // Copies the list into a typed MediaStreamStats array. With two audio streams and
                // one video stream the array holds three entries in stream order.
                connectionStats.setMediaStreams((MediaStreamStats[])mediaStreamStats.toArray((object[])new MediaStreamStats[0]));
                promise.resolve(connectionStats);
            }
            catch (global::System.Exception t)
            {
                // The caught exception is mapped to a java.lang.Exception. If mapping yields null,
                // the original exception is rethrown instead of rejecting the promise.
                java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(t, ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                // Failures reach the caller as a rejected future, not as a thrown exception.
                promise.reject(ex);
            }
            return promise;
        }

        [LineNumberTable(1767), MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("<TStream:Lfm/mitavik/Stream;>(Lfm/mitavik/StreamType;)TTStream;")]
        public virtual Stream getStreamByType(StreamType type)
        {
            // Lookup is left entirely to the stream collection; whatever it returns for the type,
            // including null, is passed through.
            return this.__streams.getByType(type);
        }

        [LineNumberTable(new byte[] { 157, 18, 66, 110, 237, 72, 237, 72, 112 }), MethodImpl(MethodImplOptions.NoInlining)]
        private void processOnNewDataChannel(DataChannel channel)
        {
            // Taking _connectionLock keeps this handler swap from interleaving with other code
            // that holds the same lock.
            object connectionLock = this._connectionLock;
            lock (connectionLock)
            {
                // The channel's state-change handler is swapped: one handler object is removed and
                // a build-data-stream handler is added in its place.
                channel.removeOnStateChange(new ReliableDataChannelStateChangeHandler3(this));
                channel.addOnStateChange(new BuildDataStreamChannelStateDelegate2(this));
            }
        }

        [LineNumberTable(new byte[] { 156, 212, 162, 115, 136 }), MethodImpl(MethodImplOptions.NoInlining)]
        private void processSctpTransportStateTransitionsAsTopTransport(SctpTransport transport)
        {
            // Only the Connected state triggers top-transport handling; every other SCTP state is
            // ignored here.
            if (Global.equals(transport.getState(), SctpTransportState.Connected))
            {
                this.processTopTransportConnected();
            }
        }

        [LineNumberTable(new byte[] { 156, 192, 66, 103, 115, 109, 108, 233, 71, 123, 183, 115, 108, 233, 71, 123, 183, 127, 24, 117, 40, 204, 127, 9, 127, 2, 116, 111, 238, 72, 99, 116, 111, 238, 50, 236, 93 }), MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void processStateChange()
        {
            // The base class processes the transition first, so getState below sees the new state.
            base.processStateChange();
            // In Starting the scheduler is started before anything is added to it. In
            // legacy-timeout mode the connect timeout is armed here, counting from the start of
            // setup.
            if (Global.equals(base.getState(), ConnectionState.Starting))
            {
                this.__scheduler.start();
                if (base.getLegacyTimeout())
                {
                    // The item fires EstablishConnectionTimeoutHandler1 after getTimeout(). It is
                    // kept in __establishConnectionTimeoutSI so other code can reach it later.
                    this.__establishConnectionTimeoutSI = new ScheduledItem(new EstablishConnectionTimeoutHandler1(this), base.getTimeout(), ScheduledItem.getUnset(), ScheduledItem.getUnset(), 1);
                    this.__scheduler.add(this.__establishConnectionTimeoutSI);
                }
                // Returning here keeps the Starting state from also falling into the non-legacy
                // arming below.
                return;
            }
            if (Global.equals(base.getState(), ConnectionState.Started))
            {
                // In non-legacy mode the timeout is armed only once Started is reached, so it
                // counts from a later point than the legacy path. Legacy mode does nothing in
                // Started.
                if (!base.getLegacyTimeout())
                {
                    // A different handler class is used from the Starting path, but it is stored
                    // in the same field, so at most one of the two arming paths runs per
                    // connection.
                    this.__establishConnectionTimeoutSI = new ScheduledItem(new EstablishConnectionTimeoutHandler2(this), base.getTimeout(), ScheduledItem.getUnset(), ScheduledItem.getUnset(), 1);
                    this.__scheduler.add(this.__establishConnectionTimeoutSI);
                    return;
                }
            }
            else
            {
                // Connected, Disconnecting and Finalizing skip this block and go on to re-apply
                // the bandwidth policy for every stream. Any other state enters here.
                if (!Global.equals(base.getState(), ConnectionState.Connected) && !Global.equals(base.getState(), ConnectionState.Disconnecting) && !Global.equals(base.getState(), ConnectionState.Finalizing))
                {
                    // Finalized and Failed detach the bandwidth-adaptation handlers from audio and
                    // video streams. Other states, for example New, do nothing.
                    if (Global.equals(base.getState(), ConnectionState.Finalized) || Global.equals(base.getState(), ConnectionState.Failed))
                    {
                        Stream[] streams = this.getStreams();
                        int i = streams.Length;
                        int j = 0;
                        while (j < i)
                        {
                            Stream stream = streams[j];
                            // Only audio and video streams carry a bandwidth-adaptation policy
                            // handler, so data streams are skipped in this loop.
                            if (Global.equals(stream.getType(), StreamType.Audio))
                            {
                                AudioStream audioStream = (AudioStream)stream;
                                audioStream.removeOnBandwidthAdaptationPolicyChange(new BandwidthAdaptationPolicyDelegate3(this));
                            }
                            else
                            {
                                if (Global.equals(stream.getType(), StreamType.Video))
                                {
                                    VideoStream videoStream = (VideoStream)stream;
                                    videoStream.removeOnBandwidthAdaptationPolicyChange(new BandwidthAdaptationPolicyDelegate4(this));
                                }
                            }
                            j++;
                        }
                    }
                    return;
                }
                // Every stream, data streams included, is passed to
                // processBandwidthAdaptationPolicyChanged; that method decides what applies to
                // each type.
                Stream[] streams2 = this.getStreams();
                int k = streams2.Length;
                int l = 0;
                while (l < k)
                {
                    Stream stream2 = streams2[l];
                    this.processBandwidthAdaptationPolicyChanged(stream2);
                    l++;
                }
            }
        }

        [LineNumberTable(new byte[] { 156, 152, 66, 109 })]
        private void rollbackLocalDescription()
        {
            // Restores whatever was last saved in __oldLocalDescription, discarding the current
            // local description without further checks.
            this.__localDescription = this.__oldLocalDescription;
        }

        [LineNumberTable(new byte[] { 156, 149, 98, 104 })]
        [Signature("(Lfm/mitavik/IFunction1<Lfm/mitavik/DatagramSocketCreateArgs;Lfm/mitavik/DatagramSocket;>;)V")]
        public virtual void setCreateDatagramSocket(IFunction1 value)
        {
            // Stores the factory used to create datagram sockets. Null is accepted and stored
            // unchanged.
            this._createDatagramSocket = value;
        }

        [LineNumberTable(new byte[] { 156, 147, 130, 104 })]
        [Signature("(Lfm/mitavik/IFunction1<Lfm/mitavik/StreamSocketCreateArgs;Lfm/mitavik/StreamSocket;>;)V")]
        public virtual void setCreateStreamSocket(IFunction1 value)
        {
            // Stores the factory for stream sockets, with the same no-validation rule as the
            // datagram factory.
            this._createStreamSocket = value;
        }

        [LineNumberTable(new byte[] { 156, 145, 162, 100, 137, 146 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static void setDefaultLocalDtlsCertificate(DtlsCertificate value)
        {
            // Null is passed through as a null array rather than as an array holding one null.
            // This keeps "no default certificate" distinct from "one certificate".
            if (value == null)
            {
                Connection.setDefaultLocalDtlsCertificates(null);
                return;
            }
            // A single certificate becomes a one-element array, so getLocalDtlsCertificate-style
            // reads of element 0 return it.
            Connection.setDefaultLocalDtlsCertificates(new DtlsCertificate[]
			{
				value
			});
        }

        [LineNumberTable(new byte[] { 156, 130, 162, 104 })]
        public virtual void setDtlsCipherSuites(DtlsCipherSuite[] value)
        {
            // Only the array reference is stored, so later changes to the caller's array are
            // visible through this field.
            this.__cipherSuites = value;
        }

        [LineNumberTable(new byte[] { 156, 127, 130, 104 })]
        public virtual void setDtlsClientVersion(DtlsProtocolVersion value)
        {
            // Stored without checking it against the server min and max versions set below.
            this.__dtlsClientVersion = value;
        }

        [LineNumberTable(new byte[] { 156, 124, 98, 104 })]
        public virtual void setDtlsServerMaxVersion(DtlsProtocolVersion value)
        {
            this.__dtlsServerMaxVersion = value;
        }

        [LineNumberTable(new byte[] { 156, 121, 66, 104 })]
        public virtual void setDtlsServerMinVersion(DtlsProtocolVersion value)
        {
            // Nothing here checks that min does not exceed max; any ordering rule is up to the
            // caller or later code.
            this.__dtlsServerMinVersion = value;
        }

        [LineNumberTable(new byte[] { 156, 103, 162, 104 })]
        public virtual void setIcePolicy(IcePolicy value)
        {
            this.__icePolicy = value;
        }

        [LineNumberTable(new byte[] { 156, 96, 66, 104 })]
        public virtual void setKeepAliveInterval(int value)
        {
            // The interval is stored as given; zero and negative values are not rejected here.
            this.__keepAliveInterval = value;
        }

        [LineNumberTable(new byte[] { 156, 94, 98, 100, 138, 147 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setLocalDtlsCertificate(DtlsCertificate value)
        {
            if (value == null)
            {
                // Same null convention as the static default setter: null clears the instance list
                // rather than storing { null }.
                this.setLocalDtlsCertificates(null);
                return;
            }
            this.setLocalDtlsCertificates(new DtlsCertificate[]
			{
				value
			});
        }

        [LineNumberTable(new byte[] { 156, 85, 98, 100, 138, 147 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setPrivateIPAddress(string value)
        {
            if (value == null)
            {
                // Setting null clears the whole private address list. Otherwise the list is
                // replaced by a single address, and getPrivateIPAddress then returns it.
                this.setPrivateIPAddresses(null);
                return;
            }
            this.setPrivateIPAddresses(new string[]
			{
				value
			});
        }

        [LineNumberTable(new byte[] { 156, 78, 162, 100, 138, 147 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setPublicIPAddress(string value)
        {
            if (value == null)
            {
                // Mirrors the private address setter: null clears, any other value becomes the
                // only public address.
                this.setPublicIPAddresses(null);
                return;
            }
            this.setPublicIPAddresses(new string[]
			{
				value
			});
        }

        [LineNumberTable(new byte[] { 156, 58, 129, 67, 104 })]
        public virtual void setSynchronizeMediaStreams(bool value)
        {
            // The bool passes through an sbyte and back unchanged: true gives 1 gives true, false
            // gives 0 gives false.
            sbyte b = value ? (sbyte)1 : (sbyte)0;
            this._synchronizeMediaStreams = ((int)b != 0);
        }

        [LineNumberTable(new byte[] { 156, 53, 162, 104 })]
        [Signature("(Lfm/mitavik/IFunction1<Lfm/mitavik/DataBuffer;Lfm/mitavik/DataBuffer;>;)V")]
        public virtual void setTestReceivedRtpBuffer(IFunction1 value)
        {
            // Stores a DataBuffer-to-DataBuffer function for received RTP buffers. Null is stored
            // as-is.
            this._testReceivedRtpBuffer = value;
        }

        [LineNumberTable(new byte[] { 156, 50, 130, 104 })]
        public virtual void setTestRoundTripTime(int value)
        {
            // Stored as given, with no range check.
            this.__testRoundTripTime = value;
        }

        [LineNumberTable(new byte[] { 156, 47, 130, 104 })]
        [Signature("(Lfm/mitavik/IFunction1<Lfm/mitavik/DataBuffer;Lfm/mitavik/DataBuffer;>;)V")]
        public virtual void setTestSendingRtpBuffer(IFunction1 value)
        {
            // Counterpart of the received-buffer hook, holding a function for outgoing RTP
            // buffers.
            this._testSendingRtpBuffer = value;
        }

        #region composited

        /// <summary>
        /// Overrides the base signature typed on StreamBase and forwards to the Stream-typed
        /// overload.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 140, 65, 71 }), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Protected), EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override Error processSdpMediaDescription(StreamBase sb, MediaDescription md, int i, bool b1, bool b2)
        {
            // The flags go through the same sbyte round trip as setSynchronizeMediaStreams and
            // arrive unchanged.
            sbyte b3 = b1 ? (sbyte)1 : (sbyte)0;
            sbyte b4 = b2 ? (sbyte)1 : (sbyte)0;
            // The cast throws InvalidCastException if sb is not a Stream, so callers must pass
            // Stream instances.
            return this.processSdpMediaDescription((Stream)sb, md, i, (int)b3 != 0, (int)b4 != 0);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Protected), EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override ConnectionBase __n0565a29bb0b74fe4492c43fa()
        {
            // Overrides the base member by returning getInstance(), the Connection-typed result
            // seen as a ConnectionBase.
            return this.getInstance();
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public), EditorBrowsable(EditorBrowsableState.Never)]
        public override object[] __n06ca0227bc504c01e7d8d7c2()
        {
            // Exposes getVideoStreams through the object[] signature the base class declares.
            return this.getVideoStreams();
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public), EditorBrowsable(EditorBrowsableState.Never)]
        public override object[] __n7e05fc47c3091ba9646c3378()
        {
            // Same forwarding pattern for all streams via getStreams.
            return this.getStreams();
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public), EditorBrowsable(EditorBrowsableState.Never)]
        public override object[] __nefd5dec0119db1ca754db0be()
        {
            // Same forwarding pattern for data streams.
            return this.getDataStreams();
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public), EditorBrowsable(EditorBrowsableState.Never)]
        public override object[] __n5adab74932fde21d8e3a393b()
        {
            // Same forwarding pattern for audio streams.
            return this.getAudioStreams();
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessReliableDataChannelStateChange(Connection connection, DataChannel channel)
        {
            // This and the other static access methods take the connection as an explicit argument
            // and call the matching instance method, giving handler classes one entry point per
            // callback.
            connection.processReliableDataChannelStateChange(channel);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessReliableDataTransportStateChange(Connection connection, ReliableTransport transport)
        {
            connection.processReliableDataTransportStateChange(transport);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessMediaTransportStateChange(Connection connection, GardaRaTransport transport)
        {
            connection.processMediaTransportStateChange(transport);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessSrtpListenerStateChange(Connection connection, SrtpListener listener)
        {
            connection.processSrtpListenerStateChange(listener);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessGathererStateChange(Connection connection, IceGatherer gatherer)
        {
            connection.processGathererStateChange(gatherer);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessNewLocalCandidate(Connection connection, IceGatherer gatherer, IceCandidate candidate)
        {
            // Passes both the gatherer and the new candidate through, so the connection knows
            // which gatherer produced it.
            connection.processNewLocalCandidate(gatherer, candidate);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessIceTransportStateChange(Connection connection, IceTransport transport)
        {
            connection.processIceTransportStateChange(transport);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessActiveCandidatePairChange(Connection connection, IceTransport transport, IceCandidatePair candidatePair)
        {
            // The transport and its new active pair are forwarded together in one call.
            connection.processActiveCandidatePairChange(transport, candidatePair);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessDtlsTransportStateChange(Connection connection, DtlsTransport transport)
        {
            connection.processDtlsTransportStateChange(transport);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessLogRTT(Connection connection, ScheduledItem item)
        {
            // Forwards the scheduled item that fired, so logRTT receives it.
            connection.logRTT(item);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessProcessBandwidthAdaptationPolicyChanged(Connection connection, Stream stream)
        {
            connection.processBandwidthAdaptationPolicyChanged(stream);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessVerifyGatherersDown(Connection connection, ScheduledItem item)
        {
            // Scheduled-item callbacks like this one pass the firing item through unchanged.
            connection.verifyGatherersDown(item);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessEstablishConnectionTimeout(Connection connection, ScheduledItem item)
        {
            connection.establishConnectionTimeout(item);
        }

        [LineNumberTable(8), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Static)]
        internal static void accessFinalise(Connection connection, ConnectionState state, Error error)
        {
            // Forwards both the terminal state and the error to finalise. Either argument may be
            // null here; finalise decides how to handle that.
            connection.finalise(state, error);
        }

        [SpecialName, Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/SctpTransport;>;"), EnclosingMethod(null, "buildDataStream", "(Lfm.mitavik.DataStream;Lfm.mitavik.CoreTransport;)Lfm.mitavik.Error;"), Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        internal class SctpTransportStateChangeAnonymousInnerClassHelper : java.lang.Object, IActionDelegate1, IAction1
        {
            private Connection connection;

            [LineNumberTable(new byte[] { 159, 106, 98, 111 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(SctpTransport transport)
            {
                // Every invocation forwards the transport straight to the connection's SCTP state
                // handler.
                this.connection.processSctpTransportStateChange(transport);
            }

            [LineNumberTable(140), MethodImpl(MethodImplOptions.NoInlining)]
            internal SctpTransportStateChangeAnonymousInnerClassHelper(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(142)]
            public virtual string getId()
            {
                // Returns a constant identifier, the same for every instance of this class.
                return "fm.mitavik.Connection.processSctpTransportStateChange";
            }

            [LineNumberTable(140), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
            public virtual void invoke(object obj)
            {
                // The untyped overload casts and forwards. Anything other than an SctpTransport
                // causes an InvalidCastException.
                this.invoke((SctpTransport)obj);
            }
        }


        [SpecialName, Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/GardaRaTransport;>;"), EnclosingMethod(null, "buildMediaStream", "(Lfm.mitavik.Stream;Lfm.mitavik.CoreTransport;Lfm.mitavik.CoreTransport;)Lfm.mitavik.Error;"), Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        internal class MediaTransportStateChangeAnonymousInnerClassHelper : java.lang.Object, IActionDelegate1, IAction1
        {
            private Connection connection;

            [LineNumberTable(new byte[] { 159, 76, 130, 111 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(GardaRaTransport transport)
            {
                // Forwards to processMediaTransportStateChange, the same method the static
                // accessor above reaches.
                this.connection.processMediaTransportStateChange(transport);
            }

            [LineNumberTable(261), MethodImpl(MethodImplOptions.NoInlining)]
            internal MediaTransportStateChangeAnonymousInnerClassHelper(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(263)]
            public virtual string getId()
            {
                // Constant identifier shared by all instances of this helper.
                return "fm.mitavik.Connection.processMediaTransportStateChange";
            }

            [LineNumberTable(261), MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
            public virtual void invoke(object obj)
            {
                // The untyped entry point casts to GardaRaTransport; a wrong type throws
                // InvalidCastException before the connection is reached.
                this.invoke((GardaRaTransport)obj);
            }
        }
        #endregion
    }
}
