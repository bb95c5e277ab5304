namespace valmebex.mitavik
{
    /// <summary>
    /// SCTP INIT ACK chunk (RFC 4960 3.3.3): the INIT fields plus the mandatory State Cookie parameter, and an
    /// Unrecognized Parameter parameter naming what the INIT carried that this end does not know.
    /// </summary>
    internal class SctpInitAckChunk : SctpInitChunk
    {
        private SctpStateCookieChunkParameter _stateCookieChunk;

        public SctpInitAckChunk(long initiateTag, long advertisedReceiverWindowCredit, int numberOfOutboundStreams, int numberOfInboundStreams, long initialTsn, SctpStateCookieChunkParameter stateCookieChunk, SctpHostNameAddressChunkParameter hostNameAddress, SctpUnrecognizedParameterChunkParameter unrecognizedParameter)
            : base(SctpChunkType.getInitiationAck(), initiateTag, advertisedReceiverWindowCredit, numberOfOutboundStreams, numberOfInboundStreams, initialTsn)
        {
            _stateCookieChunk = stateCookieChunk;
            _unrecognizedParameter = unrecognizedParameter;
        }

        public virtual SctpStateCookieChunkParameter getStateCookieChunk()
        {
            return _stateCookieChunk;
        }

        public virtual SctpUnrecognizedParameterChunkParameter getUnrecognizedParameter()
        {
            return _unrecognizedParameter;
        }

        public new static SctpInitAckChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                int length = Binary.fromBytes16(bytes, 2, false);
                SctpInitAckChunk chunk = new SctpInitAckChunk(Binary.fromBytes32(bytes, 4, false), Binary.fromBytes32(bytes, 8, false), Binary.fromBytes16(bytes, 12, false), Binary.fromBytes16(bytes, 14, false), Binary.fromBytes32(bytes, 16, false), null, null, null);
                chunk._stateCookieChunk = chunk.parseParameters(bytes, 20, length);
                offsetPlus.setValue(length + SctpChunk.calculatePaddingBytes(length));
                return chunk;
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                Log.warn("Could not parse SCTP INIT ACK chunk");
                offsetPlus.setValue(0);
            }
            return null;
        }

        public override byte[] getBytes()
        {
            return getBytes(_stateCookieChunk, _unrecognizedParameter);
        }
    }
}
