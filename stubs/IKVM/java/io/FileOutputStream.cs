// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.FileOutputStream, over FileStream.
namespace java.io
{
    public class FileOutputStream : OutputStream
    {
        private readonly OutputStream.StreamWrapper inner;

        public FileOutputStream(string name) : this(name, false)
        {
        }

        public FileOutputStream(string name, bool append)
        {
            inner = new OutputStream.StreamWrapper(Open(name, append));
        }

        public FileOutputStream(File file) : this(file?.getPath(), false)
        {
        }

        public FileOutputStream(File file, bool append) : this(file?.getPath(), append)
        {
        }

        private static global::System.IO.Stream Open(string name, bool append)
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
                return new global::System.IO.FileStream(name, append ? global::System.IO.FileMode.Append : global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write, global::System.IO.FileShare.ReadWrite);
            }
            catch (global::System.Exception e)
            {
                throw new FileNotFoundException(name + " (" + e.Message + ")");
            }
        }

        public override void write(int b) => inner.write(b);

        public override void write(byte[] b, int off, int len) => inner.write(b, off, len);

        public override void flush() => inner.flush();

        public override void close() => inner.close();
    }
}
