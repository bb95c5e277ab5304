// Stand-in for the Java class library as IKVM exposes it to .NET: java.nio.charset.Charset, over Encoding.
namespace java.nio.charset
{
    public sealed class Charset : java.lang.Object
    {
        private readonly string charsetName;
        private readonly global::System.Text.Encoding enc;

        private Charset(string name, global::System.Text.Encoding enc)
        {
            this.charsetName = name;
            this.enc = enc;
        }

        public static Charset forName(string charsetName)
        {
            try
            {
                return new Charset(charsetName.ToUpperInvariant(), java.lang.String.GetEncoding(charsetName));
            }
            catch (java.io.UnsupportedEncodingException)
            {
                throw new UnsupportedCharsetException(charsetName);
            }
        }

        public static Charset defaultCharset() => forName("UTF-8");

        public string name() => charsetName;

        public string displayName() => charsetName;

        internal global::System.Text.Encoding encoding() => enc;

        public override string toString() => charsetName;
    }
}
