// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.ByteArrayOutputStream.
namespace java.io
{
    public class ByteArrayOutputStream : OutputStream
    {
        private readonly global::System.IO.MemoryStream buf;

        public ByteArrayOutputStream()
        {
            buf = new global::System.IO.MemoryStream(32);
        }

        public ByteArrayOutputStream(int size)
        {
            if (size < 0)
            {
                throw new java.lang.IllegalArgumentException("Negative initial size: " + size);
            }
            buf = new global::System.IO.MemoryStream(size);
        }

        public override void write(int b)
        {
            lock (buf)
            {
                buf.WriteByte((byte)b);
            }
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
            lock (buf)
            {
                buf.Write(b, off, len);
            }
        }

        public virtual void writeTo(OutputStream output)
        {
            byte[] b = toByteArray();
            output.write(b, 0, b.Length);
        }

        public virtual void reset()
        {
            lock (buf)
            {
                buf.SetLength(0);
            }
        }

        public virtual byte[] toByteArray()
        {
            lock (buf)
            {
                return buf.ToArray();
            }
        }

        public virtual int size() => (int)buf.Length;

        public override string toString() => java.lang.String.newhelper(toByteArray());

        public virtual string toString(string charsetName) => java.lang.String.newhelper(toByteArray(), charsetName);
    }
}
