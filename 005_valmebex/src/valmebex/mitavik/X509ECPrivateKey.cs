/*
 * Holds an elliptic curve private key with its version, optional domain parameters and optional
 * public key, and converts it to and from an ASN.1 sequence. toAsn1 writes the version and the
 * private key, then the parameters under explicit tag 0 and the public key under explicit tag 1,
 * each only when set. fromAsn1 reads the same layout but finds the optional parts by tag rather
 * than by position. The public key is stored as bare point bytes and gains or loses its leading 4
 * through X509ECPoint on the way out and in.
 */
namespace valmebex.mitavik
{
    /// <summary>
    /// <para>Spec section 5 (Elliptic Curve Private-Key Structure).</para>
    /// </summary>
    /// <remarks>
    /// <para>See [SEC1, section C.4].</para>
    /// </remarks>
    internal class X509ECPrivateKey : System.Object
    {
        #region Fields

        private X509ECParameters _parameters;
        private byte[] _privateKey;
        private byte[] _publicKey;
        private int _version;

        #endregion

        #region Constructors

        /// <summary>
        /// <para>Creates a new instance.</para>
        /// </summary>
        public X509ECPrivateKey(byte[] privateKey, X509ECParameters parameters, byte[] publicKey)
            : this()
        {
            setPrivateKey(privateKey);
            setParameters(parameters);
            setPublicKey(publicKey);
        }

        #endregion

        #region Properties

        public virtual Asn1Sequence toAsn1()
        {
            java.util.ArrayList values = new java.util.ArrayList();
            values.add(new Asn1Integer(getVersion()));
            values.add(new Asn1OctetString(getPrivateKey()));
            if (getParameters() != null) {
                values.add(Asn1Explicit.wrap(0, getParameters().toAsn1()));
            }
            if (getPublicKey() != null) {
                // The point's octet string only carries the prefixed bytes; they are moved into a
                // bit string, which is the form fromAsn1 expects under tag 1.
                values.add(Asn1Explicit.wrap(1, new Asn1BitString(new X509ECPoint(getPublicKey()).toAsn1().getValueBytes())));
            }
            return new Asn1Sequence((Asn1Any[])values.toArray(new Asn1Any[0]));
        }

        public static X509ECPrivateKey fromAsn1(Asn1Any any)
        {
            Asn1Sequence sequence = (Asn1Sequence)Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
            if (sequence == null) {
                return null;
            }
            if (ArrayExtensions.getLength(sequence.getValues()) < 2) {
                return null;
            }
            X509ECPrivateKey value = new X509ECPrivateKey();
            int i = 0;
            // Unlike the parameters parser, any version value is accepted here, and the long is
            // narrowed to int.
            value.setVersion((int)((Asn1Integer)sequence.getValues()[i++]).getLongValue());
            value.setPrivateKey(((Asn1OctetString)sequence.getValues()[i++]).getValueBytes());
            // Each remaining element is unwrapped and dispatched on the tag read back from the
            // holder. A tag other than 0 or 1, including -1 if unwrap leaves the holder unchanged,
            // matches no case, and the element is skipped.
            while (ArrayExtensions.getLength(sequence.getValues()) > i) {
                int tag = -1;
                IntegerHolder context = new IntegerHolder(tag);
                Asn1Any unknown = Asn1Unknown.unwrap(sequence.getValues()[i++], context);
                tag = context.getValue();
                Asn1Any wrapped = unknown;
                switch (tag) {
                    case 0:
                        value.setParameters(X509ECParameters.fromAsn1(wrapped));
                        break;
                    case 1:
                        // The bit string bytes are rewrapped as an octet string so X509ECPoint can
                        // strip the leading 4. A payload of just the zero byte leaves the public
                        // key null.
                        value.setPublicKey(X509ECPoint.fromAsn1(new Asn1OctetString(((Asn1BitString)wrapped).getValueBytes())).getValue());
                        break;
                }
            }
            return value;
        }

        public virtual byte[] getPublicKey()
        {
            return _publicKey;
        }

        public virtual byte[] getPrivateKey()
        {
            return _privateKey;
        }

        public X509ECPrivateKey()
        {
            setVersion(1);
        }

        public virtual void setVersion(int value)
        {
            _version = value;
        }

        public virtual void setPrivateKey(byte[] value)
        {
            _privateKey = value;
        }

        public virtual void setParameters(X509ECParameters value)
        {
            _parameters = value;
        }

        public virtual void setPublicKey(byte[] value)
        {
            _publicKey = value;
        }

        public virtual int getVersion()
        {
            return _version;
        }

        public virtual X509ECParameters getParameters()
        {
            return _parameters;
        }

        #endregion
    }
}
