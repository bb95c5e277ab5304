using System.Linq;

namespace valmebex.mitavik
{
    /// <summary>
    /// SCTP COOKIE-ACK chunk
    /// </summary>
    /// <remarks>
    /// See: http://www.ietf.org/rfc/rfc2960.txt
    /// </remarks>
    /**
     * SCTP COOKIE-ACK chunk
     * @remarks
     * See: http://www.ietf.org/rfc/rfc2960.txt
     */
    internal class SctpCookieAckChunk : SctpControlChunk
    {
        /// <summary>
        /// Does not read the array. It always reports 4 bytes consumed, the fixed COOKIE-ACK size,
        /// and never returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 107, 130, 107 })]
        /// Parses the bytes
        /// @param bytes array of bytes
        /// @param offsetPlus offset plus
        /// @return SCTP COOKIEACK chunk
        public static SctpCookieAckChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            Log.debug("SCTP manager received COOKIE_ACK chunk from the other party");
            offsetPlus.setValue(4);
            return new SctpCookieAckChunk();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 107, 130, 103, 115, 103, 163 })]
        /// used for serializing SCTP COOKIE-ACK chunk
        /// @param chunk SCTP COOKIE ACK
        /// @return array of bytes
        public static byte[] getBytes(SctpCookieAckChunk chunk)
        {
            var bytes = new ByteCollection();
            bytes.add(unchecked((byte)chunk.getType()));
            bytes.add(0);
            // Inserting at index 2 lands after the type and flags, because the collection holds
            // exactly two bytes at this point.
            bytes.insertRange(2, Binary.toBytes16(4, false));
            return bytes.toArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 130, 105, 104, 108, 106 })]
        /// Constructor to construct a SCTP Cookie ack chunk
        public SctpCookieAckChunk()
        {
            base.setCanBundleWithDataAndSackChunks(true);
            base.setType(unchecked((sbyte)SctpChunkType.getCookieAck()));
            base.setUnrecognized(false);
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 108 })]
        public override byte[] getBytes()
        {
            return SctpCookieAckChunk.getBytes(this);
        }
    }
}
