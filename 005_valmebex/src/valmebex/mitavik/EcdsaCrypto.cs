/*
 * Creates, signs with and verifies ECDSA keys on the NIST P-256, P-384 and P-521 curves using
 * BouncyCastle. createKey produces an EcdsaKey that holds the private scalar as a fixed-length
 * field encoding and the public point as its affine X and Y encodings concatenated, and
 * getPrivateKeyParameters and getPublicKeyParameters rebuild BouncyCastle parameters from exactly
 * that layout. Each curve is paired with a matching SHA-2 digest, and sign and verify hand data to
 * a DSADigestSigner built from the key's curve and digest. A process-wide default curve, initially
 * P-256, is used when no curve is given.
 */
namespace valmebex.mitavik
{
    using IKVM.Attributes;
    using IKVM.Runtime;
    using org.bouncycastle.asn1.nist;
    using org.bouncycastle.asn1.x9;
    using org.bouncycastle.crypto;
    using org.bouncycastle.crypto.digests;
    using org.bouncycastle.crypto.generators;
    using org.bouncycastle.crypto.@params;
    using org.bouncycastle.crypto.signers;
    using System;
    using System.Runtime.CompilerServices;
    using j = global::java;

    /// <summary>
    /// Provides convenience methods for working with ECDSA cryptography.
    /// </summary>
    public class EcdsaCrypto: j::lang.Object
    {
        /// <summary>
        /// The default named curve.
        /// </summary>
        private static EcdsaNamedCurve _defaultNamedCurve;

        /// <summary>
        /// Static constructor.
        /// </summary>
        [LineNumberTable(20)]
        static EcdsaCrypto()
        {
            // Shared by all callers of the parameterless createKey; setDefaultNamedCurve changes
            // it for the whole process.
            _defaultNamedCurve = EcdsaNamedCurve.P256;
        }

        /// <summary>
        /// Create an ECDSA key pair.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(70)]
        public static EcdsaKey createKey() => EcdsaCrypto.createKey(EcdsaCrypto._defaultNamedCurve);

        /// <summary>
        /// Attempts to parse the key parameters from an asymmetric key.
        /// </summary>
        /// <param name="privateKey">Private key from which to extract key parameters.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(184)]
        internal static AsymmetricKeyParameter getPrivateKeyParameters(EcdsaKey privateKey)
        {
            // Reads the stored private bytes with signum 1, so they are treated as an unsigned
            // big-endian integer even when the top bit is set; the key's own curve supplies the
            // domain parameters.
            return (AsymmetricKeyParameter)new ECPrivateKeyParameters(new j::math.BigInteger(1, privateKey.getPrivateKey()), EcdsaCrypto.getDomainParameters(privateKey.getNamedCurve()));
        }

        /// <summary>
        /// Create an ECDSA key pair.
        /// </summary>
        /// <param name="namedCurve">The named curve.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 123, 162, 103, 104, 114, 104, 109, 121, 110, 127, 5, 127, 5, 111, 111, 113, 104, 106, 105, 106})]
        public static EcdsaKey createKey(EcdsaNamedCurve namedCurve)
        {
            // Each step below fixes the byte layout that getPublicKeyParameters later relies on.
            ECKeyPairGenerator keyPairGenerator = new ECKeyPairGenerator();
            ECDomainParameters domainParameters = EcdsaCrypto.getDomainParameters(namedCurve);
            // A new SecureRandom per call supplies the randomness for the private scalar.
            j::security.SecureRandom secureRandom = new j::security.SecureRandom();
            ECKeyGenerationParameters keyGenParams = new ECKeyGenerationParameters(domainParameters, secureRandom);
            keyPairGenerator.init((KeyGenerationParameters)keyGenParams);
            AsymmetricCipherKeyPair cipherKeyPair = keyPairGenerator.generateKeyPair();
            ECPrivateKeyParameters privateKeyParameters = (ECPrivateKeyParameters)cipherKeyPair.getPrivate();
            // Encodes the private scalar as a field element, which yields a fixed length for the
            // curve, for example 32 bytes on P-256 and 66 on P-521.
            byte[] encoded1 = domainParameters.getCurve().fromBigInteger(privateKeyParameters.getD()).getEncoded();
            ECPublicKeyParameters publicKeyParameters = (ECPublicKeyParameters)cipherKeyPair.getPublic();
            // Both affine coordinates are encoded the same fixed-length way, so X and Y are always
            // equal in size.
            byte[] encoded2 = domainParameters.getCurve().fromBigInteger(publicKeyParameters.getQ().getAffineXCoord().toBigInteger()).getEncoded();
            byte[] encoded3 = domainParameters.getCurve().fromBigInteger(publicKeyParameters.getQ().getAffineYCoord().toBigInteger()).getEncoded();
            // Public key is X followed by Y with no prefix byte; on P-256 that is 32 plus 32,
            // giving 64 bytes.
            byte[] destination = new byte[encoded2.Length + encoded3.Length];
            BitAssistant.copy(encoded2, 0, destination, 0, encoded2.Length);
            BitAssistant.copy(encoded3, 0, destination, encoded2.Length, encoded3.Length);
            EcdsaKey key = new EcdsaKey();
            key.setPrivateKey(encoded1);
            key.setNamedCurve(namedCurve);
            key.setPublicKey(destination);
            return key;
        }

