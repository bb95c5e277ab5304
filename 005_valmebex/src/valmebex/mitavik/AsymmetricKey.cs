/*
 * Defines the common base for RSA and ECDSA keys, plus the enum-like type that picks between them.
 * createKey dispatches on that type. fromSubjectPublicKeyInfo rebuilds a key holding only public
 * parts from an X.509 SubjectPublicKeyInfo: it matches the algorithm identifier and copies the
 * decoded fields into a fresh RsaKey or EcdsaKey. Subclasses supply signing, verification,
 * regeneration and the reverse conversion to SubjectPublicKeyInfo. AsymmetricKeyType keeps its
 * instances in an array and in a map keyed by assigned value, both filled in its static
 * constructor.
 */
using System;
namespace valmebex.mitavik
{
    public abstract class AsymmetricKey {
        public abstract AsymmetricKeyType getType();
        public abstract bool hasPrivate();
        public abstract bool hasPublic();
        protected internal AsymmetricKey() {
        }
        /// <summary>
        /// Only Ecdsa selects the ECDSA factory; every other argument, null included, yields an RSA
        /// key.
        /// </summary>
        public static AsymmetricKey createKey(AsymmetricKeyType keyType) {
            if (keyType == AsymmetricKeyType.Ecdsa) {
                return EcdsaCrypto.createKey();
            }
            return RsaCrypto.createKey();
        }
        internal static AsymmetricKey fromSubjectPublicKeyInfo(X509SubjectPublicKeyInfo subjectPublicKeyInfo) {
            if (Asn1ObjectIdentifier.areEqual(subjectPublicKeyInfo.getAlgorithm().getAlgorithm(), X509PublicKeyAlgorithm.getRsaEncryption()) == true) {
                var x509RsaPublicKey = X509RsaPublicKey.fromAsn1(Asn1Any.parseBytes(subjectPublicKeyInfo.getSubjectPublicKey()));
                if (x509RsaPublicKey == null) {
                    return null;
                }
                RsaKey rsaKey = new RsaKey();
                rsaKey.setModulus(x509RsaPublicKey.getModulus());
                rsaKey.setPublicExponent(x509RsaPublicKey.getExponent());
                return rsaKey;
            } else if (Asn1ObjectIdentifier.areEqual(subjectPublicKeyInfo.getAlgorithm().getAlgorithm(), X509PublicKeyAlgorithm.getEcPublicKey()) == true) {
                // Unlike the RSA branch, the key bytes are not parsed as ASN.1 but wrapped as an
                // octet string, since an EC public key carries the curve point itself as the key
                // bits.
                var x509EcPublicKey = X509ECPoint.fromAsn1(new Asn1OctetString(subjectPublicKeyInfo.getSubjectPublicKey()));
                if (x509EcPublicKey == null) {
                    return null;
                }
                // The curve comes from the algorithm parameters. A key whose parameters fail to
                // parse or carry no named curve gets null.
                var x509ECParameters = X509ECParameters.fromAsn1(Asn1Any.parseBytes(subjectPublicKeyInfo.getAlgorithm().getParameters()));
                if (x509ECParameters == null || x509ECParameters.getNamedCurve() == null) {
                    return null;
                }
                var ecdsaKey = new EcdsaKey();
                ecdsaKey.setNamedCurve(X509ECNamedCurve.toEnum(x509ECParameters.getNamedCurve()));
                ecdsaKey.setPublicKey(x509EcPublicKey.getValue());
                return ecdsaKey;
            } else {
                throw new java.lang.RuntimeException(new java.lang.Exception("Public key algorithm is not supported."));
            }
        }
        internal abstract X509AlgorithmIdentifier getPreferredSignatureAlgorithm();
        internal abstract AsymmetricKey regenerate();
        internal abstract byte[] sign(byte[] data, X509AlgorithmIdentifier algorithm);
        internal abstract X509SubjectPublicKeyInfo toSubjectPublicKeyInfo();
        internal abstract bool verify(byte[] data, byte[] signature, X509AlgorithmIdentifier algorithm);

    }
    public sealed class AsymmetricKeyType : java.lang.Enum {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly AsymmetricKeyType Decent = new AsymmetricKeyType("Decent", 4, 5);

        private static readonly AsymmetricKeyType rsa;
        private static readonly AsymmetricKeyType ecdsa;
        private static readonly AsymmetricKeyType[] allValues;
        private static java.util.Map lookup;
        private readonly int value;
        public static AsymmetricKeyType Rsa {
            get { return rsa; }
        }
        public static AsymmetricKeyType Ecdsa {
            get { return ecdsa; }
        }
        private AsymmetricKeyType(string name, int ordinal, int value) : base(name, ordinal) {
            this.value = value;
        }
        public int getAssignedValue() {
            return this.value;
        }
        public static AsymmetricKeyType[] values() {
            // Returns a copy so callers cannot reorder or overwrite the shared array.
            return (AsymmetricKeyType[])allValues.Clone();
        }
        public static AsymmetricKeyType valueOf(string name) {
            return (AsymmetricKeyType)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<AsymmetricKeyType>.Value, name);
        }
        /// <summary>
        /// Looks up the map filled in the static constructor, so getByAssignedValue(2) returns
        /// Ecdsa and a value with no entry returns null.
        /// </summary>
        public static AsymmetricKeyType getByAssignedValue(int value) {
            return ((AsymmetricKeyType)lookup.get(java.lang.Integer.valueOf(value)));
        }
        /// <summary>
        /// Rsa and Ecdsa get assigned values 1 and 2. The map is built from allValues, so only
        /// instances listed there can be found by value.
        /// </summary>
        static AsymmetricKeyType() {
            rsa = new AsymmetricKeyType("Rsa", 0, 1);
            ecdsa = new AsymmetricKeyType("Ecdsa", 1, 2);
            allValues = new AsymmetricKeyType[] { rsa, ecdsa };
            lookup = new java.util.HashMap();
            foreach (AsymmetricKeyType keyType in allValues) {
                lookup.put(java.lang.Integer.valueOf(keyType.getAssignedValue()), keyType);
            }
        }

    }
    
}
