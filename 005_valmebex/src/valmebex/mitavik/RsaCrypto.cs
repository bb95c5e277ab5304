/*
 * Generates RSA keys and signs, verifies, encrypts and decrypts with them, keeping every key
 * component in RsaKey as a big-endian byte array with no sign byte. getPrivateKey and getPublicKey
 * rebuild Java key objects from those arrays for the library Signature and Cipher paths. The
 * MD5-SHA1 pair instead does raw modPow itself, padding with padHash and checking with
 * verifyPaddedHash. removePositive and addPositive convert between the stored arrays and
 * BigInteger's signed form. The only shared state is _defaultKeySize, which the parameterless
 * createKey reads.
 */
using System;

namespace valmebex.mitavik
{
    public class RsaCrypto : java.lang.Object
    {
        public static RsaKey createKey()
        {
            return createKey(_defaultKeySize);
        }

        /// <summary>
        /// SHA256withRSA digests whatever is passed to update itself, so the signer must have
        /// passed the same bytes to signSha256. Any exception, such as a malformed key or a
        /// signature of the wrong size, is swallowed and reported as false.
        /// </summary>
        public static bool verifySha256(byte[] sha256, byte[] signature, RsaKey publicKey)
        {
            try
            {
                java.security.PublicKey pubKey = getPublicKey(publicKey);
                java.security.Signature sgr = java.security.Signature.getInstance("SHA256withRSA");
                sgr.initVerify(pubKey);
                sgr.update(sha256);

                return sgr.verify(signature) ? true : false;
            }
            catch (java.lang.Exception ex) { }

            return false;
        }

        /// <summary>
        /// Returns null and logs on any failure, for example a keySize the provider rejects.
        /// Callers of either overload must check for null.
        /// </summary>
        public static RsaKey createKey(int keySize)
        {
            try
            {
                java.security.KeyPairGenerator keyGen = java.security.KeyPairGenerator.getInstance("RSA");
                keyGen.initialize(keySize);
                java.security.KeyPair key = keyGen.genKeyPair();

                java.security.PrivateKey privateKey = key.getPrivate();
                java.security.PublicKey publicKey = key.getPublic();

                java.security.KeyFactory fact = java.security.KeyFactory.getInstance("RSA");

                // Reading the generated keys back as specs gives the modulus, exponents and all
                // five CRT values as BigIntegers, which RsaKey needs one by one.
                java.security.spec.RSAPublicKeySpec pub = (java.security.spec.RSAPublicKeySpec)fact.getKeySpec(publicKey, typeof(java.security.spec.RSAPublicKeySpec));
                java.security.spec.RSAPrivateCrtKeySpec priv = (java.security.spec.RSAPrivateCrtKeySpec)fact.getKeySpec(privateKey, typeof(java.security.spec.RSAPrivateCrtKeySpec));

                RsaKey rsaKey = new RsaKey();
                // BigInteger.toByteArray adds a 00 sign byte when the top bit is set, so a
                // 2048-bit modulus comes out as 257 bytes. removePositive strips that byte to give
                // 256.
                rsaKey.setModulus(removePositive(pub.getModulus().toByteArray()));
                rsaKey.setPublicExponent(removePositive(pub.getPublicExponent().toByteArray()));
                rsaKey.setPrivateExponent(removePositive(priv.getPrivateExponent().toByteArray()));
                rsaKey.setPrime1(removePositive(priv.getPrimeP().toByteArray()));
                rsaKey.setPrime2(removePositive(priv.getPrimeQ().toByteArray()));
                rsaKey.setExponent1(removePositive(priv.getPrimeExponentP().toByteArray()));
                rsaKey.setExponent2(removePositive(priv.getPrimeExponentQ().toByteArray()));
                rsaKey.setCoefficient(removePositive(priv.getCrtCoefficient().toByteArray()));

                return rsaKey;
            }
            catch (java.lang.Exception ex)
            {
                Log.error("Could not generate RSA key.", ex);
            }

            return null;
        }

