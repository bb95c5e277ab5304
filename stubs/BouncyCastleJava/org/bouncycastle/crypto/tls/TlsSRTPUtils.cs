// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class TlsSRTPUtils : java.lang.Object
    {
        public static void addUseSRTPExtension(java.util.Hashtable extensions, UseSRTPData useSRTPData) =>
            extensions.put(java.lang.Integer.valueOf(Org.BouncyCastle.Tls.ExtensionType.use_srtp),
                Org.BouncyCastle.Tls.TlsSrtpUtilities.CreateUseSrtpExtension(new Org.BouncyCastle.Tls.UseSrtpData(useSRTPData.getProtectionProfiles(), useSRTPData.getMki())));

        /// <summary>Null when the extensions carry no use_srtp.</summary>
        public static UseSRTPData getUseSRTPExtension(java.util.Hashtable extensions)
        {
            byte[] data = extensions == null ? null : (byte[])extensions.get(java.lang.Integer.valueOf(Org.BouncyCastle.Tls.ExtensionType.use_srtp));
            if (data == null)
            {
                return null;
            }
            var bc = Org.BouncyCastle.Tls.TlsSrtpUtilities.ReadUseSrtpExtension(data);
            return new UseSRTPData(bc.ProtectionProfiles, bc.Mki);
        }
    }
}
