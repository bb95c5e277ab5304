/*
 * Keeps an RSA key as separate byte-array components (a modulus and public exponent plus six
 * private values) and converts it to and from ASN.1. parseBuffer chooses the private or public
 * ASN.1 form by how many elements the outer sequence holds. getBytes chooses the matching form
 * back from which components are set. Signing, verification, regeneration and public-key-info
 * building override AsymmetricKey and pass this key to RsaCrypto or the X509 types for the actual
 * work. Setters check nothing, so a key only counts as public or private once every required field
 * is non-null.
 */
using System;

namespace valmebex.mitavik
{
    /// <summary>
    /// A new instance has every component null, so hasPublic and hasPrivate both return false until
    /// the setters fill it.
    /// </summary>
    public class RsaKey : AsymmetricKey
    {
        public RsaKey()
        {
        }

        /// <summary>
        /// Stores the array reference exactly as given, without copying, so later changes to the
        /// caller's array show through; every other setter here behaves the same way.
        /// </summary>
        public virtual void setModulus(byte[] value)
        {
            _modulus = value;
        }

        public virtual void setPublicExponent(byte[] value)
        {
            _publicExponent = value;
        }

        public virtual byte[] getModulus()
        {
            return _modulus;
        }

        public virtual byte[] getPublicExponent()
        {
            return _publicExponent;
        }

        public virtual byte[] getPrivateExponent()
        {
            return _privateExponent;
        }

        public virtual byte[] getPrime1()
        {
            return _prime1;
        }

        public virtual byte[] getPrime2()
        {
            return _prime2;
        }

        public virtual byte[] getExponent1()
        {
            return _exponent1;
        }

        public virtual byte[] getExponent2()
        {
            return _exponent2;
        }

        public virtual byte[] getCoefficient()
        {
            return _coefficient;
        }

        /// <summary>
        /// Wraps the bytes in a DataBuffer and defers to parseBuffer, so it returns null in the
        /// same cases that method does.
        /// </summary>
        public static global::valmebex.mitavik.RsaKey parseBytes(byte[] bytes)
        {
            return global::valmebex.mitavik.RsaKey.parseBuffer(global::valmebex.mitavik.DataBuffer.wrap(bytes));
        }

        public virtual void setPrivateExponent(byte[] value)
        {
            _privateExponent = value;
        }

        public virtual void setPrime1(byte[] value)
        {
            _prime1 = value;
        }

        public virtual void setPrime2(byte[] value)
        {
            _prime2 = value;
        }

        public virtual void setExponent1(byte[] value)
        {
            _exponent1 = value;
        }

        public virtual void setExponent2(byte[] value)
        {
            _exponent2 = value;
        }

        public virtual void setCoefficient(byte[] value)
        {
            _coefficient = value;
        }

        /// <summary>
        /// A private key also needs both public components, so a key holding all six private values
        /// but no modulus still reports false.
        /// </summary>
        public override bool hasPrivate()
        {
            return (hasPublic() && getPrivateExponent() != null && getPrime1() != null && getPrime2() != null && getExponent1() != null && getExponent2() != null && getCoefficient() != null) ? true : false;
        }

        /// <summary>
        /// Only the modulus and public exponent are checked; a key with these two set counts as
        /// public whether or not private values are also present.
        /// </summary>
        public override bool hasPublic()
        {
            return (getModulus() != null && getPublicExponent() != null) ? true : false;
        }