        /// <summary>
        /// Strips a leading 00 only when the length is odd and the first byte is zero. For example,
        /// 257 bytes become 256, while a 256-byte array that starts with 00 is left unchanged.
        /// </summary>
        private static byte[] removePositive(byte[] value)
        {
            if (value.Length % 2 == 1 && value[0] == 0x00)
            {
                return BitAssistant.subArray(value, 1);
            }

            return value;
        }

        /// <summary>
        /// BigInteger's byte constructor reads two's complement, so a first byte of 0x80 or above
        /// would be negative. Such arrays get a 00 prepended: the array 80 01 becomes 00 80 01. An
        /// empty array also becomes the single byte 00, which is zero.
        /// </summary>
        private static byte[] addPositive(byte[] value)
        {
            if (value.Length > 0 && (value[0] & 0x80) == 0)
            {
                return value;
            }

            byte[] newValue = new byte[value.Length + 1];
            newValue[0] = 0x00;

            BitAssistant.copy(value, 0, newValue, 1, value.Length);

            return newValue;
        }

        /// <summary>
        /// Builds the block 00 01 FF..FF 00 followed by the hash. With paddedLength 128 and a
        /// 36-byte hash, byte 0 is 00 and byte 1 is 01. Bytes 2 to 90 are FF, byte 91 is 00, and
        /// bytes 92 to 127 hold the hash.
        /// </summary>
        private static byte[] padHash(byte[] hash, int paddedLength)
        {
            int hashLength = hash.Length;

            byte[] paddedHash = new byte[paddedLength];

            Binary.toBytes8(0x00, paddedHash, 0);
            Binary.toBytes8(0x01, paddedHash, 1);

            // The FF run fills every byte between the 01 marker and the 00 separator that sits
            // just before the hash.
            for (int a = 2; a < paddedHash.Length - hashLength - 1; a++)
            {
                Binary.toBytes8(0xFF, paddedHash, a);
            }

            Binary.toBytes8(0x00, paddedHash, paddedHash.Length - hashLength - 1);

            BitAssistant.copy(hash, 0, paddedHash, paddedHash.Length - hashLength, hashLength);

            return paddedHash;
        }

