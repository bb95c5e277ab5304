// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class TlsUtils : java.lang.Object
    {
        public static void writeUint24(int i, java.io.OutputStream output)
        {
            output.write((byte)(i >> 16));
            output.write((byte)(i >> 8));
            output.write((byte)i);
        }

        public static int readUint24(java.io.InputStream input)
        {
            int i1 = input.read(), i2 = input.read(), i3 = input.read();
            if ((i1 | i2 | i3) < 0)
            {
                throw new java.io.EOFException();
            }
            return (i1 << 16) | (i2 << 8) | i3;
        }

        public static byte[] readFully(int length, java.io.InputStream input)
        {
            byte[] buf = new byte[length];
            int off = 0;
            while (off < length)
            {
                int n = input.read(buf, off, length - off);
                if (n < 0)
                {
                    throw new java.io.EOFException();
                }
                off += n;
            }
            return buf;
        }

        public static bool isSignatureAlgorithmsExtensionAllowed(ProtocolVersion clientVersion) =>
            Org.BouncyCastle.Tls.TlsUtilities.IsSignatureAlgorithmsExtensionAllowed(clientVersion.bc);

        /// <summary>
        /// Every pair of hash (SHA-256, SHA-384, SHA-512, SHA-224, SHA-1) and signature (RSA, DSA, ECDSA), in that order.
        /// </summary>
        public static java.util.Vector getDefaultSupportedSignatureAlgorithms()
        {
            short[] hashes = { 4, 5, 6, 3, 2 };
            short[] signatures = { 1, 2, 3 };
            var result = new java.util.Vector();
            foreach (short h in hashes)
            {
                foreach (short s in signatures)
                {
                    result.add(new SignatureAndHashAlgorithm(h, s));
                }
            }
            return result;
        }
    }
}
