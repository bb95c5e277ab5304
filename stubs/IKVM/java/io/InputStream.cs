// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.InputStream. read() gives -1 at the end.
namespace java.io
{
    public abstract class InputStream : java.lang.Object, Closeable
    {
        protected InputStream()
        {
        }

        public abstract int read();

        public virtual int read(byte[] b)
        {
            return read(b, 0, b.Length);
        }

        public virtual int read(byte[] b, int off, int len)
        {
            if (b == null)
            {
                throw new java.lang.NullPointerException();
            }
            if (off < 0 || len < 0 || len > b.Length - off)
            {
                throw new java.lang.IndexOutOfBoundsException();
            }
            if (len == 0)
            {
                return 0;
            }
            int c = read();
            if (c == -1)
            {
                return -1;
            }
            b[off] = (byte)c;
            int i = 1;
            for (; i < len; i++)
            {
                c = read();
                if (c == -1)
                {
                    break;
                }
                b[off + i] = (byte)c;
            }
            return i;
        }

        public virtual long skip(long n)
        {
            long remaining = n;
            byte[] buffer = new byte[2048];
            while (remaining > 0)
            {
                int r = read(buffer, 0, (int)global::System.Math.Min(buffer.Length, remaining));
                if (r < 0)
                {
                    break;
                }
                remaining -= r;
            }
            return n - remaining;
        }

        public virtual int available()
        {
            return 0;
        }

        public virtual void close()
        {
        }

        public virtual void mark(int readlimit)
        {
        }

        public virtual void reset()
        {
            throw new IOException("mark/reset not supported");
        }

        public virtual bool markSupported()
        {
            return false;
        }

        /// <summary>A .NET stream read as a Java InputStream (IOExceptions become java.io.IOException).</summary>
        internal class StreamWrapper : InputStream
        {
            internal readonly global::System.IO.Stream stream;

            internal StreamWrapper(global::System.IO.Stream stream)
            {
                this.stream = stream;
            }

            public override int read()
            {
                try
                {
                    return stream.ReadByte();
                }
                catch (global::System.IO.IOException e)
                {
                    throw new IOException(e.Message, e);
                }
                catch (global::System.ObjectDisposedException)
                {
                    throw new IOException("Stream Closed");
                }
            }

            public override int read(byte[] b, int off, int len)
            {
                if (b == null)
                {
                    throw new java.lang.NullPointerException();
                }
                if (off < 0 || len < 0 || len > b.Length - off)
                {
                    throw new java.lang.IndexOutOfBoundsException();
                }
                if (len == 0)
                {
                    return 0;
                }
                try
                {
                    int r = stream.Read(b, off, len);
                    return r == 0 ? -1 : r;
                }
                catch (global::System.IO.IOException e)
                {
                    throw new IOException(e.Message, e);
                }
                catch (global::System.ObjectDisposedException)
                {
                    throw new IOException("Stream Closed");
                }
            }

            public override int available()
            {
                try
                {
                    return stream.CanSeek ? (int)global::System.Math.Min(int.MaxValue, stream.Length - stream.Position) : 0;
                }
                catch (global::System.ObjectDisposedException)
                {
                    throw new IOException("Stream Closed");
                }
            }

            public override long skip(long n)
            {
                if (stream.CanSeek)
                {
                    long k = global::System.Math.Max(0, global::System.Math.Min(n, stream.Length - stream.Position));
                    stream.Seek(k, global::System.IO.SeekOrigin.Current);
                    return k;
                }
                return base.skip(n);
            }

            public override void close()
            {
                stream.Dispose();
            }
        }
    }
}
