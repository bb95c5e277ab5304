// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.cert.X509Certificate, over
// System.Security.Cryptography.X509Certificates.X509Certificate2.
using System.Security.Cryptography.X509Certificates;

namespace java.security.cert
{
    [global::System.Serializable]
    public class X509Certificate : Certificate
    {
        private readonly X509Certificate2 cert;

        internal X509Certificate(X509Certificate2 cert) : base("X.509")
        {
            this.cert = cert;
        }

        /// <summary>The .NET certificate this one stands for.</summary>
        public X509Certificate2 toX509Certificate2() => cert;

        public override byte[] getEncoded() => cert.RawData;

        public virtual javax.security.auth.x500.X500Principal getSubjectX500Principal() => new javax.security.auth.x500.X500Principal(cert.SubjectName);

        /// <summary>
        /// The subjectAltName entries as a collection of two-item lists [Integer type, value]: dNSName (2) as a
        /// String, iPAddress (7) as its dotted or colon text; other kinds are skipped. Null when the extension is absent.
        /// </summary>
        public virtual java.util.Collection getSubjectAlternativeNames()
        {
            X509Extension ext = cert.Extensions["2.5.29.17"];
            if (ext == null)
            {
                return null;
            }
            byte[] d = ext.RawData;
            var result = new java.util.ArrayList();
            int pos = 0;
            if (d.Length < 2 || d[pos++] != 0x30)
            {
                throw new CertificateParsingException("subjectAltName is not a SEQUENCE");
            }
            int end = ReadLength(d, ref pos) + pos;
            while (pos < end)
            {
                int tag = d[pos++];
                int len = ReadLength(d, ref pos);
                if (tag == 0x82)
                {
                    var entry = new java.util.ArrayList();
                    entry.add(java.lang.Integer.valueOf(2));
                    entry.add(global::System.Text.Encoding.ASCII.GetString(d, pos, len));
                    result.add(entry);
                }
                else if (tag == 0x87 && (len == 4 || len == 16))
                {
                    byte[] ip = new byte[len];
                    global::System.Array.Copy(d, pos, ip, 0, len);
                    var entry = new java.util.ArrayList();
                    entry.add(java.lang.Integer.valueOf(7));
                    entry.add(new global::System.Net.IPAddress(ip).ToString());
                    result.add(entry);
                }
                pos += len;
            }
            return result;
        }

        private static int ReadLength(byte[] d, ref int pos)
        {
            int b = d[pos++];
            if (b < 0x80)
            {
                return b;
            }
            int n = b & 0x7F, len = 0;
            for (int i = 0; i < n; i++)
            {
                len = (len << 8) | d[pos++];
            }
            return len;
        }

        public virtual java.util.Date getNotBefore() => new java.util.Date((long)(cert.NotBefore.ToUniversalTime() - java.util.Date.Epoch).TotalMilliseconds);

        public virtual java.util.Date getNotAfter() => new java.util.Date((long)(cert.NotAfter.ToUniversalTime() - java.util.Date.Epoch).TotalMilliseconds);

        public virtual void checkValidity()
        {
            checkValidity(new java.util.Date());
        }

        public virtual void checkValidity(java.util.Date date)
        {
            if (date.getTime() > getNotAfter().getTime())
            {
                throw new CertificateExpiredException("certificate expired on " + getNotAfter());
            }
            if (date.getTime() < getNotBefore().getTime())
            {
                throw new CertificateNotYetValidException("certificate not valid till " + getNotBefore());
            }
        }

        public override string toString() => cert.ToString(false);
    }
}
