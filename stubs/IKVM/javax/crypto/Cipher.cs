// Stand-in for the Java class library as IKVM exposes it to .NET: javax.crypto.Cipher for "RSA/ECB/PKCS1Padding"
// (System.Security.Cryptography RSA with PKCS #1 v1.5 padding) and "AES/ECB/NoPadding" (System.Security.Cryptography AES).
namespace javax.crypto
{
    public class Cipher : java.lang.Object
    {
        public const int ENCRYPT_MODE = 1;
        public const int DECRYPT_MODE = 2;

        private readonly string transformation;
        private int mode;
        private java.security.KeyFactory.RsaKey key;
        private global::System.Security.Cryptography.ICryptoTransform aes;
        private readonly global::System.IO.MemoryStream data = new global::System.IO.MemoryStream();

        private Cipher(string transformation)
        {
            this.transformation = transformation;
        }

        public static Cipher getInstance(string transformation)
        {
            string t = (transformation ?? "").ToUpperInvariant();
            if (t != "RSA" && t != "RSA/ECB/PKCS1PADDING" && t != "AES/ECB/NOPADDING")
            {
                throw new java.security.NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
            }
            return new Cipher(transformation);
        }

        public string getAlgorithm() => transformation;

        public void init(int opmode, java.security.Key key)
        {
            if (transformation.ToUpperInvariant().StartsWith("AES"))
            {
                global::System.Security.Cryptography.Aes a = global::System.Security.Cryptography.Aes.Create();
                a.Mode = global::System.Security.Cryptography.CipherMode.ECB;
                a.Padding = global::System.Security.Cryptography.PaddingMode.None;
                a.Key = key.getEncoded();
                aes = opmode == ENCRYPT_MODE ? a.CreateEncryptor() : a.CreateDecryptor();
                mode = opmode;
                return;
            }
            this.key = key as java.security.KeyFactory.RsaKey;
            if (this.key == null || (opmode == DECRYPT_MODE && !this.key.IsPrivate))
            {
                throw new java.security.InvalidKeyException("No suitable RSA key");
            }
            mode = opmode;
            data.SetLength(0);
        }

        /// <summary>AES only: transforms whole 16-byte blocks of input into output; returns the bytes written.</summary>
        public int update(byte[] input, int inputOffset, int inputLen, byte[] output, int outputOffset)
        {
            if (aes == null)
            {
                throw new java.lang.IllegalStateException("Cipher not initialized for AES");
            }
            return aes.TransformBlock(input, inputOffset, inputLen, output, outputOffset);
        }

        public byte[] update(byte[] input)
        {
            data.Write(input, 0, input.Length);
            return new byte[0];
        }

        public byte[] doFinal(byte[] input)
        {
            data.Write(input, 0, input.Length);
            return doFinal();
        }

        public byte[] doFinal()
        {
            using (global::System.Security.Cryptography.RSACryptoServiceProvider rsa = key.Create())
            {
                byte[] bytes = data.ToArray();
                data.SetLength(0);
                return mode == ENCRYPT_MODE ? rsa.Encrypt(bytes, false) : rsa.Decrypt(bytes, false);
            }
        }
    }
}
