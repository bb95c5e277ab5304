// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.KeyStore (an in-memory store of
// trusted certificate entries).
namespace java.security
{
    public class KeyStore : java.lang.Object
    {
        private readonly string type;
        private java.util.LinkedHashMap entries;

        private KeyStore(string type)
        {
            this.type = type;
        }

        public static string getDefaultType() => "jks";

        public static KeyStore getInstance(string type)
        {
            if (type == null)
            {
                throw new java.lang.NullPointerException("null type name");
            }
            switch (type.ToLowerInvariant())
            {
                case "jks":
                case "pkcs12":
                    return new KeyStore(type);
                default:
                    throw new KeyStoreException(type + " not found");
            }
        }

        public string getType() => type;

        /// <summary>With null, an empty store; a stored key-store file is not read by this stand-in.</summary>
        public void load(LoadStoreParameter param)
        {
            if (param != null)
            {
                throw new java.lang.UnsupportedOperationException("KeyStore.load(LoadStoreParameter)");
            }
            entries = new java.util.LinkedHashMap();
        }

        public void load(java.io.InputStream stream, char[] password)
        {
            if (stream != null)
            {
                throw new java.io.IOException("Key store files are not read by this stand-in");
            }
            entries = new java.util.LinkedHashMap();
        }

        private java.util.LinkedHashMap Loaded()
        {
            if (entries == null)
            {
                throw new KeyStoreException("Uninitialized keystore");
            }
            return entries;
        }

        public void setCertificateEntry(string alias, cert.Certificate cert)
        {
            Loaded().put(alias.ToLowerInvariant(), cert);
        }

        public cert.Certificate getCertificate(string alias) => (cert.Certificate)Loaded().get(alias.ToLowerInvariant());

        public bool containsAlias(string alias) => Loaded().containsKey(alias.ToLowerInvariant());

        public bool isCertificateEntry(string alias) => containsAlias(alias);

        public void deleteEntry(string alias) => Loaded().remove(alias.ToLowerInvariant());

        public int size() => Loaded().size();

        public java.util.Enumeration aliases() => new Aliases(Loaded().keySet().iterator());

        private sealed class Aliases : java.lang.Object, java.util.Enumeration
        {
            private readonly java.util.Iterator it;

            internal Aliases(java.util.Iterator it)
            {
                this.it = it;
            }

            public bool hasMoreElements() => it.hasNext();

            public object nextElement() => it.next();
        }

        public interface LoadStoreParameter
        {
        }
    }
}
