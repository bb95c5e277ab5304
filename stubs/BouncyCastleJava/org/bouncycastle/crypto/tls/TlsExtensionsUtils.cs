// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class TlsExtensionsUtils : java.lang.Object
    {
        public static java.util.Hashtable ensureExtensionsInitialised(java.util.Hashtable extensions) => extensions ?? new java.util.Hashtable();
    }
}
