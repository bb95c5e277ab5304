namespace valmebex.mitavik
{
    /// <summary>
    /// A file opened for reading or writing at a position.
    /// </summary>
    public interface IFileStream
    {
        string getPath();
        bool exists();
        void open(FileStreamAccess access);
        void close();
        bool flush();
        int read(byte[] data, int index, int length);
        bool write(byte[] data, int index, int length);
        bool writeTo(int location, byte[] data, int index, int length);
        long getLength();
        long getPosition();
        void setPosition(long position);
    }
}
