/*
 * Represents the Forward-TSN-Supported parameter, which has a type and a length of 4 and no value.
 * parseBytes does not read its input and always reports 4 bytes consumed. getBytes writes the
 * parameter type from SctpParameterType followed by the stored length, each as 16 bits.
 */
using System;

namespace valmebex.mitavik {
    internal class SctpForwardTsnSupportedChunkParameter : SctpTlvParameter {
        private int __length;

        /** PARSE **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 138, 162, 104, 159, 2, 98, 104, 107})]
        public static SctpForwardTsnSupportedChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus) {
            try {
                // Nothing in bytes is checked, so a wrong type or length in the input still yields
                // a parameter and 4 consumed bytes.
                offsetPlus.setValue(4);
                return new SctpForwardTsnSupportedChunkParameter();
            } catch (Exception ex) {
                java.lang.Exception exception;
                if ((exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None)) != null) {
                    offsetPlus.setValue(0);
                    Log.debug("Could not read ForwardTSNSupportedChunkParameter.");
                    return (SctpForwardTsnSupportedChunkParameter)null;
                }

                throw;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 141, 162, 103, 114, 115})]
        public static byte[] getBytes(SctpForwardTsnSupportedChunkParameter parameter)
        {
            ByteCollection output = new ByteCollection();
            output.addRange(Binary.toBytes16(SctpParameterType._forwardTsnSupportedParameter, false));
            output.addRange(Binary.toBytes16(parameter.__length, false));
            return output.toArray();
        }

        /** CONSTRUCTOR **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 135, 130, 105, 104, 110})]
        public SctpForwardTsnSupportedChunkParameter()
        {
            // Fixed at 4, the size of the type and length fields alone; nothing else in the class
            // writes it, so getBytes always emits a 4-byte parameter.
            __length = 4;
            setType(SctpParameterType._forwardTsnSupportedParameter);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)14)]
        public override byte[] getBytes() {
            return getBytes(this);
        }
    }
}
