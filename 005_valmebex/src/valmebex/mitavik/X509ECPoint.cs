/*
 * Wraps a point's coordinate bytes and converts them to and from an octet string. compress
 * prepends the byte 4 to the stored value, and decompress strips it again. A null or empty value
 * is written as the shared one-byte array holding 0, which decompress maps back to a point with no
 * value.
 */
namespace valmebex.mitavik
{
    internal class X509ECPoint : System.Object
    {
        #region Fields

        private static byte[] __empty;
        private byte[] __value;

        #endregion

        #region Constructors

        static X509ECPoint()
        {
            __empty = new byte[] { (byte)BitAssistant.castByte(0) };
        }

        public X509ECPoint()
        {
            __value = null;
        }

        public X509ECPoint(byte[] value)
        {
            __value = null;
            setValue(value);
        }

        #endregion

        #region Properties

        public static X509ECPoint fromAsn1(Asn1Any any)
        {
            Asn1OctetString value = (Asn1OctetString)Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1OctetString>.Value);
            if (value == null) {
                return null;
            }
            return decompress(value.getValueBytes());
        }

        public virtual byte[] getValue() { return __value; }
        public virtual void setValue(byte[] value) { __value = value; }

        /// <summary>
        /// <para>Returns a byte array of a compressed point.</para>
        /// </summary>
        /// <returns>
        /// <para>The byte array.</para>
        /// </returns>
        public virtual byte[] compress()
        {
            byte[] value = getValue();
            // An empty or null value returns that one-byte zero array rather than a lone 4 byte,
            // so decompress reads it back as no value.
            if (value == null || ArrayExtensions.getLength(value) == 0) {
                return __empty;
            }
            byte[] compressed = new byte[ArrayExtensions.getLength(value) + 1];
            compressed[0] = 4;
            BitAssistant.copy(value, 0, compressed, 1, ArrayExtensions.getLength(value));
            return compressed;
        }

        /// <summary>
        /// <para>Decompresses a byte array into an ECPoint object.</para>
        /// </summary>
        /// <param name="bytes">
        /// <para>The byte array</para>
        /// </param>
        /// <returns>
        /// <para>The ECPoint object.</para>
        /// </returns>
        public static X509ECPoint decompress(byte[] bytes)
        {
            if (bytes == null) {
                return null;
            }
            X509ECPoint point = new X509ECPoint();
            // Only input that starts with 4 and is not the one-byte zero array gets a value. For
            // example, {4, 7, 9} yields {7, 9}, while {2, 7, 9} or an empty array yields a point
            // whose value is null.
            if (ArrayExtensions.getLength(bytes) > 0 && !BitAssistant.sequencesAreEqual(bytes, __empty) && bytes[0] == 4) {
                point.setValue(BitAssistant.subArray(bytes, 1));
            }
            return point;
        }

        public virtual Asn1OctetString toAsn1()
        {
            return new Asn1OctetString(compress());
        }

        #endregion
    }
}
