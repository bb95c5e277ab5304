namespace valmebex.mitavik
{
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	/// <summary>
	/// For specifying a time and date in the format yyyyMMddHHmmss.
	/// </summary>
	class Asn1GeneralizedTime : valmebex.mitavik.Asn1Any {
        // Runs the static initializer (callers call it before the constructor).
        public static void ensureInitialized()
        {
        }

		/// <summary>
		/// For specifying a time and date in the format yyyyMMddHHmmss.
		/// </summary>
		// @field
        private java.util.Date _value;

        public static valmebex.mitavik.Asn1GeneralizedTime parseContents(byte[] contents) {
			// The contents are read as UTF-8 text and handed to deserializeTimestamp.
			return new valmebex.mitavik.Asn1GeneralizedTime(valmebex.mitavik.Asn1Any.deserializeTimestamp(
				valmebex.mitavik.Utf8.decode(contents, 0, ArrayExtensions.getLength(contents))));
		}
		
        public Asn1GeneralizedTime(java.util.Date value) {
			// Starts from the current time, which the given value then replaces.
			_value = new java.util.Date();
			@setValue(value);
		}
		
        /// <summary>
        /// Defaults to the moment of construction.
        /// </summary>
        public Asn1GeneralizedTime() {
			_value = new java.util.Date();
		}
		
        public override byte[] getContents() {
			// Field widths 4,2,2,2,2,2 give yyyyMMddHHmmss, then "Z" marks UTC; 14 digits plus Z
			// make 15 bytes.
			return valmebex.mitavik.Utf8.encode(StringExtensions.concat(
				valmebex.mitavik.Asn1Any.serializeTimestamp(@getValue(), 4, 2, 2, 2, 2, 2), "Z"));
		}
		
        public override void getProperties(valmebex.mitavik.IntegerHolder tag,
				valmebex.mitavik.IntegerHolder klass, valmebex.mitavik.BooleanHolder isConstructed,
				valmebex.mitavik.BooleanHolder isIndefinite) {
			// Universal tag 24 is GeneralizedTime; class 0 equals Asn1Class._universal.
			tag.setValue(24);
			klass.setValue(0);
			isConstructed.setValue(false);
			isIndefinite.setValue(false);
		}
		
        virtual public java.util.Date getValue() {
		return _value;
	}
		
		/// <summary>
		/// For specifying a time and date in the format yyyyMMddHHmmss.
		/// </summary>
        virtual public void setValue(java.util.Date value) {
			_value = value;
		}
	} // end Asn1GeneralizedTime
}
