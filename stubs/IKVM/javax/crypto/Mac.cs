// Stand-in for the Java class library as IKVM exposes it to .NET: javax.crypto.Mac over System.Security.Cryptography
// (HmacMD5, HmacSHA1, HmacSHA256, HmacSHA384, HmacSHA512).
namespace javax.crypto
{
    public class Mac : java.lang.Object
    {
        private readonly string algorithm;
        private global::System.Security.Cryptography.HMAC hmac;
        private readonly global::System.IO.MemoryStream data = new global::System.IO.MemoryStream();

        private Mac(string algorithm)
        {
            this.algorithm = algorithm;
        }

        public static Mac getInstance(string algorithm)
        {
            switch ((algorithm ?? "").ToUpperInvariant())
            {
                case "HMACMD5": case "HMACSHA1": case "HMACSHA256": case "HMACSHA384": case "HMACSHA512":
                    return new Mac(algorithm);
                default:
                    throw new java.security.NoSuchAlgorithmException("Algorithm " + algorithm + " not available");
            }
        }

        public string getAlgorithm() => algorithm;

        public void init(java.security.Key key)
        {
            byte[] k = key.getEncoded();
            switch (algorithm.ToUpperInvariant())
            {
                case "HMACMD5": hmac = new global::System.Security.Cryptography.HMACMD5(k); break;
                case "HMACSHA1": hmac = new global::System.Security.Cryptography.HMACSHA1(k); break;
                case "HMACSHA256": hmac = new global::System.Security.Cryptography.HMACSHA256(k); break;
                case "HMACSHA384": hmac = new global::System.Security.Cryptography.HMACSHA384(k); break;
                default: hmac = new global::System.Security.Cryptography.HMACSHA512(k); break;
            }
            data.SetLength(0);
        }

        public int getMacLength() => hmac == null ? 0 : hmac.HashSize / 8;

        public void update(byte input) => data.WriteByte(input);

        public void update(byte[] input) => data.Write(input, 0, input.Length);

        public void update(byte[] input, int offset, int len) => data.Write(input, offset, len);

        /// <summary>The MAC of everything given since init or the last doFinal; the Mac is then ready for the next message.</summary>
        public byte[] doFinal()
        {
            if (hmac == null)
            {
                throw new java.lang.IllegalStateException("MAC not initialized");
            }
            byte[] result = hmac.ComputeHash(data.ToArray());
            data.SetLength(0);
            return result;
        }

        public byte[] doFinal(byte[] input)
        {
            update(input);
            return doFinal();
        }

        public void reset() => data.SetLength(0);
    }
}
