namespace valmebex.mitavik
{
    /// <summary>
    /// Reads the bzip2-compressed bytes of a buffer back as plain bytes.
    /// </summary>
    internal class Decompressor : java.lang.Object
    {
        private readonly ICSharpCode.SharpZipLib.BZip2.BZip2InputStream _stream;

        public Decompressor(DataBuffer compressed)
        {
            _stream = new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(new System.IO.MemoryStream(compressed.getData(), compressed.getIndex(), compressed.getLength(), false));
        }

        /// <summary>
        /// Returns the number of bytes read into buffer, or 0 at the end of the data.
        /// </summary>
        public virtual int read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
        }
    }
}
