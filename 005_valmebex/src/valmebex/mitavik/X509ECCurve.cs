/*
 * Holds the two curve coefficients and an optional seed as raw bytes, and converts them to and
 * from an ASN.1 sequence. The sequence holds an octet string, another octet string and, when a
 * seed is present, a bit string; fromAsn1 and toAsn1 mirror each other.
 */
using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// <para>Represents information about an elliptic curve.</para>
    /// </summary>
    internal class X509ECCurve : System.Object
    {
        #region Fields

        private byte[] _a;
        private byte[] _b;
        private byte[] _seed;

        #endregion

        #region Properties

        public virtual void setA(byte[] value) { _a = value; }
        public virtual byte[] getA() { return _a; }

        public virtual void setB(byte[] value) { _b = value; }
        public virtual byte[] getB() { return _b; }

        public virtual void setSeed(byte[] value) { _seed = value; }
        public virtual byte[] getSeed() { return _seed; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null for a non-sequence or for a sequence with fewer than two elements. Elements
        /// of the wrong type throw on the cast, and anything after the third element is ignored.
        /// </summary>
        public static X509ECCurve fromAsn1(Asn1Any any)
        {
            Asn1Sequence sequence = (Asn1Sequence)Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
            if (sequence == null) {
                return null;
            }
            if (ArrayExtensions.getLength(sequence.getValues()) < 2) {
                return null;
            }
            X509ECCurve curve = new X509ECCurve();
            int i = 0;
            curve.setA(((Asn1OctetString)sequence.getValues()[i++]).getValueBytes());
            curve.setB(((Asn1OctetString)sequence.getValues()[i++]).getValueBytes());
            if (ArrayExtensions.getLength(sequence.getValues()) > 2) {
                curve.setSeed(((Asn1BitString)sequence.getValues()[i++]).getValueBytes());
            }
            return curve;
        }

        public virtual Asn1Any toAsn1()
        {
            ArrayList values = new ArrayList();
            values.add(new Asn1OctetString(getA()));
            values.add(new Asn1OctetString(getB()));
            // The seed is optional, so a null seed gives a two-element sequence, which fromAsn1
            // reads back with no seed.
            if (getSeed() != null) {
                values.add(new Asn1BitString(getSeed()));
            }
            return new Asn1Sequence((Asn1Any[])values.toArray(new Asn1Any[0]));
        }

        #endregion
    }
}
