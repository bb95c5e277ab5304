// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.FileInputStream, over FileStream.
namespace java.io
{
    public class FileInputStream : InputStream
    {
        private readonly InputStream.StreamWrapper inner;

        public FileInputStream(string name)
        {
            inner = new InputStream.StreamWrapper(Open(name));
        }

        public FileInputStream(File file) : this(file?.getPath())
        {
        }

        private static global::System.IO.Stream Open(string name)
        {
            if (name == null)
            {
                throw new java.lang.NullPointerException();
            }
            if (global::System.IO.Directory.Exists(name))
            {
                throw new FileNotFoundException(name + " (Is a directory)");
            }
            try
            {
                return new global::System.IO.FileStream(name, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read, global::System.IO.FileShare.ReadWrite);
            }
            catch (global::System.Exception e)
            {
                throw new FileNotFoundException(name + " (" + e.Message + ")");
            }
        }

        public override int read() => inner.read();

        public override int read(byte[] b, int off, int len) => inner.read(b, off, len);

        public override int available() => inner.available();

        public override long skip(long n) => inner.skip(n);

        public override void close() => inner.close();
    }
}
