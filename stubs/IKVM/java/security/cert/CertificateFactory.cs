// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.cert.CertificateFactory (X.509,
// PEM or DER input).
using System.Security.Cryptography.X509Certificates;

namespace java.security.cert
{
    public class CertificateFactory : java.lang.Object
    {
        private readonly string type;

        private CertificateFactory(string type)
        {
            this.type = type;
        }

        public static CertificateFactory getInstance(string type)
        {
            if (!"X.509".Equals(type, global::System.StringComparison.OrdinalIgnoreCase) && !"X509".Equals(type, global::System.StringComparison.OrdinalIgnoreCase))
            {
                throw new CertificateException(type + " not found");
            }
            return new CertificateFactory("X.509");
        }

        public string getType() => type;

        /// <summary>Reads one certificate (PEM "-----BEGIN CERTIFICATE-----" block or DER bytes) from the stream.</summary>
        public Certificate generateCertificate(java.io.InputStream inStream)
        {
            global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream();
            byte[] b = new byte[4096];
            int n;
            while ((n = inStream.read(b, 0, b.Length)) > 0)
            {
                ms.Write(b, 0, n);
            }
            byte[] data = ms.ToArray();
            string text = global::System.Text.Encoding.ASCII.GetString(data);
            const string begin = "-----BEGIN CERTIFICATE-----";
            const string end = "-----END CERTIFICATE-----";
            int s = text.IndexOf(begin, global::System.StringComparison.Ordinal);
            if (s >= 0)
            {
                int e = text.IndexOf(end, s, global::System.StringComparison.Ordinal);
                if (e < 0)
                {
                    throw new CertificateException("Could not parse certificate: missing end marker");
                }
                try
                {
                    data = global::System.Convert.FromBase64String(text.Substring(s + begin.Length, e - s - begin.Length).Replace("\r", "").Replace("\n", "").Trim());
                }
                catch (global::System.FormatException ex)
                {
                    throw new CertificateException("Could not parse certificate: " + ex.Message);
                }
            }
            try
            {
                return new X509Certificate(new X509Certificate2(data));
            }
            catch (global::System.Security.Cryptography.CryptographicException ex)
            {
                throw new CertificateException("Could not parse certificate: " + ex.Message);
            }
        }
    }
}