        /// <summary>
        /// Checks only the padding bytes; verifyMd5Sha1 compares the trailing hash bytes itself
        /// before calling this.
        /// </summary>
        private static bool verifyPaddedHash(byte[] paddedHash, int hashLength, int paddedLength)
        {
            // tolerate a missing leading 00
            int a = 0;
            // After modPow, toByteArray drops the leading zero of a 00 01 block, so the recovered
            // block is usually one byte shorter than the modulus. Both lengths are accepted, and a
            // starts at 1 only when the 00 is present.
            if (paddedHash.Length == paddedLength)
            {
                if ((Binary.fromBytes8(paddedHash, a++) & 0xFF) == 0x00) { }
                else
                {
                    return false;
                }
            }
            else if (paddedHash.Length != paddedLength - 1)
            {
                return false;
            }
            if ((Binary.fromBytes8(paddedHash, a++) & 0xFF) != 0x01)
            {
                return false;
            }
            // Every byte from the 01 marker up to the separator must be FF; the separator position
            // is computed from the end, as in padHash.
            for (int b = a; b < paddedHash.Length - hashLength - 1; b++)
            {
                if ((Binary.fromBytes8(paddedHash, b) & 0xFF) != 0xFF)
                {
                    return false;
                }
            }
            if ((Binary.fromBytes8(paddedHash, paddedHash.Length - hashLength - 1) & 0xFF) != 0x00)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exceptions from BigInteger or KeyFactory are not caught here; the sign and decrypt
        /// methods catch them themselves. Every component goes through addPositive so that large
        /// values stay positive.
        /// </summary>
        public static java.security.PrivateKey getPrivateKey(RsaKey key)
        {
            // convert the modulus into an object
            java.math.BigInteger modulus = new java.math.BigInteger(addPositive(key.getModulus()));

            // convert the exponent into an object
            java.math.BigInteger publicExponent = new java.math.BigInteger(addPositive(key.getPublicExponent()));

            // convert the private exponent into an object
            java.math.BigInteger privateExponent = new java.math.BigInteger(addPositive(key.getPrivateExponent()));

            // convert the primes into objects
            java.math.BigInteger prime1 = new java.math.BigInteger(addPositive(key.getPrime1()));
            java.math.BigInteger prime2 = new java.math.BigInteger(addPositive(key.getPrime2()));

            // convert the exponents into objects
            java.math.BigInteger exponent1 = new java.math.BigInteger(addPositive(key.getExponent1()));
            java.math.BigInteger exponent2 = new java.math.BigInteger(addPositive(key.getExponent2()));

            // convert the coefficient into an object
            java.math.BigInteger coefficient = new java.math.BigInteger(addPositive(key.getCoefficient()));

            // create a private key spec
            java.security.spec.RSAPrivateCrtKeySpec privateKeySpec = new java.security.spec.RSAPrivateCrtKeySpec(modulus, publicExponent, privateExponent, prime1, prime2, exponent1, exponent2, coefficient);

            // get the key factory for the RSA algorithm
            java.security.KeyFactory keyFactory = java.security.KeyFactory.getInstance("RSA");

            // return the private key based on the spec
            return keyFactory.generatePrivate(privateKeySpec);
        }

        /// <summary>
        /// Needs only the modulus and public exponent, so a full private RsaKey also works here.
        /// </summary>
        public static java.security.PublicKey getPublicKey(RsaKey key)
        {
            // convert the modulus into an object
            java.math.BigInteger modulus = new java.math.BigInteger(addPositive(key.getModulus()));

            // convert the exponent into an object
            java.math.BigInteger publicExponent = new java.math.BigInteger(addPositive(key.getPublicExponent()));

            // create a public key spec
            java.security.spec.RSAPublicKeySpec pubKeySpec = new java.security.spec.RSAPublicKeySpec(modulus, publicExponent);

            // get the key factory for the RSA algorithm
            java.security.KeyFactory keyFactory = java.security.KeyFactory.getInstance("RSA");

            // return the public key based on the spec
            return keyFactory.generatePublic(pubKeySpec);
        }

        public static int getDefaultKeySize()
        {
            return _defaultKeySize;
        }

        /// <summary>
        /// Not validated; the value takes effect on the next call to createKey().
        /// </summary>
        public static void setDefaultKeySize(int defaultKeySize)
        {
            _defaultKeySize = defaultKeySize;
        }

        /// <summary>
        /// Computes the raw RSA operation padded ^ d mod n on the block from padHash, sized to the
        /// modulus byte length, with no DigestInfo prefix. Unlike the library paths, nothing is
        /// caught, so key errors propagate to the caller.
        /// </summary>
        public static byte[] signMd5Sha1(byte[] md5sha1, RsaKey privateKey)
        {
            // pad the hash
            byte[] paddedHash = padHash(md5sha1, privateKey.getModulus().Length);

            // sign the padded hash
            java.math.BigInteger modPow =
                new java.math.BigInteger(addPositive(paddedHash)).modPow(
                    new java.math.BigInteger(addPositive(privateKey.getPrivateExponent())),
                    new java.math.BigInteger(addPositive(privateKey.getModulus()))
                );

            // remove the possible leading 00
            return removePositive(modPow.toByteArray());
        }

        /// <summary>
        /// Reverses signMd5Sha1 with signature ^ e mod n. It then checks that the recovered block
        /// ends with the given hash and that the bytes before it form valid 00 01 FF..FF 00
        /// padding.
        /// </summary>
        public static bool verifyMd5Sha1(byte[] md5sha1, byte[] signature, RsaKey publicKey)
        {
            // unpad the signature
            java.math.BigInteger modPow =
                new java.math.BigInteger(addPositive(signature)).modPow(
                    new java.math.BigInteger(addPositive(publicKey.getPublicExponent())),
                    new java.math.BigInteger(addPositive(publicKey.getModulus()))
                );

            // remove the possible leading 00
            byte[] paddedHash = removePositive(modPow.toByteArray());

            // compare the hash with the end of the plaintext
            if (!BitAssistant.sequencesAreEqual(md5sha1, 0, paddedHash, paddedHash.Length - md5sha1.Length, md5sha1.Length))
            {
                return false;
            }

            return verifyPaddedHash(paddedHash, md5sha1.Length, publicKey.getModulus().Length);
        }

        /// <summary>
        /// SHA1withRSA hashes the input again and wraps it in a DigestInfo. On any failure it
        /// returns an empty array rather than null.
        /// </summary>
        public static byte[] signSha1(byte[] sha1, RsaKey privateKey)
        {
            try
            {
                java.security.PrivateKey pk = getPrivateKey(privateKey);

                java.security.Signature sign = java.security.Signature.getInstance("SHA1withRSA");
                sign.initSign(pk);

                sign.update(sha1);

                return sign.sign();
            }
            catch (java.lang.Exception ex) {}

            return new byte[0];

        }

        public static bool verifySha1(byte[] sha1, byte[] signature, RsaKey publicKey)
        {
            try
            {
                java.security.PublicKey pk = getPublicKey(publicKey);

                java.security.Signature sign = java.security.Signature.getInstance("SHA1withRSA");
                sign.initVerify(pk);

                sign.update(sha1);

                return sign.verify(signature) ? true : false;
            }
            catch (java.lang.Exception ex) { }

            return false;
        }

        /// <summary>
        /// Same as signSha1 but with SHA-256. An empty result, not an exception, signals failure.
        /// </summary>
        public static byte[] signSha256(byte[] sha256, RsaKey privateKey)
        {
            try
            {
                java.security.PrivateKey pk = getPrivateKey(privateKey);

                java.security.Signature sign = java.security.Signature.getInstance("SHA256withRSA");
                sign.initSign(pk);

                sign.update(sha256);

                return sign.sign();
            }
            catch (java.lang.Exception ex) { }

            return new byte[0];

        }

        /// <summary>
        /// PKCS#1 v1.5 encryption limits the input to the modulus length minus 11 bytes. Larger
        /// input, or any other error, returns an empty array.
        /// </summary>
        public static byte[] encrypt(byte[] b, RsaKey publicKey)
        {
            try
            {
                java.security.PublicKey pk = getPublicKey(publicKey);

                javax.crypto.Cipher c = javax.crypto.Cipher.getInstance("RSA/ECB/PKCS1Padding");
                c.init(javax.crypto.Cipher.ENCRYPT_MODE, pk);

                return c.doFinal(b);
            }
            catch (java.lang.Exception ex) { }

            return new byte[0];
        }

        /// <summary>
        /// Returns null and logs on failure, for example on a wrong key or corrupted padding,
        /// unlike encrypt, which returns an empty array.
        /// </summary>
        public static byte[] decrypt(byte[] b, RsaKey privateKey)
        {
            try
            {
                java.security.PrivateKey pk = getPrivateKey(privateKey);

                javax.crypto.Cipher c = javax.crypto.Cipher.getInstance("RSA/ECB/PKCS1Padding");
                c.init(javax.crypto.Cipher.DECRYPT_MODE, pk);

                return c.doFinal(b);
            }
            catch (java.lang.Exception ex)
            {
                Log.error("Could not decrypt RSA data.", ex);
            }

            return null;
        }

        /// <summary>
        /// Shared by all callers of this class; changing it through setDefaultKeySize affects every
        /// later createKey().
        /// </summary>
        private static int _defaultKeySize = 2048;
    }
}
