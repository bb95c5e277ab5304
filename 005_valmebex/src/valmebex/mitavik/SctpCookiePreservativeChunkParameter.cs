using System;

namespace valmebex.mitavik
{
    /// <summary>
    /// SCTP cookie preservative chunk cause
    /// </summary>
    /// <remarks>
    /// See : http://www.ietf.org/rfc/rfc2960.txt
    /// </remarks>
    /**
     * SCTP cookie preservative chunk cause
     * @remarks
     * See : http://www.ietf.org/rfc/rfc2960.txt
     */
    internal class SctpCookiePreservativeChunkParameter : SctpTlvParameter
    {
        /// The suggested cookie life span increment (msec.), an unsigned integer
/// 
/// This parameter indicates to the peer that the sender wishes an increment to its cookie lifespan. This parameter is used in
/// the cookie-preservative procedure in Section 5.2.5. The sender suggests an increment of cookie lifespan to its peer. Peer side
/// SCTP should adopt the suggestion and try to arrange its resources accordingly.
        private long _suggestedCookieLifeSpanIncrement;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 98, 106, 159, 5, 118, 104 })]
        /// Parses the bytes.
        /// @param bytes      Array of bytes.
        /// @param offsetPlus Offset increment.
        /// @return SCTP Cookie Preservative Chunk Cause.
        public static SctpCookiePreservativeChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                offsetPlus.setValue(8);
                return new SctpCookiePreservativeChunkParameter(Binary.fromBytes32(bytes, 4, false));
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                offsetPlus.setValue(0);
                Log.debug("Could not read CookiePreservativeChunkParameter.");
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 103, 130, 104, 104, 104, 111 })]
        /// Serializes a Cookie Preservative Chunk Cause into an array of bytes.
        /// @param parameter Cookie preservative chunk cause.
        /// @return Array of bytes.
        public static byte[] getBytes(SctpCookiePreservativeChunkParameter parameter)
        {
            var bytes = new ByteCollection();
            // Written from SctpParameterType rather than via getType; it matches the type the constructor
            // sets.
            bytes.addRange(Binary.toBytes16(SctpParameterType._cookiePreservative, false));
            bytes.addRange(Binary.toBytes16(8, false));
            bytes.addRange(Binary.toBytes32(parameter.getSuggestedCookieLifeSpanIncrement(), false));
            return bytes.toArray();
        }

        [global::IKVM.Attributes.LineNumberTable(19)]
        /// Gets the suggested increment (msec.) to the peer.
        /// @return suggested increment to the peer.
        public virtual long getSuggestedCookieLifeSpanIncrement()
        {
            return _suggestedCookieLifeSpanIncrement;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 103, 162, 105, 104, 105, 106 })]
        /// Constructor to build a Cookie Preservative Chunk Cause
        /// @param cookieIncrement The suggested life span increment (msec.).
        public SctpCookiePreservativeChunkParameter(long cookieIncrement)
        {
            // Caps the value at 4294967295, the largest unsigned 32-bit number, so it fits the
            // 4-byte field. For example, 5000000000 becomes 4294967295.
            cookieIncrement = MathAssistant.min(4294967295L, cookieIncrement);
            base.setType(SctpParameterType._cookiePreservative);
            setSuggestedCookieLifeSpanIncrement(cookieIncrement);
            return;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 130, 104 })]
        /// Sets the suggested increment to the peer
        /// @param value Suggested cokkie life span increment
        public virtual void setSuggestedCookieLifeSpanIncrement(long value)
        {
            _suggestedCookieLifeSpanIncrement = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 108 })]
        public override byte[] getBytes()
        {
            return SctpCookiePreservativeChunkParameter.getBytes(this);
        }
    }
}
