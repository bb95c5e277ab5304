// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.zip.ZipInputStream, reading through
// System.IO.Compression.ZipArchive (the input is read in full on the first getNextEntry).
using System.IO.Compression;

namespace java.util.zip
{
    public class ZipInputStream : java.io.InputStream
    {
        private readonly java.io.InputStream input;
        private ZipArchive archive;
        private int nextIndex;
        private global::System.IO.Stream entryStream;
        private bool closed;

        public ZipInputStream(java.io.InputStream input)
        {
            this.input = input ?? throw new java.lang.NullPointerException("in is null");
        }

        /// <summary>The next entry, positioned at its data, or null after the last one.</summary>
        public virtual ZipEntry getNextEntry()
        {
            EnsureOpen();
            if (entryStream != null)
            {
                closeEntry();
            }
            if (archive == null)
            {
                global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream();
                byte[] buffer = new byte[8192];
                int n;
                while ((n = input.read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, n);
                }
                ms.Position = 0;
                try
                {
                    archive = new ZipArchive(ms, ZipArchiveMode.Read);
                }
                catch (global::System.IO.InvalidDataException e)
                {
                    if (ms.Length == 0)
                    {
                        return null;
                    }
                    throw new ZipException(e.Message);
                }
            }
            if (nextIndex >= archive.Entries.Count)
            {
                return null;
            }
            ZipArchiveEntry entry = archive.Entries[nextIndex++];
            ZipEntry e2 = new ZipEntry(entry.FullName);
            e2.setTime((long)(entry.LastWriteTime.UtcDateTime - Date.Epoch).TotalMilliseconds);
            e2.setSize(entry.Length);
            e2.setCompressedSize(entry.CompressedLength);
            try
            {
                entryStream = entry.Open();
            }
            catch (global::System.IO.InvalidDataException e)
            {
                throw new ZipException(e.Message);
            }
            return e2;
        }

        public virtual void closeEntry()
        {
            EnsureOpen();
            entryStream?.Dispose();
            entryStream = null;
        }

        public override int read()
        {
            byte[] b = new byte[1];
            return read(b, 0, 1) == -1 ? -1 : b[0];
        }

        /// <summary>Data of the current entry; -1 at its end (or when there is no current entry).</summary>
        public override int read(byte[] b, int off, int len)
        {
            EnsureOpen();
            if (off < 0 || len < 0 || off > b.Length - len)
            {
                throw new java.lang.IndexOutOfBoundsException();
            }
            if (len == 0)
            {
                return 0;
            }
            if (entryStream == null)
            {
                return -1;
            }
            try
            {
                int n = entryStream.Read(b, off, len);
                return n == 0 ? -1 : n;
            }
            catch (global::System.IO.InvalidDataException e)
            {
                throw new ZipException(e.Message);
            }
        }

        public override int available()
        {
            EnsureOpen();
            return entryStream == null ? 0 : 1;
        }

        public override void close()
        {
            if (!closed)
            {
                closed = true;
                entryStream?.Dispose();
                archive?.Dispose();
                input.close();
            }
        }

        private void EnsureOpen()
        {
            if (closed)
            {
                throw new java.io.IOException("Stream closed");
            }
        }
    }
}
