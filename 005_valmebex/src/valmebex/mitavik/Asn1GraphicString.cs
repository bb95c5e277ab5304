/*
 * Stores a string and encodes it as UTF-8 contents under universal tag 25, primitive with definite
 * length; parseContents reverses getContents by decoding the same bytes as UTF-8.
 */
namespace valmebex.mitavik
{
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	/// <summary>
	/// For specifying a utf8 string.
	/// </summary>
	class Asn1GraphicString : valmebex.mitavik.Asn1Any {
		/// <summary>
		/// For specifying a utf8 string.
		/// </summary>
		// @field
        private string _value;

        public static valmebex.mitavik.Asn1GraphicString parseContents(byte[] contents) {
			// All contents bytes are decoded from offset 0, since getContents writes no prefix
			// ahead of the text.
			return new valmebex.mitavik.Asn1GraphicString(valmebex.mitavik.Utf8.decode(contents, 0, ArrayExtensions.getLength(contents)));
		}
		
        public Asn1GraphicString() {
		}
		
        public Asn1GraphicString(string value) {
			@setValue(value);
		}
		
        public override byte[] getContents() {
			// The UTF-8 bytes of the value are the entire contents; only the tag number differs
			// from the general string form.
			return valmebex.mitavik.Utf8.encode(@getValue());
		}
		
        public override void getProperties(valmebex.mitavik.IntegerHolder tag,
				valmebex.mitavik.IntegerHolder klass, valmebex.mitavik.BooleanHolder isConstructed,
				valmebex.mitavik.BooleanHolder isIndefinite) {
			tag.setValue(25);
			klass.setValue(0);
			isConstructed.setValue(false);
			isIndefinite.setValue(false);
		}
		
        virtual public string getValue() {
		return _value;
	}
		
        virtual public void setValue(string value) {
			_value = value;
		}
	} // end Asn1GraphicString
}
