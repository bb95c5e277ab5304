/*
 * Builds the transport stack under each stream of a connection, and sets up the connection's
 * defaults and its streams when it is constructed. doBuildStreamTransports makes one core
 * transport per stream through buildCoreTransport, then walks the streams by index range (audio,
 * then video, then data). It hands each stream to buildMediaStream or buildDataStream together
 * with its core transport and optional RTCP transport. Media streams get RTP, SRTP and listener
 * layers, and data streams get SCTP and reliable layers on the core transport's DTLS transport.
 * Each layer's id is recorded in a map that points back to its stream. The build helpers run under
 * _connectionLock, which the constructor also hands to the scheduler and to every stream.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using java.util;

namespace valmebex.mitavik
{
public partial class Connection : ConnectionBase
{
    /// <summary>
    /// Returns null on success, or the first Error produced by a core, media or data build step,
    /// which stops the build at that point. A Java-mappable exception becomes a
    /// SERVICE_STACK_FAILURE error, and any other exception is rethrown.
    /// </summary>
    private Error doBuildStreamTransports()
    {
        try
        {
            Error ret = null;

            // Despite its name, this holds the number of RTCP core transport slots, which stays
            // zero unless the multiplex policy is Negotiated.
            int dtlsTransportIndex = 0;
            int coreTransportCapacity = 0; 
            // Passing zero-length typed arrays to toArray makes it return arrays of the concrete
            // stream types, so the casts succeed and the arrays can be indexed below.
            AudioStream[] audioStreams = (AudioStream[])getStreamsByType(StreamType.Audio).toArray(new AudioStream[0]);
            VideoStream[] videoStreams = (VideoStream[])getStreamsByType(StreamType.Video).toArray(new VideoStream[0]);
            DataStream[] dataStreams = (DataStream[])getStreamsByType(StreamType.Application).toArray(new DataStream[0]);

            CoreTransport[] coreTransports = null; 
            CoreTransport[] rtcpCoreTransports = null;

            // There is one core transport per stream of any type, so stream index and core
            // transport index line up in the second loop.
            coreTransportCapacity = (audioStreams.Length + videoStreams.Length + dataStreams.Length);

            // Under NEGOTIATE, each audio and video stream gets its own RTCP transport, which
            // disableSecondaryComponent drops once the peer answers with rtcp-mux; data streams
            // never do. Under any other policy, no separate RTCP transports are made and every
            // stream multiplexes. Example: 1 audio, 2 video and 1 data stream give 4 core
            // transports and 3 RTCP slots.
            if (Global.equals(getMultiplexPolicy(), MultiplexPolicy.Negotiated))
            {
                dtlsTransportIndex = (videoStreams.Length + audioStreams.Length);
            }

            coreTransports = new CoreTransport[coreTransportCapacity];
            rtcpCoreTransports = new CoreTransport[dtlsTransportIndex];

            /// check if dtls decision needs to be made
            bool useDtls = false;
            // DTLS is all-or-nothing across the connection: if any single stream wants it, every
            // core transport is built with it.
            foreach (Stream currentStream in getStreams())
            {
                useDtls = (useDtls || currentStream.getUseDtls());
            }

            CoreTransport coreTransport = null;
            CoreTransport coreRtcpTransport = null;

            for (int coreTransportIndex = 0; coreTransportIndex < coreTransports.Length; coreTransportIndex++)
            {
                // An index is multiplexed when it lies past the last RTCP slot. With 3 slots,
                // indexes 0 to 2 get separate RTCP and index 3 compares 3 > 2, so it multiplexes.
                // With 0 slots the bound is -1, so every index multiplexes.
                bool multiplex = coreTransportIndex > (rtcpCoreTransports.Length - 1);

                // The holders carry the transports left from the previous pass (null on the first
                // pass) into buildCoreTransport and bring the newly built ones back out.
                Holder coreHolder = new Holder(coreTransport);
                Holder coreRtcpHolder = new Holder(coreRtcpTransport);
                ret = buildCoreTransport(null, null, coreHolder, coreRtcpHolder, multiplex, useDtls, coreTransportIndex);
                coreTransport = (CoreTransport)coreHolder.getValue();
                coreRtcpTransport = (CoreTransport)coreRtcpHolder.getValue();

                if (ret != null)
                {
                    return ret;
                }

                coreTransports[coreTransportIndex] = coreTransport;

                if (!multiplex)
                {
                    // An RTCP transport is stored only for non-multiplexed indexes. Those are
                    // always below rtcpCoreTransports.Length, so this write stays in bounds.
                    rtcpCoreTransports[coreTransportIndex] = coreRtcpTransport;
                }
            }

            Stream stream = null;

            for (int streamIndex = 0; streamIndex < getStreams().Length; streamIndex++)
            {
                // Streams past the RTCP array, which means data streams or all streams under a
                // policy other than NEGOTIATE, get null and carry RTCP on their RTP transport.
                CoreTransport streamRtcpTransport = (streamIndex >= rtcpCoreTransports.Length ? null : rtcpCoreTransports[streamIndex]);

                // Index ranges pick the stream type. With 1 audio, 2 video and 1 data stream,
                // index 0 is audio, indexes 1 and 2 are videoStreams[0] and [1], and index 3 gives
                // dataStreamIndex 3 - 1 - 2 = 0.
                if (streamIndex < audioStreams.Length)
                {
                    ret = buildMediaStream(audioStreams[streamIndex], coreTransports[streamIndex], streamRtcpTransport);
                    stream = audioStreams[streamIndex];
                }
                else if (streamIndex < (audioStreams.Length + videoStreams.Length))
                {
                    int videoStreamIndex = streamIndex - audioStreams.Length;

                    ret = buildMediaStream(videoStreams[videoStreamIndex], coreTransports[streamIndex], streamRtcpTransport);
                    stream = videoStreams[videoStreamIndex];
                }
                else
                {
                    int dataStreamIndex = streamIndex - audioStreams.Length - videoStreams.Length;

                    ret = buildDataStream(dataStreams[dataStreamIndex], coreTransports[streamIndex]);
                    stream = dataStreams[dataStreamIndex];
                }

                if (ret != null)
                {
                    return ret;
                }

                // This runs only after the stream's transports are built, so the local parameters
                // reach core transports that already exist.
                stream.assignLocalParametersToCoreTransports();

                // Every stream whose encryption policy is not RTP_ONLY gets local DTLS parameters
                // with the Server role and the connection's local fingerprints.
                if (!Global.equals(stream.getEncryptionPolicy(), EncryptionPolicy.RTP_ONLY))
                {
                    stream.setLocalDtlsParameters(new DtlsParameters(valmebex.mitavik.DtlsRole.Server, getLocalDtlsFingerprints()));
                }
            }
        }
        catch (System.Exception lastEx)
        {
            // The runtime maps the .NET exception to its Java counterpart. If that is not a
            // java.lang.Exception, the original is rethrown unchanged.
            java.lang.Exception mappedEx = ikvm.runtime.Util.mapException(lastEx) as java.lang.Exception;
            if (mappedEx == null)
            {
                throw;
            }
            return new Error (valmebex.mitavik.ErrorCode.SERVICE_STACK_FAILURE, mappedEx);
        }

        return null;
    }

    /**
     * Get the active streams in the connection.
     */
    public virtual Stream[] getStreams()
    {
        // Returns the values of the internal stream collection cast to a Stream array.
        return (Stream[])__streams.getValues();
    }

    /// <summary>
    /// Seeds every field with a starting value, including empty maps and lists for the
    /// transport-to-stream lookups that the build methods fill. It then calls initialize last, so
    /// the setters and stream setup there see initialised fields.
    /// </summary>
    public Connection(Stream[] streams)
        : base(new java.lang.Object())
    {
        _verboseDebugMessages = false;
        __testRoundTripTime = -1;
        __logRTT = null;
        __icePolicy = IcePolicy.TRICKLE;
        __keepAliveInterval = 1000;
        // The -1 here is only a starting value. initialize replaces it with a random 64-bit tie
        // breaker.
        __iceTieBreaker = -1;
        __iceTransports = new HashMap();
        __iceConnectionState = IceConnectionState.New;
        __dtlsTransports = new HashMap();
        __dtlsCertificatesLock = new java.lang.Object();
        __dtlsServerMinVersion = DtlsProtocolVersion.Dtls10;
        __dtlsServerMaxVersion = DtlsProtocolVersion.Dtls12;
        __dtlsClientVersion = DtlsProtocolVersion.Dtls10;
        __cipherSuites = new DtlsCipherSuite[]{DtlsCipherSuite.EcdheEcdsaAes128GcmSha256, DtlsCipherSuite.TLS_DHE_RSA_WITH_AES_128_GCM_SHA256, DtlsCipherSuite.EcdheRsaAes128GcmSha256, DtlsCipherSuite.EcdheEcdsaAes128CbcSha256, DtlsCipherSuite.TLS_DHE_RSA_WITH_AES_128_CBC_SHA256, DtlsCipherSuite.EcdheRsaAes128CbcSha256, DtlsCipherSuite.EcdheEcdsaAes128Sha, DtlsCipherSuite.TLS_DHE_RSA_WITH_AES_128_CBC_SHA, DtlsCipherSuite.EcdheRsaAes128Sha};
        __localDtlsFingerprintLock = new java.lang.Object();
        __primaryCoreTransports = new ArrayList();
        __secondaryCoreTransports = new ArrayList();
        __coreTransportsForGatherer = new HashMap();
        __coreTransportForIceTransport = new HashMap();
        __coreTransportForDtlsTransport = new HashMap();
        __streamsForDtlsTransport = new HashMap();
        __streamsForIceTransport = new HashMap();
        __streamForSctpTransport = new HashMap();
        __streamForReliableDataTransport = new HashMap();
        __streamForAudioTransport = new HashMap();
        __streamForVideoTransport = new HashMap();
        __gatheringState = IceGatheringState.New;
        __gatherers = new HashMap();
        __cachedLocalCandidates = new ArrayList();
        __streams = new StreamCollection();
        __localSignallingSessionId = -1;
        __localSignallingSessionVersion = 1;
        __promiseToBeResolved = null;
        __createOffer = false;
        __createAnswer = false;
        _originalSignallingExchangeComplete = false;
        // If a stream is null or already attached to a connection, this call throws and
        // construction fails.
        initialize(streams);
    }

    private void initialize(Stream[] streams)
    {
        // The key check runs before any scheduler, certificate or stream setup.
        License.checkKey();

        // This creates the item that will call LogRttDelegate for this connection. It is only
        // created here and is not scheduled in this method.
        __logRTT = new ScheduledItem(new LogRttDelegate(this), 0, 60000, ScheduledItem.getUnset(), ScheduledItem.getUnset());

        __localDtlsCertificates = getDefaultLocalDtlsCertificates();

        //init scheduler
        __scheduler = new Scheduler(_connectionLock);

        /// set defaults
        setBundlePolicy(BundlePolicy.MAXIMUM);
        // Negotiated is the default that makes doBuildStreamTransports reserve separate RTCP
        // transports for audio and video streams.
        setMultiplexPolicy(MultiplexPolicy.Negotiated);
        setIcePortRange(new IcePortRange());
        setIceAddressTypes(new AddressType[] { AddressType.IPv4, AddressType.IPv6 });

        // The getters document these timeouts in milliseconds, so the defaults are 1000 ms for TCP
        // connects and 2000 ms for STUN requests, with 5 requests allowed per TURN allocate and
        // per STUN binding.
        setTcpConnectTimeout(1000);
        setTurnAllocateRequestLimit(5);
        setStunBindingRequestLimit(5);
        setStunRequestTimeout(2000);
        setIceRole(IceRole.UNDEFINED);

        /// init ice
        byte[] iceTieBreaker = new byte[8];
        // Eight random bytes are folded into a single 64-bit value, which overwrites the -1
        // placeholder set in the constructor.
        LockedRandomizer.nextBytes(iceTieBreaker);
        __iceTieBreaker = Binary.fromBytes64(iceTieBreaker, 0, false);

        // Numbering starts from the current collection count, so the new streams continue after
        // any streams the collection already holds.
        int streamIndex = __streams.getCount();

        // Streams are processed in order. If one fails validation, the streams before it have
        // already been given an index, connection id and lock, but none of them have been added to
        // __streams.
        foreach (Stream stream in streams)
        {
            if (stream == null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Cannot initialize a connection with a null stream."));
            }
            else if (stream.getConnectionId() != null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Stream ({0}) is already associated with another connection.", StringExtensions.toLower(stream.getType().toString()))));
            }
            else
            {
                // Each accepted stream takes the next index, this connection's id (which marks it
                // as attached for later checks) and the shared connection lock.
                stream.setIndex(streamIndex++);
                stream.setConnectionId(getId());
                stream.setStateLock(_connectionLock);

                if (Global.equals(stream.getType(), StreamType.Audio))
                {
                    AudioStream audioStream = (AudioStream)stream;
                    // The Audio stream type means the stream is cast to AudioStream. One handler
                    // is removed and a different handler object is added for bandwidth adaptation
                    // policy changes.
                    audioStream.removeOnBandwidthAdaptationPolicyChange(new BandwidthAdaptationPolicyChangedHandler1(this));
                    audioStream.addOnBandwidthAdaptationPolicyChange(new BandwidthAdaptationPolicyChangedHandler2(this));
                }
                else if (Global.equals(stream.getType(), StreamType.Video))
                {
                    VideoStream videoStream = (VideoStream)stream;
                    videoStream.removeOnBandwidthAdaptationPolicyChange(new BandwidthAdaptationPolicyDelegate1(this));
                    videoStream.addOnBandwidthAdaptationPolicyChange(new BandwidthAdaptationPolicyDelegate2(this));
                }
            }
        }

        // The collection receives the streams only after every one has passed validation, and then
        // the stream indexing is set up over the complete set.
        __streams.addMany(streams);
        initialiseStreamIndexing();
    }

    /**
     * Get the port range of ice candidates.
     */
    public virtual valmebex.mitavik.IcePortRange getIcePortRange()
    {
        return _icePortRange;
    }

    /**
     * The IP address types used when gathering host candidates.
     */
    public virtual AddressType[] getIceAddressTypes()
    {
        return _iceAddressTypes;
    }

    /**
     * The number of milliseconds all stun transactions have to complete before termination.
     */
    public virtual int getStunRequestTimeout()
    {
        return _stunRequestTimeout;
    }

    /**
     * The number of milliseconds all tcp connection attempts have to complete before termination.
     */
    public virtual int getTcpConnectTimeout()
    {
        return _tcpConnectTimeout;
    }

    /**
     * The number of turn allocate requests allowed to distribute.
     */
    public virtual int getTurnAllocateRequestLimit()
    {
        return _turnAllocateRequestLimit;
    }

    /**
     * The number of stun binding requests per stun server allowed to distribute when resolving
     * reflexive candidates.
     */
    public virtual int getStunBindingRequestLimit()
    {
        return _stunBindingRequestLimit;
    }

    /**
     * When specified, use these public IP addresses instead of using STUN/TURN servers to resolve
     * reflexive candidates.
     */
    public virtual string[] getPublicIPAddresses()
    {
        return _publicIPAddresses;
    }

    /**
     * When specified, use these private IP addresses instead of probing host interface for private IP
     * addresses.
     */
    public virtual string[] getPrivateIPAddresses()
    {
        return _privateIPAddresses;
    }

    /**
     * Set to create custom datagram sockets, otherwise an implicit datagram socket will be used.
     */
    public virtual IFunction1 getCreateDatagramSocket()
    {
        return _createDatagramSocket;
    }

    /**
     * Set to create custom stream sockets, otherwise an implicit stream socket will be used.
     */
    public virtual IFunction1 getCreateStreamSocket()
    {
        return _createStreamSocket;
    }

    /// <summary>
    /// Fetches the list stored under key, or starts a new one if the key is absent, and appends
    /// value. Duplicates are kept. The list is then stored back under key.
    /// </summary>
    private void addToDictionaryList<T>(HashMap dictionary, string key, T value)
    {
        ArrayList list = null;

        Holder listHolder = new Holder(null);
        if (HashMapExtensions.tryGetValue(dictionary, key, listHolder))
        {
            list = (ArrayList)listHolder.getValue();
        }
        else
        {
            list = new ArrayList();
        }

        list.add(value);

        HashMapExtensions.set(HashMapExtensions.getItem(dictionary), key, list);
    }

    /// <summary>
    /// Bundles the connection's current ICE gathering settings into one options object tagged with
    /// the stream index. Settings changed later do not affect options that were already built.
    /// </summary>
    private IceGatherOptions createIceGatherOptions(int streamIndex)
    {
        IceGatherOptions iceGatherOptions = new IceGatherOptions(getIceGatherPolicy(), getIceServers(), getIcePortRange(),
            getIceAddressTypes(), getStunRequestTimeout(), getTcpConnectTimeout(), getTurnAllocateRequestLimit(), getStunBindingRequestLimit());
        iceGatherOptions.setStreamIndex(streamIndex);
        iceGatherOptions.setPublicIPAddresses(getPublicIPAddresses());
        iceGatherOptions.setPrivateIPAddresses(getPrivateIPAddresses());
        iceGatherOptions.setCreateDatagramSocket(getCreateDatagramSocket());
        iceGatherOptions.setCreateStreamSocket(getCreateStreamSocket());

        return iceGatherOptions;
    }

    /// <summary>
    /// Every call builds a fresh options object with keep-alives for all pairs, using the current
    /// dead stream timeout and keep-alive interval.
    /// </summary>
    private IceTransportOptions getIceTransportOptions()
    {
        return new IceTransportOptions(IceKeepAlivePolicy.All, getDeadStreamTimeout(), getKeepAliveInterval());
    }

    /**
     * The ICE policy being employed by the session ({@see fm.mitavik.IcePolicy}).
     */
    public virtual valmebex.mitavik.IcePolicy getIcePolicy()
    {
        return __icePolicy;
    }

    /**
     * A collection of DTLS certificates to use for DTLS handshakes. When none is set, a certificate
     * of the default key type is generated and used for the life of the object. Expiring
     * certificates that allow automatic regeneration are regenerated.
     */
    public virtual DtlsCertificate[] getLocalDtlsCertificates()
    {
        // The certificates lock makes generation happen once, even with concurrent callers. Later
        // calls reuse the stored array and only regenerate entries that are expiring.
        lock(__dtlsCertificatesLock)
        {
            if (__localDtlsCertificates == null)
            {
                if (__log.getIsInfoEnabled())
                {
                    __log.info(StringExtensions.format("Generating {0} certificate for connection {1}...", StringExtensions.toUpper(DtlsCertificate.getDefaultKeyType().toString()), getId()));
                }

                long certificatetime = ManagedStopwatch.getTimestamp();

                __localDtlsCertificates = new DtlsCertificate[] { DtlsCertificate.generateCertificate() };

                if (__log.getIsInfoEnabled())
                {
                    // Elapsed stopwatch ticks are divided by ticks per millisecond. For example,
                    // 50,000 ticks at 10,000 ticks per millisecond are logged as 5 ms.
                    int certificateTime2 = (int)(((ManagedStopwatch.getTimestamp() - certificatetime) / Constants.getTicksPerMillisecond()));
                    __log.info(StringExtensions.format("{0} certificate generated in {1}ms for connection {2}.", StringExtensions.toUpper(DtlsCertificate.getDefaultKeyType().toString()), IntegerExtensions.toString(java.lang.Integer.valueOf(certificateTime2)), getId()));
                }
            }

            for (int dtlsCertificateIndex = 0; dtlsCertificateIndex < __localDtlsCertificates.Length; dtlsCertificateIndex++)
            {
                // An entry is regenerated in place only when it is both expiring and marked for
                // automatic regeneration. The stored array itself is what gets returned, not a
                // copy.
                if (__localDtlsCertificates[dtlsCertificateIndex].getIsExpiring() && __localDtlsCertificates[dtlsCertificateIndex].getAutoRegenerate())
                {
                    __log.info(StringExtensions.format("Regenerating certificate for connection {0}.", getId()));
                    __localDtlsCertificates[dtlsCertificateIndex].regenerate();
                }
            }

            return __localDtlsCertificates;
        }
    }

    /**
     * Get all active streams of the specified type in the connection.
     */
    public virtual ArrayList getStreamsByType(StreamType type)
    {
        return __streams.getManyByType(type);
    }

    /**
     * The policy for multiplexing RTP and RTCP over a single transport.
     */
    public virtual valmebex.mitavik.MultiplexPolicy getMultiplexPolicy()
    {
        return _multiplexPolicy;
    }

    /// <summary>
    /// Build the core transport while holding the connection lock.
    /// </summary>
    private Error buildCoreTransport(IceGatherer rtpGatherer, IceGatherer rtcpGatherer, Holder core, Holder coreRtcp, bool multiplex, bool useDtls, int streamIndex)
    {
        // Copies the flags into locals and builds the core transport while holding
        // _connectionLock. The core and coreRtcp holders receive the results.
        bool multiplexFinal = multiplex;
        bool useDtlsFinal = useDtls;

        lock(_connectionLock)
        {
            Error retVal = doBuildCoreTransport(rtpGatherer, rtcpGatherer, core, coreRtcp, multiplexFinal, useDtlsFinal, streamIndex);

            return retVal;
        }
    }

    private Error buildMediaStream(Stream stream, CoreTransport rtpCoreTransport, CoreTransport rtcpCoreTransport)
    {
        lock(_connectionLock)
        {
            Error retVal = assignCoreTransportToStream(stream, rtpCoreTransport, rtcpCoreTransport);

            // When the stream has no separate RTCP transport, the RTP ICE transport also serves as
            // the RTCP path for the SRTP transport.
            IceTransport iceTransport = (rtcpCoreTransport != null) ? rtcpCoreTransport.getIceTransport() : rtpCoreTransport.getIceTransport();

            if (retVal == null)
            {
                // The video and audio branches run the same steps with their own transport,
                // handler and map types: RTP transport, SRTP transport, listener, id mapping and
                // then state handlers.
                if (stream is VideoStream)
                {
                    VideoStream videoStream = (VideoStream)stream;

                    videoStream.setRtpTransport(new RtpVideoTransport(_connectionLock, videoStream.getNackConfig(), videoStream.getRedFecConfig(), videoStream.getJitterConfig(), videoStream.getDisableAutomaticReports()));
                    videoStream.getRtpTransport().setTestRoundTripTime(getTestRoundTripTime());
                    videoStream.getRtpTransport().setSrtpTransport(new SrtpVideoTransport(_connectionLock, rtpCoreTransport.getIceTransport(), iceTransport));
                    videoStream.getRtpTransport().getSrtpTransport().setTestReceivedRtpBuffer(getTestReceivedRtpBuffer());
                    videoStream.getRtpTransport().getSrtpTransport().setTestSendingRtpBuffer(getTestSendingRtpBuffer());
                    // Unlike the SRTP transport, the listener receives null as its RTCP ICE
                    // transport when the stream is multiplexed.
                    videoStream.getRtpTransport().getSrtpTransport().setListener(new SrtpListener(_connectionLock, rtpCoreTransport.getIceTransport(), (rtcpCoreTransport != null) ? rtcpCoreTransport.getIceTransport() : null, (SrtpVideoTransport)videoStream.getRtpTransport().getSrtpTransport()));

                    // All three layer ids map to the same stream, so a state change reported by
                    // any of the layers can be traced back to its stream.
                    HashMapExtensions.add(__streamForVideoTransport, videoStream.getRtpTransport().getId(), videoStream);
                    HashMapExtensions.add(__streamForVideoTransport, videoStream.getRtpTransport().getSrtpTransport().getId(), videoStream);
                    HashMapExtensions.add(__streamForVideoTransport, videoStream.getRtpTransport().getSrtpTransport().getListener().getId(), videoStream);

                    videoStream.getRtpTransport().addOnStateChange(new MediaTransportStateChangeAction1(this));
                    videoStream.getRtpTransport().getSrtpTransport().addOnStateChange(new MediaTransportStateChangeAction3(this));
                    videoStream.getRtpTransport().getSrtpTransport().getListener().addOnStateChange(new SrtpListenerStateChangeAction1(this));
                }
                else if (stream is AudioStream)
                {
                    AudioStream audioStream = (AudioStream)stream;

                    audioStream.setRtpTransport(new RtpAudioTransport(_connectionLock, audioStream.getNackConfig(), audioStream.getRedFecConfig(), audioStream.getJitterConfig(), audioStream.getDisableAutomaticReports()));
                    audioStream.getRtpTransport().setTestRoundTripTime(getTestRoundTripTime());
                    audioStream.getRtpTransport().setSrtpTransport(new SrtpAudioTransport(_connectionLock, rtpCoreTransport.getIceTransport(), iceTransport));
                    audioStream.getRtpTransport().getSrtpTransport().setTestReceivedRtpBuffer(getTestReceivedRtpBuffer());
                    audioStream.getRtpTransport().getSrtpTransport().setTestSendingRtpBuffer(getTestSendingRtpBuffer());
                    audioStream.getRtpTransport().getSrtpTransport().setListener(new SrtpListener(_connectionLock, rtpCoreTransport.getIceTransport(), (rtcpCoreTransport != null) ? rtcpCoreTransport.getIceTransport() : null, (SrtpAudioTransport)audioStream.getRtpTransport().getSrtpTransport()));

                    HashMapExtensions.add(__streamForAudioTransport, audioStream.getRtpTransport().getId(), audioStream);
                    HashMapExtensions.add(__streamForAudioTransport, audioStream.getRtpTransport().getSrtpTransport().getId(), audioStream);
                    HashMapExtensions.add(__streamForAudioTransport, audioStream.getRtpTransport().getSrtpTransport().getListener().getId(), audioStream);

                    audioStream.getRtpTransport().addOnStateChange(new MediaTransportStateChangeAction2(this));
                    audioStream.getRtpTransport().getSrtpTransport().addOnStateChange(new MediaTransportStateChangeAction4(this));
                    audioStream.getRtpTransport().getSrtpTransport().getListener().addOnStateChange(new SrtpListenerStateChangeAction2(this));
                }
            }

            return retVal;
        }
    }

    /// <summary>
    /// Attaches the core transport with no RTCP transport, then layers SCTP and a reliable
    /// transport over the core's DTLS transport. On a missing DTLS transport or an empty channel
    /// list, it calls shutdownOnFailure and returns an SCTP_MISSING error.
    /// </summary>
    private Error buildDataStream(DataStream stream, CoreTransport coreTransport)
    {
        lock(_connectionLock)
        {
            Error retVal = assignCoreTransportToStream(stream, coreTransport, null);

            if (retVal == null)
            {
                string failMessage = null;
                // The same error code is used for both failure cases below, and only the message
                // tells them apart.
                ErrorCode failError = ErrorCode.SCTP_MISSING;
                valmebex.mitavik.SctpTransport sctpTransport = null;
                DataChannel[] streamChannels = null;

                valmebex.mitavik.ReliableTransport reliableDataTransport = null;

                DtlsTransport core = coreTransport.getDtlsTransport();
                // A data stream can be built only on a core transport that already has a DTLS
                // transport, which it gets when the core is built with DTLS.
                if (core == null)
                {
                    failMessage = "Core not prepared prior to building data stream architecture. No DTLS Transport present.";
                }
                else
                {
                    sctpTransport = new valmebex.mitavik.SctpTransport(_connectionLock, __scheduler, core, 65535, 65535, 5000);
                    stream.setSctpTransport(sctpTransport);

                    streamChannels = (DataChannel[])stream.getChannels();

                    // When the channel list is null or empty, only the failure message is set. The
                    // SCTP transport has already been attached to the stream, and the mapping and
                    // handlers below still run before the method fails.
                    if (streamChannels == null || streamChannels.Length == 0)
                    {
                        failMessage = "Prior to building data stream architecture, data stream must have data channels declared.";
                    }

                    HashMapExtensions.add(__streamForSctpTransport, sctpTransport.getId(), stream);

                    sctpTransport.removeOnStateChange(new SctpTransportStateChangeAction(this));
                    sctpTransport.addOnStateChange(new SctpTransportStateChangeHandler(this));
                }

                if (failMessage != null)
                {
                    retVal = new Error(failError, new java.lang.Exception(failMessage));
                    // reliableDataTransport is still null at this point, so shutdownOnFailure
                    // always receives a null transport id from here.
                    shutdownOnFailure(retVal, TransportType.ReliableDataTransport, (reliableDataTransport != null) ? reliableDataTransport.getId() : null);
                    return retVal;
                }

                // There is one inner reliable channel per declared data channel, kept in the same
                // order, and each data channel also gets its state handlers swapped.
                ReliableChannel[] innerChannels = new ReliableChannel[streamChannels.Length];
                for (int channelIndex = 0; channelIndex < innerChannels.Length; channelIndex++)
                {
                    innerChannels[channelIndex] = streamChannels[channelIndex].getInnerDataChannel();

                    streamChannels[channelIndex].removeOnStateChange(new ReliableDataChannelStateChangeHandler1(this));
                    streamChannels[channelIndex].addOnStateChange(new ReliableDataChannelStateChangeHandler2(this));
                }

                int legacyMatching = 0;
                // The legacy channel matching flag is turned into 1 or 0 and then back into a bool
                // for the reliable transport constructor.
                legacyMatching = stream.getLegacyChannelMatching() ? 1 : 0;
                reliableDataTransport = new valmebex.mitavik.ReliableTransport(_connectionLock, sctpTransport, innerChannels, legacyMatching > 0);

                stream.setReliableDataTransport(reliableDataTransport);
                // The reliable transport id is mapped to its stream, in the same way the SCTP
                // transport id was mapped above.
                HashMapExtensions.add(__streamForReliableDataTransport, reliableDataTransport.getId(), stream);

                reliableDataTransport.removeOnStateChange(new ReliableDataTransportStateChangeHandler(this));
                reliableDataTransport.addOnStateChange(new DataStreamTransportStateChangeHandler(this));
            }

            return retVal;
        }
    }
}
}
