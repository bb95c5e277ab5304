// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>A TLS Certificate message: a chain of X.509 certificates, the sender's own first.</summary>
    public class Certificate : java.lang.Object
    {
        private readonly org.bouncycastle.asn1.x509.Certificate[] certificateList;

        public Certificate(org.bouncycastle.asn1.x509.Certificate[] certificateList)
        {
            this.certificateList = certificateList ?? new org.bouncycastle.asn1.x509.Certificate[0];
        }

        public virtual org.bouncycastle.asn1.x509.Certificate[] getCertificateList() => (org.bouncycastle.asn1.x509.Certificate[])certificateList.Clone();

        public virtual bool isEmpty() => certificateList.Length == 0;

        /// <summary>
        /// Reads the message body: a 24-bit total length, then each certificate as a 24-bit length and its DER bytes.
        /// </summary>
        public static Certificate parse(java.io.InputStream input)
        {
            int total = TlsUtils.readUint24(input);
            var list = new System.Collections.Generic.List<org.bouncycastle.asn1.x509.Certificate>();
            while (total > 0)
            {
                int length = TlsUtils.readUint24(input);
                byte[] der = TlsUtils.readFully(length, input);
                list.Add(new org.bouncycastle.asn1.x509.Certificate(der));
                total -= 3 + length;
            }
            return new Certificate(list.ToArray());
        }

        internal Org.BouncyCastle.Tls.Certificate ToBc(Org.BouncyCastle.Tls.Crypto.TlsCrypto crypto)
        {
            var chain = new Org.BouncyCastle.Tls.Crypto.TlsCertificate[certificateList.Length];
            for (int i = 0; i < chain.Length; i++)
            {
                chain[i] = crypto.CreateCertificate(certificateList[i].getEncoded());
            }
            return new Org.BouncyCastle.Tls.Certificate(chain);
        }

        internal static Certificate From(Org.BouncyCastle.Tls.Certificate bc)
        {
            if (bc == null)
            {
                return null;
            }
            var chain = bc.GetCertificateList();
            var list = new org.bouncycastle.asn1.x509.Certificate[chain.Length];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = new org.bouncycastle.asn1.x509.Certificate(chain[i].GetEncoded());
            }
            return new Certificate(list);
        }
    }
}
