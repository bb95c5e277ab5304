// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.URI, split into its RFC 3986 parts (absolute or relative).
namespace java.net
{
    [global::System.Serializable]
    public sealed class URI : java.lang.Object, java.lang.Comparable
    {
        private static readonly global::System.Text.RegularExpressions.Regex Parts =
            new global::System.Text.RegularExpressions.Regex(@"^(?:([a-zA-Z][a-zA-Z0-9+.\-]*):)?(?://([^/?#]*))?([^?#]*)(?:\?([^#]*))?(?:#(.*))?$");

        private readonly string text;
        private readonly string scheme;
        private readonly string authority;
        private readonly string host;
        private readonly int port = -1;
        private readonly string path;
        private readonly string query;
        private readonly string fragment;

        /// <summary>Throws URISyntaxException for text that is not a URI reference (spaces, bad port, ...).</summary>
        public URI(string str)
        {
            if (str == null)
            {
                throw new java.lang.NullPointerException();
            }
            var m = Parts.Match(str);
            if (!m.Success || str.IndexOf(' ') >= 0)
            {
                throw new URISyntaxException(str, "Illegal character in URI");
            }
            text = str;
            scheme = m.Groups[1].Success ? m.Groups[1].Value : null;
            authority = m.Groups[2].Success ? m.Groups[2].Value : null;
            path = m.Groups[3].Value;
            query = m.Groups[4].Success ? m.Groups[4].Value : null;
            fragment = m.Groups[5].Success ? m.Groups[5].Value : null;
            if (authority != null)
            {
                string hostPort = authority.Substring(authority.LastIndexOf('@') + 1);
                int colon = hostPort.StartsWith("[") ? hostPort.IndexOf(':', hostPort.IndexOf(']') + 1) : hostPort.LastIndexOf(':');
                if (colon >= 0)
                {
                    string p = hostPort.Substring(colon + 1);
                    if (p.Length > 0 && !int.TryParse(p, global::System.Globalization.NumberStyles.None, global::System.Globalization.CultureInfo.InvariantCulture, out port))
                    {
                        throw new URISyntaxException(str, "Illegal character in port number");
                    }
                    if (p.Length == 0)
                    {
                        port = -1;
                    }
                    hostPort = hostPort.Substring(0, colon);
                }
                host = hostPort.Length == 0 ? null : hostPort;
            }
        }

        /// <summary>As the constructor, but a bad URI throws IllegalArgumentException.</summary>
        public static URI create(string str)
        {
            try
            {
                return new URI(str);
            }
            catch (URISyntaxException e)
            {
                throw new java.lang.IllegalArgumentException(e.getMessage(), e);
            }
        }

        public string getScheme() => scheme;

        public string getAuthority() => authority;

        public string getHost() => host;

        public int getPort() => port;

        public string getPath() => path;

        public string getRawPath() => path;

        public string getQuery() => query == null ? null : global::System.Uri.UnescapeDataString(query);

        public string getRawQuery() => query;

        public string getFragment() => fragment;

        public bool isAbsolute() => scheme != null;

        /// <summary>Resolves a reference against this URI (RFC 3986 section 5).</summary>
        public URI resolve(string str) => resolve(create(str));

        public URI resolve(URI uri)
        {
            if (uri.isAbsolute() || !isAbsolute())
            {
                return uri;
            }
            return create(new global::System.Uri(new global::System.Uri(text), uri.text).OriginalString);
        }

        public java.net.URL toURL() => new URL(text);

        public int compareTo(object o) => string.CompareOrdinal(text, ((URI)o).text);

        public override string toString() => text;

        public override bool equals(object obj) => obj is URI u && u.text == text;

        public override int hashCode() => text.GetHashCode();
    }
}
