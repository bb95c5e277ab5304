/*
 * Provides the common base for TLV parameters and the dispatcher that turns raw bytes into the
 * matching subclass. Each subclass sets its 16-bit type through setType in its constructor and
 * supplies getBytes for encoding. parseBytes copies everything from startIndex to the end of the
 * buffer and reads the type from the first two bytes. It then hands the copy to the matching
 * subclass parser, which reads from offset 0 and reports through offsetPlus how many bytes to
 * advance. Two helpers test bits 0x80 and 0x40 of the first encoded type byte to decide how an
 * unrecognized parameter is handled.
 */
namespace valmebex.mitavik
{
    using System;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using java.lang;
    using System = global::System;
    
    
    internal abstract class SctpTlvParameter : java.lang.Object
    {
        
        /// <summary>
        /// The 16-bit parameter type, set by subclass constructors; it is the value parseBytes
        /// switches on when reading.
        /// </summary>
        private int _type;
        
        public abstract byte[] getBytes();
        
        [LineNumberTable(17)]
        public virtual int getType() {
            return this._type;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(9)]
        public virtual bool getDoNotProcessFurtherParametersIfItIsNotRecognized() {
            // Uses the same 16-bit encoding the encoders write, so byte 0 is the first type byte
            // sent. This returns true when bit 0x80 of that byte is clear, meaning the remaining
            // parameters should not be processed if this type is not recognized.
            return !((((int)Binary.toBytes16(this.getType(), false)[0]) & 128) == 128);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(13)]
        public virtual bool getReportToSenderIfItIsNotRecognized() {
            // Tests bit 0x40 of the same first type byte; when that bit is set, an unrecognized
            // parameter of this type is to be reported to the sender.
            return ((((int)Binary.toBytes16(this.getType(), false)[0]) & 64) == 64);
        }
        
        [LineNumberTable(21)]
        public static bool isInManualListOfUnrecognizedChunkParameterThatMustBeReported(int parameter) {
            // Only 49152 matches, which is the same type that parseBytes routes to the
            // forward-TSN-supported parser; every other value returns false.
            return (parameter == 49152);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                159, 135, 66, 111, 112, 255, 2, 70, 
                227, 60, 98, 104, 107, 131, 100, 134, 
                106, 132, 134, 106, 132, 135, 106, 132, 
                134, 106, 132, 134, 106, 132, 135, 106, 
                132, 135, 106, 132, 138, 106, 132, 138, 
                106, 132, 138, 106, 132, 138, 106, 132, 
                138, 106, 132, 138, 106, 164, 106})]
        public static valmebex.mitavik.SctpTlvParameter parseBytes(byte[] value, int startIndex, valmebex.mitavik.IntegerHolder offsetPlus) {
            byte[] temp;
            int num;
            try {
                // The copy runs to the end of the whole buffer, not just to the end of this
                // parameter, so sub-parsers rely on the length field at offset 2 to know where to
                // stop. A startIndex past the end makes the size negative, so the allocation
                // throws.
                temp = new byte[(ArrayExtensions.getLength(value) - startIndex)];
                valmebex.mitavik.BitAssistant.copy(value, startIndex, temp, 0, ArrayExtensions.getLength(temp));
                num = Binary.fromBytes16(temp, 0, false);
            }
            catch (System.Exception ex) {
                java.lang.Exception mappedException = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((mappedException == null)) {
                    throw;
                }
                // Unlike the subclass parsers, this failure path logs a warning; an offsetPlus of
                // 0 and a null return signal that nothing was consumed.
                offsetPlus.setValue(0);
                valmebex.mitavik.Log.warn("Error parsing SCTP TLV Parameter");
                return null;
            }
            // Each case passes the copy, so every sub-parser finds the type at offset 0, the
            // length at 2 and the body at 4. Any type not listed, such as 13, goes to the generic
            // parser instead of failing.
            switch (num) {
                case 1:
                    return valmebex.mitavik.SctpHeartbeatInfoChunkParameter.parseBytes(temp, offsetPlus);
                case 5:
                    return valmebex.mitavik.SctpIPv4ChunkParameter.parseBytes(temp, offsetPlus);
                case 9:
                    return valmebex.mitavik.SctpCookiePreservativeChunkParameter.parseBytes(temp, offsetPlus);
                case 8:
                    return valmebex.mitavik.SctpUnrecognizedParameterChunkParameter.parseBytes(temp, offsetPlus);
                case 7:
                    return valmebex.mitavik.SctpStateCookieChunkParameter.parseBytes(temp, offsetPlus);
                case 11:
                    return valmebex.mitavik.SctpHostNameAddressChunkParameter.parseBytes(temp, offsetPlus);
                case 12:
                    return valmebex.mitavik.SctpSupportedAddressTypesChunkParameter.parseBytes(temp, offsetPlus);
                case 32773:
                    return valmebex.mitavik.SctpPadChunkParameter.parseBytes(temp, offsetPlus);
                case 49152:
                    return valmebex.mitavik.SctpForwardTsnSupportedChunkParameter.parseBytes(temp, offsetPlus);
                case 32776:
                    return valmebex.mitavik.SctpSupportedExtensionsChunkParameter.parseBytes(temp, offsetPlus);
                case 32770:
                    return valmebex.mitavik.SctpRandomChunkParameter.parseBytes(temp, offsetPlus);
                case 32772:
                    return valmebex.mitavik.SctpRequestedHmacAlgorithmChunkParameter.parseBytes(temp, offsetPlus);
                case 32771:
                    return valmebex.mitavik.SctpChunkListChunkParameter.parseBytes(temp, offsetPlus);
                default:
                    return valmebex.mitavik.SctpGenericChunkParameter.parseBytes(temp, offsetPlus);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                159, 115, 98, 105})]
        protected internal SctpTlvParameter() : 
                base() {
        }
        
        [LineNumberTable(new byte[] {
                159, 114, 98, 104})]
        protected internal virtual void setType(int value) {
            this._type = value;
        }
    }
}
