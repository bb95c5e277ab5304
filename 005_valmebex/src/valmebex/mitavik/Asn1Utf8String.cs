/*
 * Wraps a string as an ASN.1 UTF8String, universal tag 12, primitive and definite. parseContents
 * decodes the content bytes as UTF-8 and getContents encodes the stored string the same way, so
 * text passes through both directions unchanged.
 */
namespace valmebex.mitavik
{
    internal class Asn1Utf8String : Asn1Any {
        private string _value;
        public static Asn1Utf8String parseContents(byte[] contents) {
            return new Asn1Utf8String(Utf8.decode(contents, 0, contents.Length));
        }
        public virtual void setValue(string value) {
            _value = value;
        }
        public virtual string getValue() {
            {
                return _value;
            }
        }
        public Asn1Utf8String(string value) {
            setValue(value);
        }
        /// <summary>
        /// The parameterless constructor leaves the value null until setValue is called.
        /// </summary>
        public Asn1Utf8String() {
        }
        public override byte[] getContents() {
            return Utf8.encode(getValue());
        }
        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite) {
            tag.setValue(12);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }

    }
    
}
