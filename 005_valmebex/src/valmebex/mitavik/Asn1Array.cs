namespace valmebex.mitavik
{
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	/// <summary>
	/// For specifying the arrangement of an encoded sequence of Asn1Any children.
	/// </summary>
	abstract class Asn1Array : valmebex.mitavik.Asn1Any {
		// @field
        private valmebex.mitavik.Asn1Any[] _values;
		
		/// <summary>
		/// For specifying the arrangement of an encoded sequence of Asn1Any children.
		/// </summary>
		protected internal Asn1Array() {
		}
		
		/// <summary>
		/// For specifying the arrangement of an encoded sequence of Asn1Any children.
		/// </summary>
        virtual public valmebex.mitavik.Asn1Any[] getValues() {
		// Returns the stored array itself, not a copy, so changes made through it alter this
		// sequence; null until setValues is called.
		return _values;
	}
		
		/// <summary>
		/// For specifying the arrangement of an encoded sequence of Asn1Any children.
		/// </summary>
        virtual public void setValues(valmebex.mitavik.Asn1Any[] value) {
			// Keeps the caller's array by reference, and null is accepted.
			_values = value;
		}
	} // end Asn1Array
}
