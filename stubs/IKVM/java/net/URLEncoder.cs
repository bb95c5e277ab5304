// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.URLEncoder (application/x-www-form-urlencoded).
namespace java.net
{
    public class URLEncoder : java.lang.Object
    {
        private URLEncoder()
        {
        }

        /// <summary>Letters, digits and .-*_ stay; space becomes +; every other byte of the text in enc becomes %XX.</summary>
        public static string encode(string s, string enc)
        {
            global::System.Text.Encoding encoding;
            try
            {
                encoding = global::System.Text.Encoding.GetEncoding(enc);
            }
            catch (global::System.ArgumentException)
            {
                throw new java.io.UnsupportedEncodingException(enc);
            }
            var sb = new global::System.Text.StringBuilder();
            foreach (byte b in encoding.GetBytes(s))
            {
                char c = (char)b;
                if (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9' || c == '.' || c == '-' || c == '*' || c == '_')
                {
                    sb.Append(c);
                }
                else if (c == ' ')
                {
                    sb.Append('+');
                }
                else
                {
                    sb.Append('%').Append(b.ToString("X2"));
                }
            }
            return sb.ToString();
        }
    }
}
