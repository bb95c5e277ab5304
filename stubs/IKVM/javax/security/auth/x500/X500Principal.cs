// Stand-in for the Java class library as IKVM exposes it to .NET: javax.security.auth.x500.X500Principal, an X.500
// distinguished name over System.Security.Cryptography.X509Certificates.X500DistinguishedName.
using System.Security.Cryptography.X509Certificates;

namespace javax.security.auth.x500
{
    public sealed class X500Principal : java.lang.Object
    {
        public const string RFC2253 = "RFC2253";
        private readonly X500DistinguishedName name;

        internal X500Principal(X500DistinguishedName name)
        {
            this.name = name;
        }

        /// <summary>
        /// RFC 2253 form: most specific RDN first, RDNs separated by commas without spaces.
        /// </summary>
        public string getName(string format)
        {
            string s = name.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.DoNotUseQuotes);
            return global::System.Text.RegularExpressions.Regex.Replace(s, @",\s+(?=[A-Za-z0-9.]+=)", ",");
        }

        public string getName() => getName(RFC2253);

        public override string toString() => name.Name;
    }
}
