using System;

namespace valmebex.mitavik
{
    /// <summary>
    /// SCTP Cookie received while shutting down error cause.
    /// </summary>
    /// <remarks>
    /// See: http://www.ietf.org/rfc/rfc2960.txt
    /// </remarks>
    /**
     * SCTP Cookie received while shutting down error cause.
     * @remarks
     * See: http://www.ietf.org/rfc/rfc2960.txt
     */
    internal class SctpCookieReceivedWhileShuttingDown : SctpErrorCause
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 130, 104, 107 })]
        /// Parses the bytes
        /// @param bytes array of bytes
        /// @param offsetPlus Offset plus
        /// @return SCTP Cookie received while shutting cause
        public static SctpCookieReceivedWhileShuttingDown parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            Log.debug("SCTP Error: Cookie received while shutting down.");
            offsetPlus.setValue(4);
            return new SctpCookieReceivedWhileShuttingDown();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 107, 130, 103, 115, 115, 102 })]
        /// Parses a Cookie received while shutting down error cause into an array of bytes.
        /// @param cause SCTP Cookie received while shutting down cause.
        /// @return Array of bytes.
        public static byte[] getBytes(SctpCookieReceivedWhileShuttingDown cause)
        {
            var bytes = new ByteCollection();
            bytes.addRange(Binary.toBytes16(cause.getCauseCode(), false));
            bytes.addRange(Binary.toBytes16(4, false));
            return bytes.toArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 130, 105, 107 })]
        /// Constructor to create a Cookie received while shutting down error cause.
        public SctpCookieReceivedWhileShuttingDown()
        {
            // The cause code that getBytes writes first; parseBytes creates a new instance rather
            // than reading the code from the input.
            base.setCauseCode(10);
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 108 })]
        public override byte[] getBytes()
        {
            return SctpCookieReceivedWhileShuttingDown.getBytes(this);
        }
    }
}
