// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.StringWriter, a Writer collecting text in memory.
namespace java.io
{
    public class StringWriter : Writer
    {
        private readonly java.lang.StringBuffer buf = new java.lang.StringBuffer();

        public StringWriter()
        {
        }

        public override void write(char[] cbuf, int off, int len)
        {
            buf.append(new string(cbuf, off, len));
        }

        public override void write(string str) => buf.append(str);

        public virtual java.lang.StringBuffer getBuffer() => buf;

        public override void flush()
        {
        }

        /// <summary>Closing has no effect; the text stays readable.</summary>
        public override void close()
        {
        }

        public override string toString() => buf.toString();
    }
}
