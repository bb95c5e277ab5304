// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.MessageDigest over System.Security.Cryptography (MD5, SHA-1, SHA-256, SHA-384, SHA-512).
namespace java.security
{
    public abstract class MessageDigest : java.lang.Object
    {
        private readonly string algorithm;
        private readonly global::System.IO.MemoryStream data = new global::System.IO.MemoryStream();

        protected MessageDigest(string algorithm)
        {
            this.algorithm = algorithm;
        }

        /// <summary>Throws NoSuchAlgorithmException for a name it does not know.</summary>
        public static MessageDigest getInstance(string algorithm)
        {
            switch ((algorithm ?? "").ToUpperInvariant())
            {
                case "MD5": case "SHA-1": case "SHA1": case "SHA": case "SHA-256": case "SHA-384": case "SHA-512":
                    return new Impl(algorithm);
                default:
                    throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
            }
        }

        public string getAlgorithm() => algorithm;

        public virtual void update(byte input) => data.WriteByte(input);

        public virtual void update(byte[] input) => data.Write(input, 0, input.Length);

        public virtual void update(byte[] input, int offset, int len) => data.Write(input, offset, len);

        /// <summary>The hash of everything updated since the last reset; the digest is then reset.</summary>
        public virtual byte[] digest()
        {
            global::System.Security.Cryptography.HashAlgorithm h;
            switch (algorithm.ToUpperInvariant())
            {
                case "MD5": h = global::System.Security.Cryptography.MD5.Create(); break;
                case "SHA-256": h = global::System.Security.Cryptography.SHA256.Create(); break;
                case "SHA-384": h = global::System.Security.Cryptography.SHA384.Create(); break;
                case "SHA-512": h = global::System.Security.Cryptography.SHA512.Create(); break;
                default: h = global::System.Security.Cryptography.SHA1.Create(); break;
            }
            using (h)
            {
                byte[] result = h.ComputeHash(data.ToArray());
                reset();
                return result;
            }
        }

        public virtual byte[] digest(byte[] input)
        {
            update(input);
            return digest();
        }

        public virtual void reset() => data.SetLength(0);

        private sealed class Impl : MessageDigest
        {
            internal Impl(string algorithm) : base(algorithm)
            {
            }
        }
    }
}
