// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.zip.GZIPInputStream over System.IO.Compression.GZipStream.
namespace java.util.zip
{
    public class GZIPInputStream : InflaterInputStream
    {
        public GZIPInputStream(java.io.InputStream @in)
            : base(new global::System.IO.Compression.GZipStream(new JavaStream(@in), global::System.IO.Compression.CompressionMode.Decompress))
        {
        }
    }
}
