// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.zip.Inflater: the settings of a decompressor (zlib-wrapped or raw deflate); the decompression
// itself runs in InflaterInputStream over System.IO.Compression.DeflateStream.
namespace java.util.zip
{
    public class Inflater : java.lang.Object
    {
        internal readonly bool nowrap;
        private bool ended;

        /// <summary>Data with the zlib header and checksum.</summary>
        public Inflater() : this(false)
        {
        }

        /// <summary>nowrap true: raw deflate data with no zlib header (as in gzip and HTTP "deflate" from some servers).</summary>
        public Inflater(bool nowrap)
        {
            this.nowrap = nowrap;
        }

        public virtual void end() => ended = true;

        internal bool Ended => ended;
    }
}
