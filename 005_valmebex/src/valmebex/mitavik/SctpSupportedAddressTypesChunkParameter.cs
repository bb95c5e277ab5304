/*
 * Reads and writes the supported-address-types parameter, whose body is a list of 16-bit address
 * type codes. parseBytes expects a buffer that starts at the parameter's type field. It reads the
 * length at offset 2, decodes (length − 4) / 2 codes from offset 4, and tells the caller through
 * offsetPlus to advance by the length plus padding. getBytes reverses this: it writes the fixed
 * type, a length of 4 plus two bytes per code, the codes themselves, and then padding. If parsing
 * fails, the method logs, sets offsetPlus to 0 and returns null.
 */
namespace valmebex.mitavik
{
    using System;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using ikvm.@internal;
    using java.lang;
    using System = global::System;
    
    
    internal class SctpSupportedAddressTypesChunkParameter : valmebex.mitavik.SctpTlvParameter
    {
        
        /// <summary>
        /// Address type codes in the order they were read or will be written; getBytes emits each
        /// one as a 16-bit field.
        /// </summary>
        private int[] _addressTypes;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                159, 136, 162, 110, 104, 103, 48, 167, 
                106, 111, 159, 8, 99, 107, 104})]
        public static valmebex.mitavik.SctpSupportedAddressTypesChunkParameter parseBytes(byte[] bytes, valmebex.mitavik.IntegerHolder offsetPlus) {
            try {
                // The 4-byte type and length header is excluded and each code takes two bytes, so
                // a length of 8 gives (8 − 4) / 2 = 2 codes at offsets 4 and 6. An odd length such
                // as 9 still gives 2, and the last byte is left unread. A length below 4 gives a
                // negative count, so the array allocation throws and control goes to the catch.
                int count = (Binary.fromBytes16(bytes, 2, false) - 4) / 2;
                int[] addresses = new int[count];
                for (int i = 0; (i < count); i = (i + 1)) {
                    addresses[i] = Binary.fromBytes16(bytes, (4 + (i * 2)), false);
                }
                // The length is read again to compute the advance; padding is added so that the
                // next parameter starts after the pad bytes, which the declared length does not
                // count.
                int length = Binary.fromBytes16(bytes, 2, false);
                offsetPlus.setValue((length + valmebex.mitavik.SctpChunk.calculatePaddingBytes(length)));
                return new valmebex.mitavik.SctpSupportedAddressTypesChunkParameter(addresses);
            }
            catch (System.Exception ex) {
                // Only exceptions that map to java.lang.Exception are swallowed; anything else is
                // rethrown unchanged. A swallowed exception falls through to the logging and null
                // return below.
                java.lang.Exception mappedException = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((mappedException == null)) {
                    throw;
                }
                java.lang.Exception ignored = mappedException;
            }
            valmebex.mitavik.Log.debug("Could not read SupportedAddressTypesChunkParameter.");
            // A zero advance means nothing was consumed, so the caller has to check for null and
            // not rely on the offset.
            offsetPlus.setValue(0);
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(11)]
        public override byte[] getBytes() {
            return valmebex.mitavik.SctpSupportedAddressTypesChunkParameter.getBytes(this);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                159, 139, 162, 103, 111, 124, 113, 53, 
                167, 103})]
        public static byte[] getBytes(valmebex.mitavik.SctpSupportedAddressTypesChunkParameter parameter) {
            ByteCollection collection = new ByteCollection();
            collection.addRange(Binary.toBytes16(SctpParameterType._supportedAddressTypes, false));
            // The length covers the header and the codes but not the padding: three codes give 4 +
            // 2 × 3 = 10.
            collection.addRange(Binary.toBytes16((4 + (2 * ArrayExtensions.getLength(parameter.getAddressTypes()))), false));
            for (int i = 0; (i < ArrayExtensions.getLength(parameter.getAddressTypes())); i = (i + 1)) {
                collection.addRange(Binary.toBytes16(parameter.getAddressTypes()[i], false));
            }
            valmebex.mitavik.SctpChunk.addPadding(collection);
            return collection.toArray();
        }
        
        [LineNumberTable(7)]
        public virtual int[] getAddressTypes() {
            return this._addressTypes;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                159, 131, 66, 105, 105, 106})]
        public SctpSupportedAddressTypesChunkParameter(int[] addressTypes) : 
                base() {
            this.setType(SctpParameterType._supportedAddressTypes);
            this.setAddressTypes(addressTypes);
        }
        
        [LineNumberTable(new byte[] {
                159, 130, 130, 104})]
        public virtual void setAddressTypes(int[] value) {
            this._addressTypes = value;
        }
    }
}
