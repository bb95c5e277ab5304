namespace valmebex.mitavik
{
    /// <summary>
    /// SCTP INIT chunk (RFC 4960 3.3.2): initiate tag, advertised receiver window credit, outbound and inbound
    /// stream counts, initial TSN, then optional TLV parameters (RFC 3758 Forward-TSN-Supported, RFC 5061
    /// Supported Extensions, RFC 4895 Random / HMAC algorithms / chunk list, cookie preservative, host name).
    /// </summary>
    internal class SctpInitChunk : SctpControlChunk
    {
        private long _initiateTag;
        private long _advertisedReceiverWindowCredit;
        private int _numberOfOutboundStreams;
        private int _numberOfInboundStreams;
        private long _initialTsn;
        private SctpPartialReliabilitySupportParameters _partialReliabilityParameters;
        private SctpAuthenticatedChunksParameters _authenticatedChunksParameters;
        private SctpDynamicAddressReconfigurationSupportParameters _dynamicAddressReconfigurationParameters;
        private SctpCookiePreservativeChunkParameter _cookiePreservative;
        private SctpHostNameAddressChunkParameter _hostNameAddress;
        private SctpGenericChunkParameter[] _unrecognizedParameters;
        protected internal SctpUnrecognizedParameterChunkParameter _unrecognizedParameter;

        public SctpInitChunk(long initiateTag, long advertisedReceiverWindowCredit, int numberOfOutboundStreams, int numberOfInboundStreams, long initialTsn, SctpPartialReliabilitySupportParameters partialReliability, SctpAuthenticatedChunksParameters authenticatedChunks, SctpDynamicAddressReconfigurationSupportParameters dynamicAddressReconfiguration, SctpCookiePreservativeChunkParameter cookiePreservative, SctpHostNameAddressChunkParameter hostNameAddress)
            : this(SctpChunkType.getInitiation(), initiateTag, advertisedReceiverWindowCredit, numberOfOutboundStreams, numberOfInboundStreams, initialTsn)
        {
            _partialReliabilityParameters = partialReliability;
            _authenticatedChunksParameters = authenticatedChunks;
            _dynamicAddressReconfigurationParameters = dynamicAddressReconfiguration;
            _cookiePreservative = cookiePreservative;
            _hostNameAddress = hostNameAddress;
        }

        protected internal SctpInitChunk(int type, long initiateTag, long advertisedReceiverWindowCredit, int numberOfOutboundStreams, int numberOfInboundStreams, long initialTsn)
        {
            // INIT and INIT ACK must not be bundled with any other chunk.
            base.setCanBundleWithDataAndSackChunks(false);
            base.setType(unchecked((sbyte)type));
            base.setUnrecognized(false);
            _initiateTag = initiateTag;
            _advertisedReceiverWindowCredit = advertisedReceiverWindowCredit;
            _numberOfOutboundStreams = numberOfOutboundStreams;
            _numberOfInboundStreams = numberOfInboundStreams;
            _initialTsn = initialTsn;
        }

        public virtual long getInitiateTag() { return _initiateTag; }
        public virtual long getAdvertisedReceiverWindowCredit() { return _advertisedReceiverWindowCredit; }
        public virtual int getNumberOfOutboundStreams() { return _numberOfOutboundStreams; }
        public virtual int getNumberOfInboundStreams() { return _numberOfInboundStreams; }
        public virtual long getInitialTsn() { return _initialTsn; }
        public virtual SctpPartialReliabilitySupportParameters getPartialReliabilityParameters() { return _partialReliabilityParameters; }
        public virtual void setPartialReliabilityParameters(SctpPartialReliabilitySupportParameters value) { _partialReliabilityParameters = value; }
        public virtual SctpAuthenticatedChunksParameters getAuthenticatedChunksParameters() { return _authenticatedChunksParameters; }
        public virtual SctpDynamicAddressReconfigurationSupportParameters getDynamicAddressReconfigurationParameters() { return _dynamicAddressReconfigurationParameters; }
        public virtual SctpCookiePreservativeChunkParameter getCookiePreservative() { return _cookiePreservative; }
        public virtual SctpHostNameAddressChunkParameter getHostNameAddress() { return _hostNameAddress; }
        public virtual SctpGenericChunkParameter[] getUnrecognizedParametersThatNeedToBeReportedBackToSender() { return _unrecognizedParameters; }

        public static SctpInitChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                int length = Binary.fromBytes16(bytes, 2, false);
                SctpInitChunk chunk = new SctpInitChunk(SctpChunkType.getInitiation(), Binary.fromBytes32(bytes, 4, false), Binary.fromBytes32(bytes, 8, false), Binary.fromBytes16(bytes, 12, false), Binary.fromBytes16(bytes, 14, false), Binary.fromBytes32(bytes, 16, false));
                chunk.parseParameters(bytes, 20, length);
                offsetPlus.setValue(length + SctpChunk.calculatePaddingBytes(length));
                return chunk;
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                Log.warn("Could not parse SCTP INIT chunk");
                offsetPlus.setValue(0);
            }
            return null;
        }

        /// <summary>
        /// Reads the optional parameters from offset to the chunk's length. Returns the state cookie parameter if
        /// one is among them (INIT ACK carries it).
        /// </summary>
        protected internal virtual SctpStateCookieChunkParameter parseParameters(byte[] bytes, int offset, int length)
        {
            SctpStateCookieChunkParameter stateCookie = null;
            java.util.ArrayList unrecognized = new java.util.ArrayList();
            bool partialReliability = false;
            bool dynamicAddressReconfiguration = false;
            byte[] random = null;
            int[] hmacIds = null;
            byte[] chunkList = null;
            while (offset + 4 <= length)
            {
                IntegerHolder parameterLength = new IntegerHolder(0);
                SctpTlvParameter parameter = SctpTlvParameter.parseBytes(bytes, offset, parameterLength);
                if (parameter == null || parameterLength.getValue() <= 0)
                {
                    break;
                }
                offset += parameterLength.getValue();
                if (parameter is SctpStateCookieChunkParameter)
                {
                    stateCookie = (SctpStateCookieChunkParameter)parameter;
                }
                else if (parameter is SctpForwardTsnSupportedChunkParameter)
                {
                    partialReliability = true;
                }
                else if (parameter is SctpSupportedExtensionsChunkParameter)
                {
                    foreach (byte extension in ((SctpSupportedExtensionsChunkParameter)parameter).getSupportedChunkExtensions())
                    {
                        if (extension == SctpChunkType.getForwardCumulativeTSN())
                        {
                            partialReliability = true;
                        }
                        else if (extension == SctpChunkType.getAsConf())
                        {
                            dynamicAddressReconfiguration = true;
                        }
                    }
                }
                else if (parameter is SctpRandomChunkParameter)
                {
                    random = ((SctpRandomChunkParameter)parameter).getRandomNumber();
                }
                else if (parameter is SctpRequestedHmacAlgorithmChunkParameter)
                {
                    hmacIds = ((SctpRequestedHmacAlgorithmChunkParameter)parameter).getHmacIdentifiers();
                }
                else if (parameter is SctpChunkListChunkParameter)
                {
                    chunkList = ((SctpChunkListChunkParameter)parameter).getChunkList();
                }
                else if (parameter is SctpCookiePreservativeChunkParameter)
                {
                    _cookiePreservative = (SctpCookiePreservativeChunkParameter)parameter;
                }
                else if (parameter is SctpUnrecognizedParameterChunkParameter)
                {
                    _unrecognizedParameter = (SctpUnrecognizedParameterChunkParameter)parameter;
                }
                else if (parameter is SctpHostNameAddressChunkParameter)
                {
                    _hostNameAddress = (SctpHostNameAddressChunkParameter)parameter;
                }
                else if (parameter is SctpGenericChunkParameter)
                {
                    if (parameter.getReportToSenderIfItIsNotRecognized())
                    {
                        unrecognized.add(parameter);
                    }
                    if (parameter.getDoNotProcessFurtherParametersIfItIsNotRecognized())
                    {
                        break;
                    }
                }
            }
            if (partialReliability)
            {
                _partialReliabilityParameters = new SctpPartialReliabilitySupportParameters(true);
            }
            if (dynamicAddressReconfiguration)
            {
                _dynamicAddressReconfigurationParameters = new SctpDynamicAddressReconfigurationSupportParameters(true);
            }
            if (random != null && hmacIds != null && chunkList != null)
            {
                _authenticatedChunksParameters = new SctpAuthenticatedChunksParameters(true, random, hmacIds, chunkList);
            }
            if (unrecognized.size() > 0)
            {
                _unrecognizedParameters = (SctpGenericChunkParameter[])unrecognized.toArray(new SctpGenericChunkParameter[0]);
            }
            return stateCookie;
        }

        /// <summary>
        /// Writes the fixed fields, then first (INIT ACK's cookie, may be null), then the optional parameters.
        /// </summary>
        protected internal virtual byte[] getBytes(SctpTlvParameter first, SctpTlvParameter last)
        {
            ByteCollection bytes = new ByteCollection();
            bytes.add(unchecked((byte)getType()));
            bytes.add(0);
            bytes.addRange(Binary.toBytes32(_initiateTag, false));
            bytes.addRange(Binary.toBytes32(_advertisedReceiverWindowCredit, false));
            bytes.addRange(Binary.toBytes16(_numberOfOutboundStreams, false));
            bytes.addRange(Binary.toBytes16(_numberOfInboundStreams, false));
            bytes.addRange(Binary.toBytes32(_initialTsn, false));
            if (first != null)
            {
                bytes.addRange(first.getBytes());
            }
            ByteCollection extensions = new ByteCollection();
            if (_partialReliabilityParameters != null && _partialReliabilityParameters.getPartialReliabilitySupportedByThisEndpoint())
            {
                bytes.addRange(new SctpForwardTsnSupportedChunkParameter().getBytes());
                extensions.add(SctpChunkType.getForwardCumulativeTSN());
            }
            if (_dynamicAddressReconfigurationParameters != null && _dynamicAddressReconfigurationParameters.getDynamicAddressReconfigurationSupportedByThisEndpoint())
            {
                extensions.add(SctpChunkType.getAsConf());
                extensions.add(SctpChunkType.getAsConfAck());
            }
            if (_authenticatedChunksParameters != null && _authenticatedChunksParameters.getAuthenticatedChunksSupportedByThisEndpoint())
            {
                extensions.add(SctpChunkType.getAuth());
                bytes.addRange(new SctpRandomChunkParameter(_authenticatedChunksParameters.getRandom()).getBytes());
                bytes.addRange(new SctpRequestedHmacAlgorithmChunkParameter(_authenticatedChunksParameters.getHmacIdentifiers()).getBytes());
                bytes.addRange(new SctpChunkListChunkParameter(_authenticatedChunksParameters.getChunksToBeAuthenticated()).getBytes());
            }
            if (extensions.getCount() > 0)
            {
                bytes.addRange(new SctpSupportedExtensionsChunkParameter(extensions.toArray()).getBytes());
            }
            if (_cookiePreservative != null)
            {
                bytes.addRange(_cookiePreservative.getBytes());
            }
            if (_hostNameAddress != null)
            {
                bytes.addRange(_hostNameAddress.getBytes());
            }
            if (last != null)
            {
                bytes.addRange(last.getBytes());
            }
            bytes.insertRange(2, Binary.toBytes16(bytes.getCount() + 2, false));
            SctpChunk.addPadding(bytes);
            return bytes.toArray();
        }

        public override byte[] getBytes()
        {
            return getBytes(null, null);
        }
    }
}
