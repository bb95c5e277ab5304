// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.OutputStream.
namespace java.io
{
    public abstract class OutputStream : java.lang.Object, Closeable, Flushable
    {
        protected OutputStream()
        {
        }

        public abstract void write(int b);

        public virtual void write(byte[] b)
        {
            write(b, 0, b.Length);
        }

        public virtual void write(byte[] b, int off, int len)
        {
            if (b == null)
            {
                throw new java.lang.NullPointerException();
            }
            if (off < 0 || len < 0 || len > b.Length - off)
            {
                throw new java.lang.IndexOutOfBoundsException();
            }
            for (int i = 0; i < len; i++)
            {
                write(b[off + i]);
            }
        }

        public virtual void flush()
        {
        }

        public virtual void close()
        {
        }

        /// <summary>A .NET stream written as a Java OutputStream (IOExceptions become java.io.IOException).</summary>
        internal class StreamWrapper : OutputStream
        {
            internal readonly global::System.IO.Stream stream;

            internal StreamWrapper(global::System.IO.Stream stream)
            {
                this.stream = stream;
            }

            public override void write(int b)
            {
                Do(() => stream.WriteByte((byte)b));
            }

            public override void write(byte[] b, int off, int len)
            {
                if (b == null)
                {
                    throw new java.lang.NullPointerException();
                }
                if (off < 0 || len < 0 || len > b.Length - off)
                {
                    throw new java.lang.IndexOutOfBoundsException();
                }
                Do(() => stream.Write(b, off, len));
            }

            public override void flush()
            {
                Do(() => stream.Flush());
            }

            public override void close()
            {
                stream.Dispose();
            }

            private static void Do(global::System.Action a)
            {
                try
                {
                    a();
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
        }
    }
}
