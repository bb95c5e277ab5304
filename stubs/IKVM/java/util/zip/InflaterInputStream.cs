// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.zip.InflaterInputStream, inflating a java.io.InputStream through System.IO.Compression.
namespace java.util.zip
{
    public class InflaterInputStream : java.io.InputStream
    {
        private readonly global::System.IO.Stream inflated;

        public InflaterInputStream(java.io.InputStream @in) : this(@in, new Inflater())
        {
        }

        public InflaterInputStream(java.io.InputStream @in, Inflater inf)
        {
            var source = new JavaStream(@in);
            if (!inf.nowrap)
            {
                // The two-byte zlib header (CMF, FLG); DeflateStream reads only the raw data after it.
                if (source.ReadByte() < 0 || source.ReadByte() < 0)
                {
                    throw new java.io.EOFException("Unexpected end of ZLIB input stream");
                }
            }
            inflated = new global::System.IO.Compression.DeflateStream(source, global::System.IO.Compression.CompressionMode.Decompress);
        }

        internal InflaterInputStream(global::System.IO.Stream decoded)
        {
            inflated = decoded;
        }

        public override int read()
        {
            var one = new byte[1];
            return read(one, 0, 1) == -1 ? -1 : one[0];
        }

        /// <summary>-1 at the end of the compressed data; corrupt data throws ZipException.</summary>
        public override int read(byte[] b, int off, int len)
        {
            if (len == 0)
            {
                return 0;
            }
            try
            {
                int n = inflated.Read(b, off, len);
                return n == 0 ? -1 : n;
            }
            catch (global::System.IO.InvalidDataException e)
            {
                throw new ZipException(e.Message);
            }
        }

        public override void close() => inflated.Dispose();

        /// <summary>A read-only .NET stream over a java.io.InputStream.</summary>
        internal sealed class JavaStream : global::System.IO.Stream
        {
            private readonly java.io.InputStream input;

            internal JavaStream(java.io.InputStream input)
            {
                this.input = input;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                int n = input.read(buffer, offset, count);
                return n < 0 ? 0 : n;
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => false;
            public override long Length => throw new global::System.NotSupportedException();
            public override long Position { get => throw new global::System.NotSupportedException(); set => throw new global::System.NotSupportedException(); }
            public override void Flush() { }
            public override long Seek(long offset, global::System.IO.SeekOrigin origin) => throw new global::System.NotSupportedException();
            public override void SetLength(long value) => throw new global::System.NotSupportedException();
            public override void Write(byte[] buffer, int offset, int count) => throw new global::System.NotSupportedException();

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    input.close();
                }
                base.Dispose(disposing);
            }
        }
    }
}
