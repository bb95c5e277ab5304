/*
 * Holds an ASN.1 element of any tag and class as its raw identifier fields and content bytes, so
 * elements without a dedicated type can be read and written back unchanged. parseContents and the
 * constructor store the given values through the setters. getContents returns the stored bytes as
 * they are, and getProperties copies the stored identifier fields into the caller's holders.
 * unwrap takes the content bytes of such an element and parses them again, reporting the outer tag
 * through a holder.
 */
namespace valmebex.mitavik
{
    internal class Asn1Unknown : Asn1Any {
        private bool _isConstructed;
        private bool _isIndefinite;
        private int _klass;
        private int _tag;
        private byte[] _value;
        public static Asn1Unknown parseContents(int tag, int klass, bool isConstructed, bool isIndefinite, byte[] contents) {
            return new Asn1Unknown(tag, klass, isConstructed, isIndefinite, contents);
        }
        public virtual void setTag(int value) {
            _tag = value;
        }
        public virtual void setKlass(int value) {
            _klass = value;
        }
        public virtual void setIsConstructed(bool value) {
            _isConstructed = value;
        }
        public virtual void setIsIndefinite(bool value) {
            _isIndefinite = value;
        }
        public virtual void setValue(byte[] value) {
            _value = value;
        }
        public Asn1Unknown(int tag, int klass, bool isConstructed, bool isIndefinite, byte[] value) {
            setTag(tag);
            setKlass(klass);
            setIsConstructed(isConstructed);
            setIsIndefinite(isIndefinite);
            setValue(value);
        }
        public virtual byte[] getValue() {
            {
                return _value;
            }
        }
        public virtual int getTag() {
            {
                return _tag;
            }
        }
        public virtual int getKlass() {
            {
                return _klass;
            }
        }
        public virtual bool getIsConstructed() {
            {
                return _isConstructed;
            }
        }
        public virtual bool getIsIndefinite() {
            {
                return _isIndefinite;
            }
        }
        public override byte[] getContents() {
            return getValue();
        }
        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite) {
            tag.setValue(getTag());
            klass.setValue(getKlass());
            isConstructed.setValue(getIsConstructed());
            isIndefinite.setValue(getIsIndefinite());
        }
        /// <summary>
        /// For anything that is not an Asn1Unknown, the tag holder gets -1 and null is returned.
        /// Otherwise the holder gets the element's tag and its content bytes go back through
        /// parseBytes, which lets a caller read the element nested inside a tagged wrapper.
        /// </summary>
        public static Asn1Any unwrap(Asn1Any any, IntegerHolder tag) {
            Asn1Unknown asn1Unknown = any as Asn1Unknown;
            if (asn1Unknown == null) {
                tag.setValue(-1);
                return null;
            }
            tag.setValue(asn1Unknown.getTag());
            return parseBytes(asn1Unknown.getValue());
        }

    }
    
}
