/*
 * Static helpers that turn this program's DTLS types into the values BouncyCastle's TLS API takes.
 * They map a cipher suite enum to its numeric TLS suite code, wrap a certificate's bytes into a
 * parsed Certificate, turn its key into RSA or ECDSA private key parameters, and pick a signature
 * and hash pair from a peer's list. The helpers do not depend on one another. Unmatched input
 * gives -1 or null, while getCertificate instead rethrows parse failures as RuntimeException.
 */
using System;

namespace valmebex.mitavik
{
    internal class DtlsUtility : java.lang.Object
    {
        /// <summary>
        /// Compares references against each known constant in turn. It returns the TLS cipher suite
        /// number, for example 47 (0x002F) for RsaAes128Sha, and returns -1 for any other value,
        /// null included.
        /// </summary>
        public static int convertCipherSuite(DtlsCipherSuite cipherSuite)
        {
            if (cipherSuite == DtlsCipherSuite.RsaAes128Sha)
            {
                return 47;
            }
            if (cipherSuite == DtlsCipherSuite.EcdheRsaAes128Sha)
            {
                return 49171;
            }
            if (cipherSuite == DtlsCipherSuite.EcdheEcdsaAes128Sha)
            {
                return 49161;
            }
            if (cipherSuite == DtlsCipherSuite.RsaAes128GcmSha256)
            {
                return 156;
            }
            if (cipherSuite == DtlsCipherSuite.EcdheRsaAes128GcmSha256)
            {
                return 49199;
            }
            if (cipherSuite == DtlsCipherSuite.EcdheEcdsaAes128GcmSha256)
            {
                return 49195;
            }
            if (cipherSuite == DtlsCipherSuite.RsaAes128CbcSha256)
            {
                return 60;
            }
            if (cipherSuite == DtlsCipherSuite.EcdheRsaAes128CbcSha256)
            {
                return 49191;
            }
            if (cipherSuite == DtlsCipherSuite.EcdheEcdsaAes128CbcSha256)
            {
                return 49187;
            }
            return -1;
        }

        public static org.bouncycastle.crypto.@params.AsymmetricKeyParameter getEcdsaPrivateKey(DtlsCertificate certificate)
        {
            AsymmetricKey key = certificate.getKey();
            // Returns null when the key is not ECDSA, so a caller can try getRsaPrivateKey
            // instead.
            if (key.getType() == AsymmetricKeyType.Ecdsa)
            {
                return EcdsaCrypto.getPrivateKeyParameters((EcdsaKey)key);
            }
            return null;
        }

        public static org.bouncycastle.crypto.tls.Certificate getCertificate(DtlsCertificate certificate)
        {
            try
            {
                byte[] bytes = certificate.getBytes();
                java.io.ByteArrayOutputStream stream = new java.io.ByteArrayOutputStream();
                int length = bytes.Length;
                // Builds the TLS Certificate message body that Certificate.parse expects: a 24-bit
                // list length, then one entry made of a 24-bit length and the bytes. For a
                // 500-byte certificate the two headers are 503 and 500.
                org.bouncycastle.crypto.tls.TlsUtils.writeUint24(length + 3, stream);
                org.bouncycastle.crypto.tls.TlsUtils.writeUint24(length, stream);
                stream.write(bytes, 0, bytes.Length);
                return org.bouncycastle.crypto.tls.Certificate.parse(new java.io.ByteArrayInputStream(stream.toByteArray()));
            }
            catch (java.lang.Exception ex)
            {
                // Any failure, such as bytes that do not parse, comes back as an unchecked
                // RuntimeException that wraps the cause.
                throw new java.lang.RuntimeException(ex);
            }
        }

        public static org.bouncycastle.crypto.tls.SignatureAndHashAlgorithm getSignatureAndHashAlgorithm(java.util.Vector supportedSignatureAndHashAlgorithms, short signatureAlgorithm)
        {
            // A null list, or one with no entry for signatureAlgorithm, gives null.
            if (supportedSignatureAndHashAlgorithms != null)
            {
                java.util.Iterator iterator = supportedSignatureAndHashAlgorithms.iterator();
                while (iterator.hasNext())
                {
                    org.bouncycastle.crypto.tls.SignatureAndHashAlgorithm algorithm = (org.bouncycastle.crypto.tls.SignatureAndHashAlgorithm)iterator.next();
                    // The first match in list order wins, so the peer's preference order decides
                    // the hash.
                    if (algorithm.getSignature() == signatureAlgorithm)
                    {
                        return algorithm;
                    }
                }
            }
            return null;
        }

        public static org.bouncycastle.crypto.@params.AsymmetricKeyParameter getRsaPrivateKey(DtlsCertificate certificate)
        {
            AsymmetricKey key = certificate.getKey();
            if (key.getType() == AsymmetricKeyType.Rsa)
            {
                RsaKey rsaKey = (RsaKey)key;
                // BigInteger(1, bytes) reads each array as an unsigned magnitude, so a leading
                // byte with its high bit set is not taken as negative.
                java.math.BigInteger modulus = new java.math.BigInteger(1, rsaKey.getModulus());
                java.math.BigInteger publicExponent = new java.math.BigInteger(1, rsaKey.getPublicExponent());
                java.math.BigInteger privateExponent = new java.math.BigInteger(1, rsaKey.getPrivateExponent());
                java.math.BigInteger prime1 = new java.math.BigInteger(1, rsaKey.getPrime1());
                java.math.BigInteger prime2 = new java.math.BigInteger(1, rsaKey.getPrime2());
                java.math.BigInteger exponent1 = new java.math.BigInteger(1, rsaKey.getExponent1());
                java.math.BigInteger exponent2 = new java.math.BigInteger(1, rsaKey.getExponent2());
                java.math.BigInteger coefficient = new java.math.BigInteger(1, rsaKey.getCoefficient());
                // Builds CRT-form parameters from all eight components. Non-RSA keys fall through
                // to null.
                return new org.bouncycastle.crypto.@params.RSAPrivateCrtKeyParameters(modulus, publicExponent, privateExponent, prime1, prime2, exponent1, exponent2, coefficient);
            }
            return null;
        }
    }
}
