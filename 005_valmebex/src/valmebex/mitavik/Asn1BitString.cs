/*
 * Holds a bit string as a string value and converts it to and from contents whose first byte
 * counts the padding bits after the value bytes. Both directions rely on Binary for the
 * string-to-byte conversion, and the properties report universal tag 3, primitive, definite
 * length. A null value is never kept: it is replaced by the static default, the empty string.
 */
namespace valmebex.mitavik
{
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	/// <summary>
	/// For specifying a binary string.
	/// </summary>
	class Asn1BitString : valmebex.mitavik.Asn1Any {
        // Runs the static initializer (callers call it before the constructor).
        public static void ensureInitialized()
        {
        }

		// @field
        private string __value;
		
		// @field
        private static string _defaultValue;

        public static valmebex.mitavik.Asn1BitString parseContents(byte[] contents) {
			// The padding count alone takes one byte, so empty contents give null instead of a
			// value.
			if(ArrayExtensions.getLength(contents) < 1)
				return null;
			// The byte is read as signed, so a first byte of 128 or more gives a negative count.
			int __paddingBits = (int)(sbyte)contents[0];
			// Skips the padding byte; for contents {5, b} the single byte b is converted with 5
			// padding bits.
			return new valmebex.mitavik.Asn1BitString(valmebex.mitavik.Binary.bytesToBitString(contents, 1, ArrayExtensions.getLength(contents) - 1, __paddingBits));
		}
		
        public Asn1BitString() {
		}
		
        public Asn1BitString(byte[] valueBytes) {
			@setValueBytes(valueBytes);
		}
		
        public Asn1BitString(string value) {
			@setValue(value);
		}
		
        public override byte[] getContents() {
			int paddingBits = 0;
			// bitStringToBytes reports the padding count through this holder, and the starting 0
			// is overwritten after the call.
			valmebex.mitavik.IntegerHolder paddingBitsHolder =
				new valmebex.mitavik.IntegerHolder(paddingBits);
			byte[] valueBytes =
				valmebex.mitavik.Binary.bitStringToBytes(@getValue(), paddingBitsHolder);
			paddingBits = paddingBitsHolder.getValue();
			// One extra byte at the front holds the padding count ahead of the value bytes.
			byte[] contents = new byte[1 + ArrayExtensions.getLength(valueBytes)];
			contents[0] = (byte)(sbyte)paddingBits;
			valmebex.mitavik.BitAssistant.copy(valueBytes, 0, contents, 1, ArrayExtensions.getLength(valueBytes));
			return contents;
		}
		
        static Asn1BitString() {
			_defaultValue = "";
		}
		
        public override void getProperties(valmebex.mitavik.IntegerHolder tag,
				valmebex.mitavik.IntegerHolder klass, valmebex.mitavik.BooleanHolder isConstructed,
				valmebex.mitavik.BooleanHolder isIndefinite) {
			tag.setValue(3);
			klass.setValue(0);
			isConstructed.setValue(false);
			isIndefinite.setValue(false);
		}
		
        virtual public byte[] getValueBytes() {
		return valmebex.mitavik.Binary.bitStringToBytes(@getValue());
		}
		
        virtual public void setValueBytes(byte[] value) {
			@setValue(valmebex.mitavik.Binary.bytesToBitString(value));
		}
		
        virtual public void setValue(string value) {
			// Storing the default in place of null keeps getValue and getContents from ever seeing
			// a null string.
			@__value = (value == null) ? _defaultValue : value;
		}
		
        virtual public string getValue() {
		return (@__value == null) ? _defaultValue : @__value;
		}
	} // end Asn1BitString
}
