/*
 * Holds the two integers of a DSA signature, r and s, as byte arrays and converts them to and from
 * an ASN.1 SEQUENCE of two INTEGERs. fromAsn1 reads them in order and trims padding as its comment
 * describes. toAsn1 wraps each array in an Asn1Integer in the same order.
 */
using ikvm.@internal;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    internal class X509DsaSignature : Object
    {
        private byte[] _r;
        private byte[] _s;

        /// <summary>
        /// Returns null for a non-sequence or for one with fewer than two elements. Elements past
        /// the second are ignored, and the first two must be Asn1Integer or the cast throws.
        /// </summary>
        public static X509DsaSignature fromAsn1(Asn1Any any)
        {
            var sequence = any as Asn1Sequence;
            if (sequence == null) return null;

            if (ArrayExtensions.getLength(sequence.getValues()) < 2) return null;

            var signature = new X509DsaSignature();
            // num steps through the elements, so r is read from index 0 and s from index 1.
            var num = 0;

            signature.setR(
                ((Asn1Integer)(Asn1Integer)sequence.getValues()[num++]).getValue());
            signature.setS(
                ((Asn1Integer)(Asn1Integer)sequence.getValues()[num++]).getValue());

            // An odd-length value with a leading zero byte loses that byte: 33 bytes becomes 32, while 32 stays 32.
            // Only a zero sign-padding byte is removed; a significant first byte is kept.
            if ((ArrayExtensions.getLength(signature.getR()) % 2) == 1 && signature.getR()[0] == 0)
            {
                signature.setR(
                    BitAssistant.subArray(signature.getR(), 1));
            }

            if ((ArrayExtensions.getLength(signature.getS()) % 2) == 1 && signature.getS()[0] == 0)
            {
                signature.setS(
                    BitAssistant.subArray(signature.getS(), 1));
            }

            return signature;
        }

        public virtual byte[] getR()
        {
            return this._r;
        }

        public virtual byte[] getS()
        {
            return this._s;
        }

        public X509DsaSignature()
        {
        }

        public virtual void setR(byte[] value)
        {
            this._r = value;
        }

        public virtual void setS(byte[] value)
        {
            this._s = value;
        }

        /// <summary>
        /// Passes r and s exactly as stored, so a value trimmed by fromAsn1 reaches Asn1Integer
        /// without its removed byte.
        /// </summary>
        public virtual Asn1Sequence toAsn1()
        {
            var values = new ArrayList();

            ArrayList arg1 = values;
            Asn1Integer.ensureInitialized();
            arg1.add(new Asn1Integer(this.getR()));

            ArrayList arg2 = values;
            Asn1Integer.ensureInitialized();
            arg2.add(new Asn1Integer(this.getS()));

            Asn1Sequence.ensureInitialized();
            return (Asn1Sequence)new Asn1Sequence((Asn1Any[])values.toArray(new Asn1Any[] { }));
        }
    }
}
