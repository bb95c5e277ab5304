// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.ByteArrayInputStream.
namespace java.io
{
    public class ByteArrayInputStream : InputStream
    {
        protected byte[] buf;
        protected int pos;
        protected int markPos;
        protected int count;

        public ByteArrayInputStream(byte[] buf) : this(buf, 0, buf.Length)
        {
        }

        public ByteArrayInputStream(byte[] buf, int offset, int length)
        {
            this.buf = buf;
            pos = offset;
            count = global::System.Math.Min(offset + length, buf.Length);
            markPos = offset;
        }

        public override int read()
        {
            lock (this)
            {
                return pos < count ? buf[pos++] & 0xff : -1;
            }
        }

        public override int read(byte[] b, int off, int len)
        {
            lock (this)
            {
                if (b == null)
                {
                    throw new java.lang.NullPointerException();
                }
                if (off < 0 || len < 0 || len > b.Length - off)
                {
                    throw new java.lang.IndexOutOfBoundsException();
                }
                if (pos >= count)
                {
                    return -1;
                }
                int avail = count - pos;
                if (len > avail)
                {
                    len = avail;
                }
                if (len <= 0)
                {
                    return 0;
                }
                global::System.Array.Copy(buf, pos, b, off, len);
                pos += len;
                return len;
            }
        }

        public override long skip(long n)
        {
            lock (this)
            {
                long k = global::System.Math.Max(0, global::System.Math.Min(n, count - pos));
                pos += (int)k;
                return k;
            }
        }

        public override int available() => count - pos;

        public override bool markSupported() => true;

        public override void mark(int readAheadLimit) => markPos = pos;

        public override void reset() => pos = markPos;
    }
}
