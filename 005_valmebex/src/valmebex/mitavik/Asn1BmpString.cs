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
        /// Decodes the whole contents as UTF-8 text, the reverse of getContents.
        /// </summary>
        public static valmebex.mitavik.Asn1BmpString parseContents(byte[] contents) {
			return new valmebex.mitavik.Asn1BmpString(valmebex.mitavik.Utf8.decode(contents, 0, ArrayExtensions.getLength(contents)));
		}
		
        public Asn1BmpString() {
		}
		
        public Asn1BmpString(string value) {
			@setValue(value);
		}
		
        public override byte[] getContents() {
			// Encodes the value as UTF-8; unlike Asn1BitString, a null value is not replaced by a
			// default.
			return valmebex.mitavik.Utf8.encode(@getValue());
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
