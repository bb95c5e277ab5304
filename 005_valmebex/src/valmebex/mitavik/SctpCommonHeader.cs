using System;
using System.Linq;

namespace valmebex.mitavik
{
    /// <summary>
    /// SCTP packet header. Header is common to all SCTP pacakets
    /// </summary>
    /// <remarks>
    /// See : http://www.potaroo.net/ietf/all-ids/draft-ietf-tsvwg-sctp-ipv6-01.txt for details
    /// </remarks>
    /**
     * SCTP packet header. Header is common to all SCTP pacakets
     * @remarks
     * See : http://www.potaroo.net/ietf/all-ids/draft-ietf-tsvwg-sctp-ipv6-01.txt for details
     */
    internal class SctpCommonHeader : java.lang.Object
    {
        /// <summary>
        /// Held as long so an unsigned 32-bit value never turns negative; the same holds for the
        /// verification tag.
        /// </summary>
        private long _checksum;

        /// <summary>
        /// Ports are 16-bit on the wire; serialization keeps only the low 16 bits the Binary helper
        /// writes.
        /// </summary>
        private int _destinationPortNumber;

        private int _sourcePortNumber;

        private long _verificationTag;

        /// Used to serialize a SCTP-CommonHeader object into an array of bytes
        /// @param header SCTP-CommonHeader object
        /// @return array of bytes
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 107, 130, 103, 115, 115, 115, 115 })]
        public static byte[] getBytes(SctpCommonHeader header)
        {
            var bytes = new ByteCollection();
            bytes.addRange(Binary.toBytes16(header.getSourcePortNumber(), false));
            bytes.addRange(Binary.toBytes16(header.getDestinationPortNumber(), false));
            bytes.addRange(Binary.toBytes32(header.getVerificationTag(), false));
            // The checksum field goes out as whatever value is stored, which is zero when the
            // three-argument constructor was used.
            bytes.addRange(Binary.toBytes32(header.getChecksum(), false));
            return bytes.toArray();
        }

        [global::IKVM.Attributes.LineNumberTable(31)]
        /// Gets the Source Port Number of this SCTP header
        /// @return Source port number
        public virtual int getSourcePortNumber()
        {
            return _sourcePortNumber;
        }

        [global::IKVM.Attributes.LineNumberTable(27)]
        /// Gets the Destination Port Number of this SCTP header
        /// @return Destination port number
        public virtual int getDestinationPortNumber()
        {
            return _destinationPortNumber;
        }

        [global::IKVM.Attributes.LineNumberTable(35)]
        /// Gets the variation tag on this SCTP header
        /// @return Verification Tag
        public virtual long getVerificationTag()
        {
            return _verificationTag;
        }

        [global::IKVM.Attributes.LineNumberTable(23)]
        /// Gets the chcksum of this SCTP Header
        /// @return Checksum of this header
        public virtual long getChecksum()
        {
            return _checksum;
        }

        /// Constructor to build a SCTP-CommonHeader
        /// @param sourcePort      Local endpoints source port
        /// @param destionationPort  Local endpoints destination port
        /// @param vTag            Verification tag
        /// @param checksum        CRC32c checksum
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 104, 106, 104, 104, 104, 107 })]
        public SctpCommonHeader(int sourcePort, int destionationPort, long vTag, long checksum)
        {
            setSourcePortNumber(sourcePort);
            setDestinationPortNumber(destionationPort);
            setVerificationTag(vTag);
            setChecksum(checksum);
            return;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 104 })]
        public virtual void setSourcePortNumber(int value)
        {
            _sourcePortNumber = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 104 })]
        public virtual void setDestinationPortNumber(int value)
        {
            _destinationPortNumber = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 104 })]
        public virtual void setVerificationTag(long value)
        {
            _verificationTag = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 104 })]
        public virtual void setChecksum(long value)
        {
            _checksum = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 108 })]
        public virtual byte[] getBytes()
        {
            return SctpCommonHeader.getBytes(this);
        }

        /// Used to parse an array of bytes and build an SCTP-Common Header object
        /// @param bytes      array to be parsed
        /// @param offsetPlus number of bytes read from the array
        /// @return SCTP-CommonHeader or null if parsing is not successful
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 130, 106, 106, 106, 106, 105, 159, 10, 103, 104 })]
        public static SctpCommonHeader parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                var sourcePort = Binary.fromBytes16(bytes, 0, false);
                var destinationPort = Binary.fromBytes16(bytes, 2, false);
                var verificationTag = Binary.fromBytes32(bytes, 4, false);
                var checksum = Binary.fromBytes32(bytes, 8, false);
                // Set only after all four reads succeed, so a failed parse never reports bytes as
                // consumed.
                offsetPlus.setValue(12);
                return new SctpCommonHeader(sourcePort, destinationPort, verificationTag, checksum);
            }
            catch (System.Exception ex)
            {
                // Only exceptions that map to java.lang.Exception count as a parse failure;
                // anything else is rethrown unchanged.
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                offsetPlus.setValue(0);
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 130, 105, 104, 104, 104, 107 })]
        public SctpCommonHeader(int sourcePort, int destionationPort, long vTag)
        {
            setSourcePortNumber(sourcePort);
            setDestinationPortNumber(destionationPort);
            setVerificationTag(vTag);
            setChecksum(0);
            return;
        }
    }
}
