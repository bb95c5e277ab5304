// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.FileDescriptor, the handle of an open file stream.
namespace java.io
{
    public sealed class FileDescriptor : java.lang.Object
    {
        private readonly global::System.IO.FileStream stream;

        internal FileDescriptor(global::System.IO.FileStream stream)
        {
            this.stream = stream;
        }

        /// <summary>Forces buffered data out to the disk.</summary>
        public void sync()
        {
            if (stream == null)
            {
                throw new SyncFailedException("sync failed");
            }
            stream.Flush(true);
        }

        public bool valid() => stream != null && stream.CanRead | stream.CanWrite;
    }
}
