// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.BufferedOutputStream (collects writes, hands them on in blocks).
namespace java.io
{
    public class BufferedOutputStream : FilterOutputStream
    {
        protected byte[] buf;
        protected int count;

        public BufferedOutputStream(OutputStream @out) : this(@out, 8192)
        {
        }

        public BufferedOutputStream(OutputStream @out, int size) : base(@out)
        {
            if (size <= 0)
            {
                throw new java.lang.IllegalArgumentException("Buffer size <= 0");
            }
            buf = new byte[size];
        }

        private void flushBuffer()
        {
            if (count > 0)
            {
                @out.write(buf, 0, count);
                count = 0;
            }
        }

        public override void write(int b)
        {
            if (count >= buf.Length)
            {
                flushBuffer();
            }
            buf[count++] = (byte)b;
        }

        public override void write(byte[] b, int off, int len)
        {
            if (len >= buf.Length)
            {
                flushBuffer();
                @out.write(b, off, len);
                return;
            }
            if (len > buf.Length - count)
            {
                flushBuffer();
            }
            global::System.Array.Copy(b, off, buf, count, len);
            count += len;
        }

        public override void flush()
        {
            flushBuffer();
            @out.flush();
        }
    }
}
