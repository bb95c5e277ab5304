namespace valmebex.mitavik
{
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	/// <summary>
	/// For specifying a utf8 string.
	/// </summary>
	class Asn1BmpString : valmebex.mitavik.Asn1Any {
		/// <summary>
		/// For specifying a utf8 string.
		/// </summary>
		// @field
        private string _value;

        /// <summary>
        /// Decodes the whole contents as two-byte big-endian characters, the reverse of getContents.
        /// </summary>
        public static valmebex.mitavik.Asn1BmpString parseContents(byte[] contents) {
			int length = ArrayExtensions.getLength(contents) / 2;
			char[] chars = new char[length];
			for (int i = 0; i < length; i++) {
				chars[i] = (char) (((contents[2 * i] & 0xff) << 8) | (contents[2 * i + 1] & 0xff));
			}
			return new valmebex.mitavik.Asn1BmpString(new string(chars));
		}
		
        public Asn1BmpString() {
		}
		
        public Asn1BmpString(string value) {
			@setValue(value);
		}
		
        public override byte[] getContents() {
			// Encodes the value as two-byte big-endian characters; unlike Asn1BitString, a null value is not replaced by a
			// default.
			string value = @getValue();
			byte[] result = new byte[value.Length * 2];
			for (int i = 0; i < value.Length; i++) {
				result[2 * i] = (byte) (value[i] >> 8);
				result[2 * i + 1] = (byte) value[i];
			}
			return result;
		}
		
        public override void getProperties(valmebex.mitavik.IntegerHolder tag,
				valmebex.mitavik.IntegerHolder klass, valmebex.mitavik.BooleanHolder isConstructed,
				valmebex.mitavik.BooleanHolder isIndefinite) {
			// Universal tag 30 is BMPString, a primitive element with definite length.
			tag.setValue(30);
			klass.setValue(0);
			isConstructed.setValue(false);
			isIndefinite.setValue(false);
		}
		
        virtual public string getValue() {
		return _value;
	}
		
		/// <summary>
		/// For specifying a utf8 string.
		/// </summary>
        virtual public void setValue(string value) {
			_value = value;
		}
	} // end Asn1BmpString
}
