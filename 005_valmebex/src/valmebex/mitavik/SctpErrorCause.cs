/*
 * Decodes one SCTP error cause from a byte array by reading its 16-bit cause code and handing the
 * bytes to the matching subclass parser. It is also the base type whose subclasses serialize
 * themselves through getBytes and record their code with setCauseCode. Callers learn how many
 * bytes were consumed through offsetPlus, which is set to 0 whenever this method itself returns
 * null.
 */
namespace valmebex.mitavik {
    internal abstract class SctpErrorCause : java.lang.Object {
        /// <summary>
        /// Filled only by subclasses through setCauseCode; an instance holds 0 until then.
        /// </summary>
        private int _causeCode;

        public abstract byte[] getBytes();

        /** PARSE **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 138, 66, 111, 112, byte.MaxValue, 2, 69, 227, 61, 98, 104, 131, 100, 134, 106, 132, 134, 106, 132, 134, 106, 132, 134, 106, 132, 134, 106, 132, 134, 106, 132, 134, 106, 132, 134, 106, 132, 135, 106, 132, 135, 106, 132, 135, 106, 132, 135, 106, 132, 135, 106, 164, 104})]
        public static SctpErrorCause parseBytes(byte[] value, int startIndex, IntegerHolder offsetPlus) {
            byte[] bytes;
            int num;
            try {
                // Copies everything from startIndex to the end of value so each subclass parser
                // reads the cause from index 0; a 20-byte value with startIndex 4 gives a 16-byte
                // slice.
                bytes = new byte[ArrayExtensions.getLength(value) - startIndex];
                BitAssistant.copy(value, startIndex, bytes, 0, ArrayExtensions.getLength(bytes));
                num = Binary.fromBytes16(bytes, 0, false);
            } catch (System.Exception ex) {
                java.lang.Exception exception;
                if ((exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None)) != null) {
                    offsetPlus.setValue(0);
                    return (SctpErrorCause)null;
                }

                throw;
            }

            // The case labels are literals that match the values in SctpErrorCauseCode, but they
            // do not read those fields, so editing the fields does not change this dispatch.
            switch (num) {
                case 1: return SctpInvalidStreamIdentifier.parseBytes(bytes, offsetPlus);
                case 2: return SctpMissingMandatoryParameter.parseBytes(bytes, offsetPlus);
                case 3: return SctpStaleCookieError.parseBytes(bytes, offsetPlus);
                case 4: return SctpOutOfResource.parseBytes(bytes, offsetPlus);
                case 5: return SctpUnresolvableAddress.parseBytes(bytes, offsetPlus);
                case 6: return SctpUnrecognizedChunkType.parseBytes(bytes, offsetPlus);
                case 7: return SctpInvalidMandatoryParameter.parseBytes(bytes, offsetPlus);
                case 8: return SctpUnrecognizedParameters.parseBytes(bytes, offsetPlus);
                case 9: return SctpNoUserData.parseBytes(bytes, offsetPlus);
                case 10: return SctpCookieReceivedWhileShuttingDown.parseBytes(bytes, offsetPlus);
                case 11: return SctpRestartOfAnAssociationWithNewAddresses.parseBytes(bytes, offsetPlus);
                case 12: return SctpUserInitiatedAbort.parseBytes(bytes, offsetPlus);
                case 13: return SctpProtocolViolation.parseBytes(bytes, offsetPlus);
                // Unknown codes, including 0 and anything above 13, yield null with 0 consumed,
                // which makes SctpErrorChunk.parseBytes reject the whole chunk.
                default:
                    offsetPlus.setValue(0);
                    return (SctpErrorCause)null;
            }
        }

        /** GETTER AND SETTER METHODS **/
        [IKVM.Attributes.LineNumberTableAttribute((ushort)9)]
        public virtual int getCauseCode() {
            return _causeCode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 118, 66, 105 })]
        protected internal SctpErrorCause() {
            return;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 117, 66, 104 })]
        protected internal virtual void setCauseCode(int value) {
            _causeCode = value;
        }
    }
}
