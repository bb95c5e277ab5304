// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.TrustManagerFactory. Its trust
// manager accepts a chain that leads to a certificate of the key store it was given, or, given no key store, one
// the system trusts (System.Security.Cryptography.X509Certificates.X509Chain).
using System.Security.Cryptography.X509Certificates;

namespace javax.net.ssl
{
    public class TrustManagerFactory : java.lang.Object
    {
        private readonly string algorithm;
        private TrustManager[] managers;

        private TrustManagerFactory(string algorithm)
        {
            this.algorithm = algorithm;
        }

        public static string getDefaultAlgorithm() => "PKIX";

        public static TrustManagerFactory getInstance(string algorithm)
        {
            if (!"PKIX".Equals(algorithm, global::System.StringComparison.OrdinalIgnoreCase) && !"SunX509".Equals(algorithm, global::System.StringComparison.OrdinalIgnoreCase) && !"X509".Equals(algorithm, global::System.StringComparison.OrdinalIgnoreCase))
            {
                throw new java.security.NoSuchAlgorithmException(algorithm + " TrustManagerFactory not available");
            }
            return new TrustManagerFactory(algorithm);
        }

        public string getAlgorithm() => algorithm;

        public void init(java.security.KeyStore ks)
        {
            java.util.List anchors = null;
            if (ks != null)
            {
                anchors = new java.util.ArrayList();
                java.util.Enumeration aliases = ks.aliases();
                while (aliases.hasMoreElements())
                {
                    if (ks.getCertificate((string)aliases.nextElement()) is java.security.cert.X509Certificate c)
                    {
                        anchors.add(c);
                    }
                }
            }
            managers = new TrustManager[] { new ChainTrustManager(anchors) };
        }

        public TrustManager[] getTrustManagers()
        {
            if (managers == null)
            {
                throw new java.lang.IllegalStateException("TrustManagerFactoryImpl is not initialized");
            }
            return (TrustManager[])managers.Clone();
        }

        private sealed class ChainTrustManager : java.lang.Object, X509TrustManager
        {
            private readonly java.util.List anchors;

            internal ChainTrustManager(java.util.List anchors)
            {
                this.anchors = anchors;
            }

            public void checkClientTrusted(java.security.cert.X509Certificate[] chain, string authType) => Check(chain, authType);

            public void checkServerTrusted(java.security.cert.X509Certificate[] chain, string authType) => Check(chain, authType);

            private void Check(java.security.cert.X509Certificate[] chain, string authType)
            {
                if (chain == null || chain.Length == 0)
                {
                    throw new java.lang.IllegalArgumentException("null or zero-length certificate chain");
                }
                if (authType == null || authType.Length == 0)
                {
                    throw new java.lang.IllegalArgumentException("null or zero-length authentication type");
                }
                chain[0].checkValidity();
                using (X509Chain x = new X509Chain())
                {
                    x.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                    for (int i = 1; i < chain.Length; i++)
                    {
                        x.ChainPolicy.ExtraStore.Add(chain[i].toX509Certificate2());
                    }
                    if (anchors == null)
                    {
                        if (!x.Build(chain[0].toX509Certificate2()))
                        {
                            throw new java.security.cert.CertificateException("The certificate chain is not trusted");
                        }
                        return;
                    }
                    for (int i = 0; i < anchors.size(); i++)
                    {
                        x.ChainPolicy.ExtraStore.Add(((java.security.cert.X509Certificate)anchors.get(i)).toX509Certificate2());
                    }
                    x.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
                    x.Build(chain[0].toX509Certificate2());
                    foreach (X509ChainElement element in x.ChainElements)
                    {
                        foreach (object a in anchors.toArray())
                        {
                            if (((java.security.cert.X509Certificate)a).toX509Certificate2().Thumbprint == element.Certificate.Thumbprint)
                            {
                                return;
                            }
                        }
                    }
                    throw new java.security.cert.CertificateException("No trusted certificate found");
                }
            }

            public java.security.cert.X509Certificate[] getAcceptedIssuers()
            {
                if (anchors == null)
                {
                    return new java.security.cert.X509Certificate[0];
                }
                java.security.cert.X509Certificate[] r = new java.security.cert.X509Certificate[anchors.size()];
                for (int i = 0; i < r.Length; i++)
                {
                    r[i] = (java.security.cert.X509Certificate)anchors.get(i);
                }
                return r;
            }
        }
    }
}
