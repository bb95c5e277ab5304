// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.zip.ZipOutputStream, writing through
// System.IO.Compression.ZipArchive onto the given OutputStream.
using System.IO.Compression;

namespace java.util.zip
{
    public class ZipOutputStream : java.io.OutputStream
    {
        public const int STORED = ZipEntry.STORED;
        public const int DEFLATED = ZipEntry.DEFLATED;

        private readonly java.io.OutputStream output;
        private ZipArchive archive;
        private global::System.IO.Stream entryStream;
        private ZipEntry current;
        private readonly HashSet names = new HashSet();
        private CompressionLevel level = CompressionLevel.Optimal;
        private bool closed;

        public ZipOutputStream(java.io.OutputStream output)
        {
            this.output = output ?? throw new java.lang.NullPointerException();
            archive = new ZipArchive(new Sink(output), ZipArchiveMode.Create, true);
        }

        public virtual void setLevel(int level)
        {
            if (level < -1 || level > 9)
            {
                throw new java.lang.IllegalArgumentException("invalid compression level");
            }
            this.level = level == 0 ? CompressionLevel.NoCompression : level >= 1 && level <= 3 ? CompressionLevel.Fastest : CompressionLevel.Optimal;
        }

        public virtual void setMethod(int method)
        {
            if (method != STORED && method != DEFLATED)
            {
                throw new java.lang.IllegalArgumentException("invalid compression method");
            }
            level = method == STORED ? CompressionLevel.NoCompression : CompressionLevel.Optimal;
        }

        /// <summary>Starts a new entry (closing the one before); a repeated name is a ZipException.</summary>
        public virtual void putNextEntry(ZipEntry e)
        {
            EnsureOpen();
            if (current != null)
            {
                closeEntry();
            }
            if (!names.add(e.getName()))
            {
                throw new ZipException("duplicate entry: " + e.getName());
            }
            ZipArchiveEntry entry = archive.CreateEntry(e.getName(), e.getMethod() == STORED ? CompressionLevel.NoCompression : level);
            if (e.getTime() != -1)
            {
                entry.LastWriteTime = new global::System.DateTimeOffset(Date.Epoch.AddMilliseconds(e.getTime()));
            }
            entryStream = entry.Open();
            current = e;
        }

        public virtual void closeEntry()
        {
            EnsureOpen();
            if (current != null)
            {
                Do(() => entryStream.Dispose());
                entryStream = null;
                current = null;
            }
        }

        public override void write(int b)
        {
            write(new[] { (byte)b }, 0, 1);
        }

        public override void write(byte[] b, int off, int len)
        {
            EnsureOpen();
            if (off < 0 || len < 0 || off > b.Length - len)
            {
                throw new java.lang.IndexOutOfBoundsException();
            }
            if (current == null)
            {
                throw new ZipException("no current ZIP entry");
            }
            Do(() => entryStream.Write(b, off, len));
        }

        /// <summary>Writes the central directory; the underlying stream stays open.</summary>
        public virtual void finish()
        {
            EnsureOpen();
            if (archive == null)
            {
                return;
            }
            if (current != null)
            {
                closeEntry();
            }
            if (names.isEmpty())
            {
                throw new ZipException("ZIP file must have at least one entry");
            }
            Do(() => archive.Dispose());
            archive = null;
        }

        public override void flush()
        {
            EnsureOpen();
            output.flush();
        }

        public override void close()
        {
            if (closed)
            {
                return;
            }
            try
            {
                finish();
            }
            finally
            {
                closed = true;
                output.close();
            }
        }

        private void EnsureOpen()
        {
            if (closed)
            {
                throw new java.io.IOException("Stream closed");
            }
        }

        private static void Do(global::System.Action a)
        {
            try
            {
                a();
            }
            catch (global::System.IO.IOException e)
            {
                throw new java.io.IOException(e.Message, e);
            }
        }

        // A write-only .NET stream onto a Java OutputStream.
        private sealed class Sink : global::System.IO.Stream
        {
            private readonly java.io.OutputStream output;
            private long position;

            internal Sink(java.io.OutputStream output)
            {
                this.output = output;
            }

            public override bool CanRead => false;

            public override bool CanSeek => false;

            public override bool CanWrite => true;

            public override long Length => throw new global::System.NotSupportedException();

            public override long Position { get => position; set => throw new global::System.NotSupportedException(); }

            public override void Flush() => output.flush();

            public override int Read(byte[] buffer, int offset, int count) => throw new global::System.NotSupportedException();

            public override long Seek(long offset, global::System.IO.SeekOrigin origin) => throw new global::System.NotSupportedException();

            public override void SetLength(long value) => throw new global::System.NotSupportedException();

            public override void Write(byte[] buffer, int offset, int count)
            {
                output.write(buffer, offset, count);
                position += count;
            }
        }
    }
}
