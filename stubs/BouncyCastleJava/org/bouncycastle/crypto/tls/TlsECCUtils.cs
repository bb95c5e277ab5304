// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class TlsECCUtils : java.lang.Object
    {
        public static void addSupportedEllipticCurvesExtension(java.util.Hashtable extensions, int[] namedCurves) =>
            extensions.put(java.lang.Integer.valueOf(Org.BouncyCastle.Tls.ExtensionType.supported_groups), Org.BouncyCastle.Tls.TlsExtensionsUtilities.CreateSupportedGroupsExtension(namedCurves));

        public static void addSupportedPointFormatsExtension(java.util.Hashtable extensions, short[] ecPointFormats) =>
            extensions.put(java.lang.Integer.valueOf(Org.BouncyCastle.Tls.ExtensionType.ec_point_formats), Org.BouncyCastle.Tls.TlsExtensionsUtilities.CreateSupportedPointFormatsExtension(ecPointFormats));

        public static bool containsECCCipherSuites(int[] cipherSuites)
        {
            foreach (int cipherSuite in cipherSuites)
            {
                if (Org.BouncyCastle.Tls.TlsEccUtilities.IsEccCipherSuite(cipherSuite))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
