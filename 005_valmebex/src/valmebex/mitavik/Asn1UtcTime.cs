/*
 * Represents an ASN.1 UTCTime, universal tag 23 and primitive, holding a java.util.Date.
 * parseContents decodes the content bytes as UTF-8 text and hands it to deserializeTimestamp, and
 * getContents does the reverse through serializeTimestamp, appending "Z" to the text.
 */
namespace valmebex.mitavik
{
    internal class Asn1UtcTime : Asn1Any {
        // Runs the static initializer (callers call it before the constructor).
        public static void ensureInitialized()
        {
        }

        private java.util.Date _value;
        public static Asn1UtcTime parseContents(byte[] contents) {
            return new Asn1UtcTime(deserializeTimestamp(Utf8.decode(contents, 0, contents.Length)));
        }
        public virtual void setValue(java.util.Date value) {
            _value = value;
        }
        public virtual java.util.Date getValue() {
            {
                return _value;
            }
        }
        /// <summary>
        /// The field starts as the current time, but setValue replaces it, so a null argument
        /// leaves the value null.
        /// </summary>
        public Asn1UtcTime(java.util.Date value) {
            _value = new java.util.Date();
            setValue(value);
        }
        public Asn1UtcTime() {
            _value = new java.util.Date();
        }
        public override byte[] getContents() {
            return Utf8.encode(serializeTimestamp(getValue(), 2, 2, 2, 2, 2, 2) + "Z");
        }
        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite) {
            tag.setValue(23);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }

    }
    
}
