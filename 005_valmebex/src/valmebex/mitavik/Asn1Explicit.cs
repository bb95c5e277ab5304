/*
 * Wraps another element in an outer element with a caller-chosen tag and class, reported as
 * constructed with definite length. Its contents are the inner element's getBytes output, so the
 * inner encoding sits whole inside the outer one. wrap is the shorter path for the
 * context-specific case.
 */
namespace valmebex.mitavik
{
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	/// <summary>
	/// For specifying an ASN.1 element with an explicit form.
	/// </summary>
    [IKVM.Attributes.SignatureAttribute("<T:Lfm/mitavik/Asn1Any;>Lfm/mitavik/Asn1Any;")]
    class Asn1Explicit : valmebex.mitavik.Asn1Any {
		// @field
        private int _klass;
		
		// @field
        private int _tag;
		
		// @field
        [IKVM.Attributes.SignatureAttribute("TT;")]
        private valmebex.mitavik.Asn1Any _value;
		/// <summary>
		/// For specifying an ASN.1 element with an explicit form.
		/// </summary>
        [IKVM.Attributes.SignatureAttribute("<X:Lfm/mitavik/Asn1Any;>(ITX;)Lfm/mitavik/Asn1Explicit<TX;>;")]
public static valmebex.mitavik.Asn1Explicit wrap(int tag, valmebex.mitavik.Asn1Any value) {
			// A null inner value gives null rather than a wrapper, so a missing field yields no
			// outer element at all.
			if(value == null)
				return null;
			// The class is fixed to 128, context-specific; for example wrap(0, v) places v under
			// context-specific tag 0.
			return new valmebex.mitavik.Asn1Explicit(tag,
				valmebex.mitavik.Asn1Class._contextSpecific, value);
		}
		
        public Asn1Explicit() {
		}
		
        [IKVM.Attributes.SignatureAttribute("(IITT;)V")]
public Asn1Explicit(int tag, int klass,
				valmebex.mitavik.Asn1Any value) {
			@setTag(tag);
			@setKlass(klass);
			@setValue(value);
		}
		
        public override byte[] getContents() {
			// The inner value must be set before encoding; a wrapper made with the no-argument
			// constructor has none.
			return @getValue().getBytes();
		}
		
        public override void getProperties(valmebex.mitavik.IntegerHolder tag,
				valmebex.mitavik.IntegerHolder klass, valmebex.mitavik.BooleanHolder isConstructed,
				valmebex.mitavik.BooleanHolder isIndefinite) {
			tag.setValue(@getTag());
			klass.setValue(@getKlass());
			// Always reported as constructed, since its contents are a complete nested element
			// rather than raw data.
			isConstructed.setValue(true);
			isIndefinite.setValue(false);
		}
		
        virtual public int getKlass() {
		return _klass;
	}
		
        virtual public int getTag() {
		return _tag;
	}
		
        [IKVM.Attributes.SignatureAttribute("()TT;")]
virtual public valmebex.mitavik.Asn1Any getValue() {
		return _value;
	}
		
        virtual public void setKlass(int value) {
			_klass = value;
		}
		
        virtual public void setTag(int value) {
			_tag = value;
		}
		
        [IKVM.Attributes.SignatureAttribute("(TT;)V")]
virtual public void setValue(valmebex.mitavik.Asn1Any value) {
			_value = value;
		}
	} // end Asn1Explicit
}