        /// <summary>
        /// Decodes one ASN.1 value and returns null if it is not a sequence, if the sequence has
        /// fewer than two elements, or if the chosen X509 decoder returns null.
        /// </summary>
        public static global::valmebex.mitavik.RsaKey parseBuffer(global::valmebex.mitavik.DataBuffer buffer)
        {
            Asn1Sequence sequence = (Asn1Sequence)Global.tryCast(Asn1Any.parseBuffer(buffer), global::ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
            if (sequence != null)
            {
                // Eight or more elements take the private-key path, so a nine-element sequence
                // goes to X509RsaPrivateKey while a two-element one goes to the public branch; if
                // the private decoder returns null, the public path is not tried.
                if (ArrayExtensions.getLength(sequence.getValues()) >= 8)
                {
                    X509RsaPrivateKey privateKey = X509RsaPrivateKey.fromAsn1(sequence);
                    if (privateKey != null)
                    {
                        RsaKey rsaKey = new RsaKey();
                        rsaKey.setModulus(privateKey.getModulus());
                        rsaKey.setPublicExponent(privateKey.getPublicExponent());
                        rsaKey.setPrivateExponent(privateKey.getPrivateExponent());
                        rsaKey.setPrime1(privateKey.getPrime1());
                        rsaKey.setPrime2(privateKey.getPrime2());
                        rsaKey.setExponent1(privateKey.getExponent1());
                        rsaKey.setExponent2(privateKey.getExponent2());
                        rsaKey.setCoefficient(privateKey.getCoefficient());
                        return rsaKey;
                    }
                }
                else if (ArrayExtensions.getLength(sequence.getValues()) >= 2)
                {
                    // Two to seven elements are read as a public key, and the result has only
                    // modulus and public exponent set, so hasPrivate is false for it.
                    X509RsaPublicKey publicKey = X509RsaPublicKey.fromAsn1(sequence);
                    if (publicKey != null)
                    {
                        RsaKey rsaKey = new RsaKey();
                        rsaKey.setModulus(publicKey.getModulus());
                        rsaKey.setPublicExponent(publicKey.getExponent());
                        return rsaKey;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Derives the bit size from the modulus byte count, so a 256-byte modulus gives 2048;
        /// every byte in the stored array counts, including any leading zero byte.
        /// </summary>
        public virtual int getSize()
        {
            return global::valmebex.mitavik.ArrayExtensions.getLength(getModulus()) * 8;
        }

        /// <summary>
        /// Encodes the private-key structure only when hasPrivate holds; a key with just some
        /// private values set therefore serialises as a public key.
        /// </summary>
        public virtual byte[] getBytes()
        {
            if (hasPrivate())
            {
                global::valmebex.mitavik.X509RsaPrivateKey x509RsaPrivateKey = new global::valmebex.mitavik.X509RsaPrivateKey();
                x509RsaPrivateKey.setModulus(getModulus());
                x509RsaPrivateKey.setPublicExponent(getPublicExponent());
                x509RsaPrivateKey.setPrivateExponent(getPrivateExponent());
                x509RsaPrivateKey.setPrime1(getPrime1());
                x509RsaPrivateKey.setPrime2(getPrime2());
                x509RsaPrivateKey.setExponent1(getExponent1());
                x509RsaPrivateKey.setExponent2(getExponent2());
                x509RsaPrivateKey.setCoefficient(getCoefficient());
                return x509RsaPrivateKey.toAsn1().getBytes();
            }
            global::valmebex.mitavik.X509RsaPublicKey x509RsaPublicKey = new global::valmebex.mitavik.X509RsaPublicKey();
            x509RsaPublicKey.setModulus(getModulus());
            x509RsaPublicKey.setExponent(getPublicExponent());
            return x509RsaPublicKey.toAsn1().getBytes();
        }

        /// <summary>
        /// SHA-256 with RSA is the algorithm this key offers; SHA-1 is used only when asked for
        /// explicitly.
        /// </summary>
        internal override global::valmebex.mitavik.X509AlgorithmIdentifier getPreferredSignatureAlgorithm()
        {
            return global::valmebex.mitavik.X509AlgorithmIdentifier.getSha256WithRsaEncryption();
        }

        public override global::valmebex.mitavik.AsymmetricKeyType getType()
        {
            return global::valmebex.mitavik.AsymmetricKeyType.Rsa;
        }

        /// <summary>
        /// Asks RsaCrypto for a fresh key with the same bit size as this one's modulus; none of the
        /// current components are reused.
        /// </summary>
        internal override global::valmebex.mitavik.AsymmetricKey regenerate()
        {
            return global::valmebex.mitavik.RsaCrypto.createKey(getSize());
        }

        /// <summary>
        /// Only SHA-1 and SHA-256 with RSA are accepted, matched with algorithmsAreEqual in that
        /// order. Any other identifier raises a RuntimeException wrapping the message below.
        /// </summary>
        internal override byte[] sign(byte[] data, global::valmebex.mitavik.X509AlgorithmIdentifier algorithm)
        {
            if (global::valmebex.mitavik.X509AlgorithmIdentifier.algorithmsAreEqual(algorithm, global::valmebex.mitavik.X509AlgorithmIdentifier.getSha1WithRsaEncryption()))
            {
                return global::valmebex.mitavik.RsaCrypto.signSha1(data, this);
            }
            if (global::valmebex.mitavik.X509AlgorithmIdentifier.algorithmsAreEqual(algorithm, global::valmebex.mitavik.X509AlgorithmIdentifier.getSha256WithRsaEncryption()))
            {
                return global::valmebex.mitavik.RsaCrypto.signSha256(data, this);
            }
            global::java.lang.Exception x = new global::java.lang.Exception("Unsupported signature algorithm.");
            throw new global::java.lang.RuntimeException(x);
        }

        /// <summary>
        /// Builds the info from the modulus and public exponent alone, tagged with the plain RSA
        /// identifier rather than a signature algorithm, so no private component goes into it.
        /// </summary>
        internal override global::valmebex.mitavik.X509SubjectPublicKeyInfo toSubjectPublicKeyInfo()
        {
            global::valmebex.mitavik.X509SubjectPublicKeyInfo x509SubjectPublicKeyInfo = new global::valmebex.mitavik.X509SubjectPublicKeyInfo();
            x509SubjectPublicKeyInfo.setAlgorithm(global::valmebex.mitavik.X509AlgorithmIdentifier.getRsa());
            x509SubjectPublicKeyInfo.setSubjectPublicKey(new global::valmebex.mitavik.X509RsaPublicKey(getModulus(), getPublicExponent()).toAsn1().getBytes());
            return x509SubjectPublicKeyInfo;
        }

        /// <summary>
        /// Mirrors sign with the same two identifiers in the same order; an unknown algorithm
        /// throws instead of returning false.
        /// </summary>
        internal override bool verify(byte[] data, byte[] signature, global::valmebex.mitavik.X509AlgorithmIdentifier algorithm)
        {
            if (global::valmebex.mitavik.X509AlgorithmIdentifier.algorithmsAreEqual(algorithm, global::valmebex.mitavik.X509AlgorithmIdentifier.getSha1WithRsaEncryption()))
            {
                return global::valmebex.mitavik.RsaCrypto.verifySha1(data, signature, this);
            }
            if (global::valmebex.mitavik.X509AlgorithmIdentifier.algorithmsAreEqual(algorithm, global::valmebex.mitavik.X509AlgorithmIdentifier.getSha256WithRsaEncryption()))
            {
                return global::valmebex.mitavik.RsaCrypto.verifySha256(data, signature, this);
            }
            global::java.lang.Exception x = new global::java.lang.Exception("Unsupported signature algorithm.");
            throw new global::java.lang.RuntimeException(x);
        }

        /// <summary>
        /// All eight components start null and are set independently; hasPublic and hasPrivate read
        /// them through the virtual getters, so a subclass overriding a getter changes those checks
        /// too.
        /// </summary>
        private byte[] _modulus;

        private byte[] _publicExponent;

        private byte[] _privateExponent;

        private byte[] _prime1;

        private byte[] _prime2;

        private byte[] _exponent1;

        private byte[] _exponent2;

        private byte[] _coefficient;
    }
}
