// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.cert.Certificate.
namespace java.security.cert
{
    [global::System.Serializable]
    public abstract class Certificate : java.lang.Object
    {
        private readonly string type;

        protected Certificate(string type)
        {
            this.type = type;
        }

        public string getType() => type;

        public abstract byte[] getEncoded();

        public override bool equals(object other) => other is Certificate c && global::System.Linq.Enumerable.SequenceEqual(getEncoded(), c.getEncoded());

        public override int hashCode() => java.util.Arrays.hashCode(getEncoded());
    }
}
