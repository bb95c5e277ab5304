// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.Signature for "SHA1withRSA",
// "SHA256withRSA", "SHA384withRSA", "SHA512withRSA" and "MD5withRSA" (PKCS #1 v1.5 over System.Security.Cryptography).
namespace java.security
{
    public class Signature : java.lang.Object
    {
        private readonly string algorithm;
        private readonly string hashName;
        private KeyFactory.RsaKey key;
        private bool signing;
        private readonly global::System.IO.MemoryStream data = new global::System.IO.MemoryStream();

        private Signature(string algorithm, string hashName)
        {
            this.algorithm = algorithm;
            this.hashName = hashName;
        }

        public static Signature getInstance(string algorithm)
        {
            switch ((algorithm ?? "").ToUpperInvariant())
            {
                case "SHA1WITHRSA": return new Signature(algorithm, "SHA1");
                case "SHA256WITHRSA": return new Signature(algorithm, "SHA256");
                case "SHA384WITHRSA": return new Signature(algorithm, "SHA384");
                case "SHA512WITHRSA": return new Signature(algorithm, "SHA512");
                case "MD5WITHRSA": return new Signature(algorithm, "MD5");
                default: throw new NoSuchAlgorithmException(algorithm + " Signature not available");
            }
        }

        public string getAlgorithm() => algorithm;

        public void initSign(PrivateKey privateKey)
        {
            key = privateKey as KeyFactory.RsaKey;
            if (key == null || !key.IsPrivate)
            {
                throw new InvalidKeyException("An RSA private key is required");
            }
            signing = true;
            data.SetLength(0);
        }

        public void initVerify(PublicKey publicKey)
        {
            key = publicKey as KeyFactory.RsaKey;
            if (key == null)
            {
                throw new InvalidKeyException("An RSA public key is required");
            }
            signing = false;
            data.SetLength(0);
        }

        public void update(byte[] input) => data.Write(input, 0, input.Length);

        public void update(byte[] input, int offset, int len) => data.Write(input, offset, len);

        public byte[] sign()
        {
            if (key == null || !signing)
            {
                throw new SignatureException("object not initialized for signing");
            }
            using (global::System.Security.Cryptography.RSACryptoServiceProvider rsa = key.Create())
            {
                byte[] result = rsa.SignData(data.ToArray(), hashName);
                data.SetLength(0);
                return result;
            }
        }

        public bool verify(byte[] signature)
        {
            if (key == null || signing)
            {
                throw new SignatureException("object not initialized for verification");
            }
            using (global::System.Security.Cryptography.RSACryptoServiceProvider rsa = key.Create())
            {
                bool result = rsa.VerifyData(data.ToArray(), hashName, signature);
                data.SetLength(0);
                return result;
            }
        }
    }
}