        /// <summary>
        /// Gets the domain parameters for the required named curve.
        /// </summary>
        /// <param name="namedCurve">The named curve.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 102, 130, 99, 137, 142, 137, 142, 137, 206, 145})]
        internal static ECDomainParameters getDomainParameters(EcdsaNamedCurve namedCurve)
        {
            // Curves are matched by reference, so only the three static EcdsaNamedCurve instances
            // are accepted and anything else, including null, raises a RuntimeException.
            X9ECParameters x9EcParameters = null;
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P256))
            {
                x9EcParameters = NISTNamedCurves.getByName("P-256");
            }
            else if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P384))
            {
                x9EcParameters = NISTNamedCurves.getByName("P-384");
            }
            else if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P521))
            {
                x9EcParameters = NISTNamedCurves.getByName("P-521");
            }
            else
            {
                string str = "Unsupported named curve.";
                throw new j::lang.RuntimeException(str);
            }
            // Copies the curve, base point G, order N and cofactor H from the named-curve
            // definition into the form the BouncyCastle key classes expect.
            return new ECDomainParameters(x9EcParameters.getCurve(), x9EcParameters.getG(), x9EcParameters.getN(), x9EcParameters.getH());
        }

        /// <summary>
        /// Gets the digest for the required named curve.
        /// </summary>
        /// <param name="namedCurve">The named curve.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 107, 130, 137, 137, 137, 137, 137, 201})]
        internal static Digest getDigest(EcdsaNamedCurve namedCurve)
        {
            // Digest size grows with the curve: P-256 uses SHA-256, P-384 uses SHA-384 and P-521
            // uses SHA-512, so signer and verifier always agree given the same curve.
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P256))
            {
                return (Digest)new SHA256Digest();
            }
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P384))
            {
                return (Digest)new SHA384Digest();
            }
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P521))
            {
                return (Digest)new SHA512Digest();
            }
            string str = "Unsupported named curve.";
            throw new j::lang.RuntimeException(str);
        }

        /// <summary>
        /// Attempts to parse the key parameters from an asymmetric key.
        /// </summary>
        /// <param name="publicKey">Public key from which to extract key parameters.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 95, 98, 127, 3, 127, 2, 109})]
        internal static AsymmetricKeyParameter getPublicKeyParameters(EcdsaKey publicKey)
        {
            // Splits the stored public bytes in half to recover X and Y; for a 64-byte P-256 key X
            // is bytes 0 to 31 and Y is bytes 32 to 63, which only works with the equal-length
            // layout createKey writes.
            j::math.BigInteger publicKeyX = new j::math.BigInteger(1, BitAssistant.subArray(publicKey.getPublicKey(), 0, publicKey.getPublicKey().Length / 2));
            j::math.BigInteger publicKeyY = new j::math.BigInteger(1, BitAssistant.subArray(publicKey.getPublicKey(), publicKey.getPublicKey().Length / 2));
            ECDomainParameters domainParameters = EcdsaCrypto.getDomainParameters(publicKey.getNamedCurve());
            // Rebuilds the public point from the two coordinates on the key's curve so the
            // verifier can use it.
            return (AsymmetricKeyParameter)new ECPublicKeyParameters(domainParameters.getCurve().createPoint(publicKeyX, publicKeyY), domainParameters);
        }

        /// <summary>
        /// Gets the default named curve.
        /// </summary>
        [LineNumberTable(23)]
        public static EcdsaNamedCurve getDefaultNamedCurve() => EcdsaCrypto._defaultNamedCurve;

        /// <summary>
        /// Sets the default named curve.
        /// </summary>
        [LineNumberTable(new byte[]{159, 136, 162, 103})]
        public static void setDefaultNamedCurve(EcdsaNamedCurve defaultNamedCurve) => EcdsaCrypto._defaultNamedCurve = defaultNamedCurve;

        /// <summary>
        /// Gets the curve name for the required named curve.
        /// </summary>
        /// <param name="namedCurve">The named curve.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 134, 66, 137, 135, 137, 135, 137, 135})]
        private static string getCurveName(EcdsaNamedCurve namedCurve)
        {
            // Maps each supported curve to its NIST name, the same names getDomainParameters looks
            // up.
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P256))
            {
                return "P-256";
            }
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P384))
            {
                return "P-384";
            }
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P521))
            {
                return "P-521";
            }
            string str = "Unsupported named curve.";
            throw new j::lang.RuntimeException(str);
        }

        /// <summary>
        /// Gets the signature algorithm for the required named curve.
        /// </summary>
        /// <param name="namedCurve">The named curve.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 130, 98, 137, 135, 137, 135, 137, 135})]
        private static string getAlgorithm(EcdsaNamedCurve namedCurve)
        {
            // Maps each supported curve to a signature algorithm name whose hash matches getDigest
            // for that curve.
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P256))
            {
                return "SHA256WithECDSA";
            }
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P384))
            {
                return "SHA384WithECDSA";
            }
            if (object.ReferenceEquals(namedCurve, EcdsaNamedCurve.P521))
            {
                return "SHA512WithECDSA";
            }
            string str = "Unsupported named curve.";
            throw new j::lang.RuntimeException(str);
        }

        /// <summary>
        /// Signs data using ECDSA.
        /// </summary>
        /// <param name="data">Data to sign.</param>
        /// <param name="privateKey">Private key to use.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 115, 130, 104, 119, 105, 107, 159, 3, 131})]
        public static byte[] sign(byte[] data, EcdsaKey privateKey)
        {
            // Hashes the whole data array with the curve's digest, then signs the hash with the
            // private key; verify must receive the signature bytes exactly as returned here.
            try
            {
                AsymmetricKeyParameter privateKeyParameters = EcdsaCrypto.getPrivateKeyParameters(privateKey);
                DSADigestSigner signer = new DSADigestSigner((DSA)new ECDSASigner(), EcdsaCrypto.getDigest(privateKey.getNamedCurve()));
                ((Signer)signer).init(true, (CipherParameters)privateKeyParameters);
                ((Signer)signer).update(data, 0, data.Length);
                return ((Signer)signer).generateSignature();
            }
            catch (Exception ex)
            {
                // IKVM maps the .NET exception to its Java form; an exception that cannot be
                // mapped is rethrown unchanged, and any other is wrapped in an unchecked
                // RuntimeException, so callers see failures such as an unsupported curve only as
                // RuntimeException.
                j::lang.Exception mapped = ByteCodeHelper.MapException<j::lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                throw new j::lang.RuntimeException(mapped);
            }
        }

        /// <summary>
        /// Verifies a signature using ECDSA.
        /// </summary>
        /// <param name="data">Original data.</param>
        /// <param name="signature">Signature to verify.</param>
        /// <param name="publicKey">Public key to use.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 109, 98, 104, 119, 105, 107})]
        public static bool verify(byte[] data, byte[] signature, EcdsaKey publicKey)
        {
            // Unlike sign, there is no exception wrapping here, so errors from key rebuilding or
            // an unsupported curve reach the caller as thrown; a signature that does not match
            // yields false.
            AsymmetricKeyParameter publicKeyParameters = EcdsaCrypto.getPublicKeyParameters(publicKey);
            DSADigestSigner signer = new DSADigestSigner((DSA)new ECDSASigner(), EcdsaCrypto.getDigest(publicKey.getNamedCurve()));
            ((Signer)signer).init(false, (CipherParameters)publicKeyParameters);
            ((Signer)signer).update(data, 0, data.Length);
            return ((Signer)signer).verifySignature(signature);
        }
    }
}
