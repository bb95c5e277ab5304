/*
 * Wraps a string as an ASN.1 VisibleString, universal tag 26, primitive and definite.
 * parseContents and getContents convert between the content bytes and the string with the same
 * UTF-8 helpers.
 */
namespace valmebex.mitavik
{
    internal class Asn1VisibleString : Asn1Any {
        private string _value;
        public static Asn1VisibleString parseContents(byte[] contents) {
            return new Asn1VisibleString(Utf8.decode(contents, 0, contents.Length));
        }
        public virtual void setValue(string value) {
            _value = value;
        }
        public virtual string getValue() {
            {
                return _value;
            }
        }
        public Asn1VisibleString(string value) {
            setValue(value);
        }
        /// <summary>
        /// The value stays null here until setValue is called.
        /// </summary>
        public Asn1VisibleString() {
        }
        public override byte[] getContents() {
            return Utf8.encode(getValue());
        }
        /// <summary>
        /// Every instance reports the same fixed identifier, whatever string it holds.
        /// </summary>
        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite) {
            tag.setValue(26);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }

    }
    
}
