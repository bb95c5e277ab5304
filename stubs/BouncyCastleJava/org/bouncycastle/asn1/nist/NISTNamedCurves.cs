// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.asn1.nist
{
    public class NISTNamedCurves : java.lang.Object
    {
        /// <summary>The curve named "P-256", "P-384", ...; null for a name it does not know.</summary>
        public static x9.X9ECParameters getByName(string name)
        {
            Org.BouncyCastle.Asn1.X9.X9ECParameters bc = Org.BouncyCastle.Asn1.Nist.NistNamedCurves.GetByName(name);
            return bc == null ? null : new x9.X9ECParameters(bc);
        }
    }
}
