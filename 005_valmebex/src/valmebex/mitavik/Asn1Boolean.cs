/*
 * Encodes a true or false value as a single contents byte under universal tag 1, primitive with
 * definite length.
 */
namespace valmebex.mitavik
{
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	/// <summary>
	/// For specifying a true or false value.
	/// </summary>
	class Asn1Boolean : valmebex.mitavik.Asn1Any {
		/// <summary>
		/// For specifying a true or false value.
		/// </summary>
		// @field
        private bool _value;

        public static valmebex.mitavik.Asn1Boolean parseContents(byte[] contents) {
			// Contents of any length other than exactly one byte give null.
			if(ArrayExtensions.getLength(contents) != 1)
				return null;
			// Any non-zero byte decodes as true, so both 0x01 and 0xFF read as true.
			return new valmebex.mitavik.Asn1Boolean(((sbyte)contents[0]) != (sbyte)valmebex.mitavik.BitAssistant.castByte(0));
		}
		
        public Asn1Boolean() {
		}
		
        public Asn1Boolean(bool value) {
			@setValue(value);
		}
		
        public override byte[] getContents() {
			// True is written as -1, the byte 0xFF, and false as 0, so parseContents reads back
			// the same value.
			return new byte[]{(byte)(sbyte)valmebex.mitavik.BitAssistant.castByte(!@getValue() ? 0 : -1)};
		}
		
        public override void getProperties(valmebex.mitavik.IntegerHolder tag,
				valmebex.mitavik.IntegerHolder klass, valmebex.mitavik.BooleanHolder isConstructed,
				valmebex.mitavik.BooleanHolder isIndefinite) {
			tag.setValue(1);
			klass.setValue(0);
			isConstructed.setValue(false);
			isIndefinite.setValue(false);
		}
		
        virtual public bool getValue() {
		return _value;
	}
		
        virtual public void setValue(bool value) {
			_value = value;
		}
	} // end Asn1Boolean
}
