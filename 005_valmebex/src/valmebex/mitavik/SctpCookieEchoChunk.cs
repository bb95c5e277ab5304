using System;
using System.Linq;

namespace valmebex.mitavik
{
    /// <summary>
    /// SCTP COOKIE-ECHO Chunk
    /// State Cookie and Integrity Computation used for SCTP association establishment
    /// </summary>
    /// <remarks>
    /// See: http://www.ietf.org/rfc/rfc2960.txt
    /// </remarks>
    /**
     * SCTP COOKIE-ECHO Chunk
     * State Cookie and Integrity Computation used for SCTP association establishment
     * @remarks
     * See: http://www.ietf.org/rfc/rfc2960.txt
     */
    internal class SctpCookieEchoChunk : SctpControlChunk
    {
        private byte[] _cookieBytes;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 130, 107, 106, 106, 144, 111, 159, 0, 99, 107, 104 })]
        /// Parses the bytes
        /// @param bytes array of bytes
        /// @param offsetPlus offset plus
        /// @return SCTP cookie echo chunk
        public static SctpCookieEchoChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                Log.debug("SCTP manager received COOKIE_ECHO chunk from the other party");
                var length = Binary.fromBytes16(bytes, 2, false);
                var buffer = new byte[length - 4];
                BitAssistant.copy(bytes, 4, buffer, 0, ArrayExtensions.getLength(buffer));
                // Consumption covers the declared length plus the padding SctpChunk reports for
                // it, so the caller's next read starts at the following chunk.
                offsetPlus.setValue(length + SctpChunk.calculatePaddingBytes(length));
                return new SctpCookieEchoChunk(buffer);
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                Log.warn("Could not parse SCTP Cookie Echo chunk");
                offsetPlus.setValue(0);
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 103, 130, 103, 115, 104, 114, 131 })]
        /// Parses chunk to array of bytes
        /// @param chunk SCTP Chunk
        /// @return array of bytes
        public static byte[] getBytes(SctpCookieEchoChunk chunk)
        {
            var bytes = new ByteCollection();
            bytes.add(unchecked((byte)chunk.getType()));
            bytes.add(0);
            bytes.addRange(chunk.getCookieBytes());
            // The count does not yet include the two length bytes, hence the +2. A 36-byte cookie
            // gives a count of 38 and a length of 40. The length is computed before padding is
            // added, so padding is never counted in it.
            bytes.insertRange(2, Binary.toBytes16(bytes.getCount() + 2, false));
            SctpChunk.addPadding(bytes);
            return bytes.toArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 104, 106, 106 })]
        /// Constructor to create a SCTP Cookie Echo chunk
        /// @param cookieBytes State cookie as array of bytes
        public SctpCookieEchoChunk(byte[] cookieBytes)
        {
            base.setCanBundleWithDataAndSackChunks(true);
            base.setType(unchecked((sbyte)SctpChunkType.getCookieEcho()));
            setCookieBytes(cookieBytes);
            base.setUnrecognized(false);
            return;
        }

        [global::IKVM.Attributes.LineNumberTable(21)]
        /// The state cookie that is being sent to the other party
        /// @return State Cookie
        public virtual byte[] getCookieBytes()
        {
            return _cookieBytes;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 104 })]
        /// Sets the state cookie that is being sent to the other party
        /// @param value State Cookie
        public virtual void setCookieBytes(byte[] value)
        {
            _cookieBytes = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 108 })]
        public override byte[] getBytes()
        {
            return SctpCookieEchoChunk.getBytes(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 106, 105, 104, 104, 111 })]
        /// Constructor to create a SCTP cookie echo Chunk from an sctp state cookie object
        /// @param cookie State cookie
        public SctpCookieEchoChunk(SctpStateCookie cookie)
        {
            base.setCanBundleWithDataAndSackChunks(true);
            base.setType(unchecked((sbyte)SctpChunkType.getCookieEcho()));
            setCookieBytes(cookie.getBytes());
            return;
        }
    }
}
