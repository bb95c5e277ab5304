namespace valmebex.mitavik
{
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	/// <summary>
	/// For defining an encoded sequence of Asn1Any children.
	/// </summary>
    [IKVM.Attributes.SignatureAttribute("<T:Lfm/mitavik/Asn1Any;>Lfm/mitavik/Asn1Any;")]
    abstract class Asn1ArrayOf : valmebex.mitavik.Asn1Any {
		// @field
        [IKVM.Attributes.SignatureAttribute("[TT;")]
        private valmebex.mitavik.Asn1Any[] _values;
		
		/// <summary>
		/// For defining an encoded sequence of Asn1Any children.
		/// </summary>
        protected internal Asn1ArrayOf() {
		}
		
		/// <summary>
		/// For defining an encoded sequence of Asn1Any children.
		/// </summary>
        [IKVM.Attributes.SignatureAttribute("()[TT;")]
virtual public valmebex.mitavik.Asn1Any[] getValues() {
		// The signature attribute types this as T, bounded by Asn1Any, on the Java side; it
		// returns the stored array itself, which is null until set.
		return _values;
	}
		
		/// <summary>
		/// For defining an encoded sequence of Asn1Any children.
		/// </summary>
        [IKVM.Attributes.SignatureAttribute("([TT;)V")]
virtual public void setValues(valmebex.mitavik.Asn1Any[] value) {
			// Stores the reference as given; every element is typed as the same T.
			_values = value;
		}
	} // end Asn1ArrayOf
}
