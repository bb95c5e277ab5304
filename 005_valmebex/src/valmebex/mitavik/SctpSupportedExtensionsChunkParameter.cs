/*
 * Reads and writes the supported-extensions parameter, whose body is a run of bytes copied as they
 * are. parseBytes expects the buffer to begin at the parameter's type field. It takes the length
 * at offset 2, copies length − 4 body bytes from offset 4, and sets offsetPlus to the length plus
 * padding; on failure it logs, sets offsetPlus to 0 and returns null. getBytes writes the stored
 * type, a length of 4 plus the body size, the body, and then padding.
 */
namespace valmebex.mitavik
{
    using System;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using ikvm.@internal;
    using java.lang;
    using System = global::System;
    
    
    internal class SctpSupportedExtensionsChunkParameter : valmebex.mitavik.SctpTlvParameter
    {
        
        /// <summary>
        /// Raw body bytes, which neither parsing nor encoding interprets.
        /// </summary>
        private byte[] _supportedChunkExtensions;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                159, 136, 130, 106, 106, 112, 104, 106, 
                159, 5, 99, 107, 104})]
        public static valmebex.mitavik.SctpSupportedExtensionsChunkParameter parseBytes(byte[] bytes, valmebex.mitavik.IntegerHolder offsetPlus) {
            try {
                int length = Binary.fromBytes16(bytes, 2, false);
                // The length counts the 4-byte header, so a length of 7 gives a 3-byte body copied
                // from offset 4. A length under 4 makes the size negative, so the allocation
                // throws and control goes to the catch below.
                byte[] extensions = new byte[length - 4];
                valmebex.mitavik.BitAssistant.copy(bytes, 4, extensions, 0, ArrayExtensions.getLength(extensions));
                int paddingBytes = valmebex.mitavik.SctpChunk.calculatePaddingBytes(length);
                // The caller advances by this amount, so any padding after the declared length is
                // skipped as well.
                offsetPlus.setValue((length + paddingBytes));
                return new valmebex.mitavik.SctpSupportedExtensionsChunkParameter(extensions);
            }
            catch (System.Exception ex) {
                // Exceptions with no java.lang.Exception mapping are rethrown. Mapped ones are
                // dropped, and control falls through to the logging and null return.
                java.lang.Exception mappedException = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((mappedException == null)) {
                    throw;
                }
                java.lang.Exception ignored = mappedException;
            }
            valmebex.mitavik.Log.debug("Could not read SupportedExtensionsChunkParameter.");
            offsetPlus.setValue(0);
            return null;
        }
        
        [LineNumberTable(21)]
        public virtual byte[] getSupportedChunkExtensions() {
            return this._supportedChunkExtensions;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                159, 132, 98, 105, 108, 106})]
        public SctpSupportedExtensionsChunkParameter(byte[] extensions) : 
                base() {
            // The type is fixed here, and getBytes reads it back through getType to write the
            // first field.
            this.setType(SctpParameterType._supportedExtensionsParameter);
            this.setSupportedChunkExtensions(extensions);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(7)]
        public override byte[] getBytes() {
            return valmebex.mitavik.SctpSupportedExtensionsChunkParameter.getBytes(this);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                159, 140, 162, 103, 115, 111, 110, 109, 
                103})]
        public static byte[] getBytes(valmebex.mitavik.SctpSupportedExtensionsChunkParameter parameter) {
            ByteCollection collection = new ByteCollection();
            collection.addRange(Binary.toBytes16(parameter.getType(), false));
            // Padding is not counted: a 3-byte body gives a length of 7, even though addPadding
            // appends more bytes afterward.
            int length = (4 + ArrayExtensions.getLength(parameter.getSupportedChunkExtensions()));
            collection.addRange(Binary.toBytes16(length, false));
            collection.addRange(parameter.getSupportedChunkExtensions());
            valmebex.mitavik.SctpChunk.addPadding(collection);
            return collection.toArray();
        }
        
        [LineNumberTable(new byte[] {
                159, 131, 162, 104})]
        public virtual void setSupportedChunkExtensions(byte[] value) {
            this._supportedChunkExtensions = value;
        }
    }
}
