/*
 * Decodes and encodes the SCTP protocol violation error cause. parseBytes reads the 16-bit length
 * at offset 2, copies the bytes after the 4-byte header as additional info and reports the
 * consumed length through offsetPlus. getBytes writes the cause code and the info, then inserts
 * the length field after them. Both constructors set the cause code, so parsed and newly built
 * instances serialize the same way.
 */
namespace valmebex.mitavik {
    using System;


    /// <summary>
    /// Protocol violation error cause.
    /// </summary>
    internal class SctpProtocolViolation : SctpErrorCause {
        
        private byte[] _additionalInfo;

        /// <summary>
        /// Expects bytes to begin at the cause header. Any exception, such as an array too short
        /// for the length read, ends in a warning, offsetPlus set to 0 and a null result.
        /// </summary>
        public static SctpProtocolViolation parseBytes(byte[] bytes, IntegerHolder offsetPlus) {
            try {
                int length = Binary.fromBytes16(bytes, 2, false);

                byte[] additionalInfo = null;

                String infoStr = "";
                // A length of 4 or less means the cause holds only its header, so additionalInfo
                // stays null.
                if (length > 4) {
                    additionalInfo = new byte[length - 4];
                    BitAssistant.copy(bytes, 4, additionalInfo, 0, ArrayExtensions.getLength(additionalInfo));
                    try {
                        // The text serves only the debug log, so a decode failure leaves it empty
                        // and parsing goes on.
                        infoStr = Encoding.getUTF8().getString(additionalInfo, 0, ArrayExtensions.getLength(additionalInfo));
                    }
                    catch (Exception) {
                        // ignore
                    }
                }

                Log.debug("SCTP Error: SCTP protocol violation. " + infoStr);
                // The consumed count is the length field as read, header included.
                offsetPlus.setValue(length);

                return new SctpProtocolViolation(additionalInfo);

            } catch (Exception) {
                //ignore
            }

            Log.warn("Could not parse ProtocolViolation");

            offsetPlus.setValue(0);
            return null;
        }

        public static byte[] getBytes(SctpProtocolViolation cause) {
            ByteCollection errorBytes = new ByteCollection();
            errorBytes.addRange(Binary.toBytes16(cause.getCauseCode(), false));
            if (cause.getAdditionalInfo() != null) {
                errorBytes.addRange(cause.getAdditionalInfo());
            }

            // The two length bytes are not yet in the collection, hence the +2: with 3 info bytes
            // the count is 5 and the length written is 7.
            errorBytes.insertRange(2, Binary.toBytes16(errorBytes.getCount() + 2, false));

            return errorBytes.toArray();
        }

        public virtual byte[] getAdditionalInfo() {
            return _additionalInfo;
        }
        public virtual void setAdditionalInfo(byte[] value) {
            _additionalInfo = value;
        }

        public SctpProtocolViolation() {
            setCauseCode(0x0D);
        }
        public SctpProtocolViolation(byte[] additionalInfo) {
            setCauseCode(0x0D);
            setAdditionalInfo(additionalInfo);
        }

        public override byte[] getBytes() {
            return SctpProtocolViolation.getBytes(this);
        }
    }
}
