// Stand-in for the Java class library as IKVM exposes it to .NET: javax.crypto.spec.SecretKeySpec (raw key bytes and an algorithm name).
namespace javax.crypto.spec
{
    public class SecretKeySpec : java.lang.Object, javax.crypto.SecretKey
    {
        private readonly byte[] key;
        private readonly string algorithm;

        public SecretKeySpec(byte[] key, string algorithm) : this(key, 0, key == null ? 0 : key.Length, algorithm)
        {
        }

        public SecretKeySpec(byte[] key, int offset, int len, string algorithm)
        {
            if (key == null || algorithm == null)
            {
                throw new java.lang.IllegalArgumentException("Missing argument");
            }
            if (len == 0)
            {
                throw new java.lang.IllegalArgumentException("Empty key");
            }
            this.key = new byte[len];
            global::System.Array.Copy(key, offset, this.key, 0, len);
            this.algorithm = algorithm;
        }

        public string getAlgorithm() => algorithm;

        public string getFormat() => "RAW";

        public byte[] getEncoded() => (byte[])key.Clone();
    }
}
