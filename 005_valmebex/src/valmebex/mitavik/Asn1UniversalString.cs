namespace valmebex.mitavik
{
    /// <summary>
    /// ASN.1 UniversalString (universal tag 28): text as UCS-4, big-endian.
    /// </summary>
    internal class Asn1UniversalString : Asn1Any
    {
        private string _value;

        public static Asn1UniversalString parseContents(byte[] contents)
        {
            return new Asn1UniversalString(new global::System.Text.UTF32Encoding(true, false).GetString(contents));
        }

        public Asn1UniversalString(string value)
        {
            this._value = value;
        }

        public virtual string getValue()
        {
            return this._value;
        }

        public override byte[] getContents()
        {
            return new global::System.Text.UTF32Encoding(true, false).GetBytes(this._value ?? "");
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            tag.setValue(28);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }
    }
}
