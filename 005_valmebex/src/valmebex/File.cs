/*
 * Wraps a path and, after open, a RandomAccessFile on it. read, write and writeTo signal trouble
 * through their return value: false or 0 when nothing is open, and also after printing the stack
 * trace of an exception that maps to java.lang.Exception; others are rethrown. open, close and
 * flush let their exceptions reach the caller. Reads and writes act only between open and close.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using System;

namespace valmebex
{
    public class File : java.lang.Object
    {
        private string _path;

        private RandomAccessFile _file;

        public virtual string getPath()
        {
            return _path;
        }

        public File(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Checks the path on disk at each call and works without open.
        /// </summary>
        public virtual bool exists()
        {
            return new java.io.File(_path).exists();
        }

        [Throws(new string[] { "java.lang.Exception" })]
        public virtual void open(FileAccess access)
        {
            // Read opens read-only. Write uses Java's "rw" mode, which also allows reading and
            // creates the file if it does not exist. Any other FileAccess value leaves _file as it
            // was.
            if (access == FileAccess.Read)
            {
                _file = new RandomAccessFile(_path, "r");
            }
            else if (access == FileAccess.Write)
            {
                _file = new RandomAccessFile(_path, "rw");
            }
        }

        [Throws(new string[] { "java.lang.Exception" })]
        public virtual void close()
        {
            if ((_file == null) == false)
            {
                _file.close();
                // Clearing the field makes a second close do nothing and makes read and write
                // report that nothing is open.
                _file = null;
            }
        }

        [Throws(new string[] { "java.lang.Exception" })]
        public virtual bool flush()
        {
            if (_file == null)
            {
                return false;
            }
            // sync forces buffered data out to the storage device, and any failure propagates to
            // the caller.
            _file.getFD().sync();
            return true;
        }

        public virtual bool write(byte[] data, int index, int length)
        {
            if (_file == null)
            {
                return false;
            }
            try
            {
                _file.write(data, index, length);
                return true;
            }
            catch (System.Exception ex)
            {
                java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                Throwable.instancehelper_printStackTrace(mapped);
            }
            return false;
        }

        public virtual bool writeTo(int location, byte[] data, int index, int length)
        {
            if (_file == null)
            {
                return false;
            }
            try
            {
                // The pointer is saved and restored so a write at a fixed location does not move
                // where sequential reads and writes continue. If seek or write throws, the restore
                // is skipped.
                long previousPosition = _file.getFilePointer();
                _file.seek((long)location);
                _file.write(data, index, length);
                _file.seek(previousPosition);
                return true;
            }
            catch (System.Exception ex)
            {
                java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                Throwable.instancehelper_printStackTrace(mapped);
            }
            return false;
        }

        public virtual int read(byte[] data, int index, int length)
        {
            if (_file == null)
            {
                return 0;
            }
            try
            {
                // Passes on RandomAccessFile.read's count, which is -1 at end of file and so
                // differs from the 0 returned when nothing is open or an error was caught.
                return _file.read(data, index, length);
            }
            catch (System.Exception ex)
            {
                java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                Throwable.instancehelper_printStackTrace(mapped);
            }
            return 0;
        }
    }
}
