// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.URL (http/https connections go through HttpURLConnection).
namespace java.net
{
    [global::System.Serializable]
    public sealed class URL : java.lang.Object
    {
        private readonly global::System.Uri uri;

        public URL(string spec)
        {
            global::System.Uri u;
            if (spec == null || !global::System.Uri.TryCreate(spec, global::System.UriKind.Absolute, out u))
            {
                throw new MalformedURLException(spec == null ? "null" : "no protocol: " + spec);
            }
            uri = u;
        }

        public string getProtocol() => uri.Scheme;
        public string getHost() => uri.Host;
        public int getPort() => uri.IsDefaultPort ? -1 : uri.Port;
        public string getPath() => uri.AbsolutePath;
        public string getQuery() => string.IsNullOrEmpty(uri.Query) ? null : uri.Query.Substring(1);

        internal global::System.Uri ToUri() => uri;

        public URLConnection openConnection()
        {
            if (uri.Scheme == "http" || uri.Scheme == "https")
            {
                return new HttpURLConnection(this);
            }
            throw new java.io.IOException("unknown protocol: " + uri.Scheme);
        }

        public override string toString() => uri.OriginalString;
        public override bool equals(object obj) => obj is URL u && u.uri.Equals(uri);
        public override int hashCode() => uri.GetHashCode();
    }
}
