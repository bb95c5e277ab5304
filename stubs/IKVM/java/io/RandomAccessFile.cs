// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.RandomAccessFile, over System.IO.FileStream.
namespace java.io
{
    public class RandomAccessFile : java.lang.Object, Closeable
    {
        private readonly global::System.IO.FileStream stream;
        private readonly FileDescriptor fd;

        /// <summary>Mode "r" opens for reading (the file must exist); "rw", "rws" and "rwd" create it if missing.</summary>
        public RandomAccessFile(string name, string mode)
        {
            bool write;
            if (mode == "r")
            {
                write = false;
            }
            else if (mode == "rw" || mode == "rws" || mode == "rwd")
            {
                write = true;
            }
            else
            {
                throw new java.lang.IllegalArgumentException("Illegal mode \"" + mode + "\" must be one of \"r\", \"rw\", \"rws\", or \"rwd\"");
            }
            try
            {
                stream = new global::System.IO.FileStream(name, write ? global::System.IO.FileMode.OpenOrCreate : global::System.IO.FileMode.Open,
                    write ? global::System.IO.FileAccess.ReadWrite : global::System.IO.FileAccess.Read, global::System.IO.FileShare.ReadWrite);
            }
            catch (global::System.IO.IOException e)
            {
                throw new FileNotFoundException(name + " (" + e.Message + ")");
            }
            catch (global::System.UnauthorizedAccessException e)
            {
                throw new FileNotFoundException(name + " (" + e.Message + ")");
            }
            fd = new FileDescriptor(stream);
        }

        public RandomAccessFile(File file, string mode) : this(file.getPath(), mode)
        {
        }

        public FileDescriptor getFD() => fd;

        /// <summary>Reads up to len bytes; -1 at end of file.</summary>
        public virtual int read(byte[] b, int off, int len)
        {
            if (len == 0)
            {
                return 0;
            }
            int n = stream.Read(b, off, len);
            return n == 0 ? -1 : n;
        }

        public virtual int read(byte[] b) => read(b, 0, b.Length);

        public virtual int read()
        {
            return stream.ReadByte();
        }

        public virtual void write(byte[] b, int off, int len) => stream.Write(b, off, len);

        public virtual void write(byte[] b) => stream.Write(b, 0, b.Length);

        public virtual void write(int b) => stream.WriteByte((byte)b);

        public virtual long getFilePointer() => stream.Position;

        public virtual void seek(long pos)
        {
            if (pos < 0)
            {
                throw new IOException("Negative seek offset");
            }
            stream.Position = pos;
        }

        public virtual long length() => stream.Length;

        public virtual void setLength(long newLength) => stream.SetLength(newLength);

        public virtual void close() => stream.Dispose();
    }
}
