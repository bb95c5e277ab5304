// Stand-in for Apache Commons IO (org.apache.commons.io.IOUtils): toString(InputStream[, encoding]).
namespace org.apache.commons.io
{
    public class IOUtils
    {
        public static string toString(global::java.io.InputStream input)
        {
            return toString(input, "UTF-8");
        }

        /// <summary>Reads the stream to its end and decodes it; the stream is left open as the library does.</summary>
        public static string toString(global::java.io.InputStream input, string encoding)
        {
            if (input == null) throw new global::java.lang.NullPointerException();
            var ms = new System.IO.MemoryStream();
            byte[] buf = new byte[8192];
            int n;
            while ((n = input.read(buf, 0, buf.Length)) > 0) ms.Write(buf, 0, n);
            return System.Text.Encoding.GetEncoding(encoding ?? "UTF-8").GetString(ms.ToArray());
        }
    }
}
