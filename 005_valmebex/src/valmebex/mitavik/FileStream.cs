/*
 * Wraps java.io.RandomAccessFile behind IFileStream so a file named by path can be read, written,
 * flushed and repositioned, and adds a few small value types: a two-member access enum with lookup
 * by assigned integer, an algorithm/value fingerprint pair, the FIR feedback control frame with
 * its 8-byte entries, and float helpers. A FileStream does no I/O until open succeeds; before that
 * and after close, its read, write and position calls return 0, false or do nothing. Failures in
 * open, close, flush, getLength and the position methods are rethrown as RuntimeException, while
 * read, write and writeTo print the stack trace and report 0 or false. FirControlFrame either
 * parses entries out of a received DataBuffer or allocates a buffer sized for given entries and
 * copies each entry's bytes into it.
 */
using IKVM.Attributes;

namespace valmebex.mitavik
{

    public class FileStream : java.lang.Object, IFileStream
    {
        private string _path;
        /// <summary>
        /// Null until open succeeds and set back to null by close; every I/O method checks it
        /// first.
        /// </summary>
        private java.io.RandomAccessFile _file;

        public virtual void close()
        {
            try
            {
                if (this._file != null)
                {
                    this._file.close();
                    // Clearing the handle makes a second close a no-op, and makes later reads and
                    // writes return 0 or false.
                    this._file = null;
                }
            }
            catch (java.lang.Exception ex)
            {
                throw new java.lang.RuntimeException(ex);
            }
        }

        public FileStream(string path)
        {
            this._path = path;
        }

        public virtual bool exists()
        {
            return new java.io.File(_path).exists();
        }

        public virtual void open(FileStreamAccess access)
        {
            try
            {
                // Mode "r" fails when the file is missing, while "rw" creates it. If access
                // matches neither member, no branch runs and _file keeps its previous value.
                if (access == FileStreamAccess.Read)
                    this._file = new java.io.RandomAccessFile(_path, "r");
                else if (access == FileStreamAccess.Write)
                    this._file = new java.io.RandomAccessFile(_path, "rw");
            }
            catch (java.lang.Exception ex)
            {
                throw new java.lang.RuntimeException(ex);
            }
        }

        public virtual bool flush()
        {
            if (this._file == null)
                return false;
            try
            {
                // Syncing the descriptor asks the operating system to push already-written bytes
                // to the device; it returns false only when nothing is open.
                this._file.getFD().sync();
            }
            catch (java.lang.Exception ex)
            {
                throw new java.lang.RuntimeException(ex);
            }
            return true;
        }

        public virtual int read(byte[] data, int index, int length)
        {
            if (this._file == null)
                return 0;
            int num;
            try
            {
                // RandomAccessFile.read returns -1 at end of file and this passes it through, so
                // callers see -1 at end, 0 when not open or on error, otherwise the byte count.
                num = this._file.read(data, index, length);
            }
            catch (java.lang.Exception ex)
            {
                ex.printStackTrace();
                num = 0;
            }
            return num;
        }

        public virtual long getLength()
        {
            try
            {
                // An unopened stream reports 0, the same as an empty open file.
                long length = this._file != null ? this._file.length() : 0L;
                return length;
            }
            catch (java.lang.Exception ex)
            {
                throw new java.lang.RuntimeException(ex);
            }
        }

        public virtual bool write(byte[] data, int index, int length)
        {
            if (this._file == null)
                return false;
            try
            {
                // The write advances the file pointer by length, so consecutive calls append in
                // order.
                this._file.write(data, index, length);
                return true;
            }
            catch (java.lang.Exception ex)
            {
                ex.printStackTrace();
                return false;
            }
        }

        public virtual bool writeTo(int location, byte[] data, int index, int length)
        {
            if (this._file == null)
                return false;
            try
            {
                // The current pointer is saved and restored so that a patch at an absolute
                // location does not disturb sequential writing. Example: with the pointer at 100,
                // writeTo(10, data, 0, 4) writes bytes 10 to 13 and leaves the pointer at 100.
                long filePointer = this._file.getFilePointer();
                this._file.seek((long)location);
                this._file.write(data, index, length);
                this._file.seek(filePointer);
                return true;
            }
            catch (java.lang.Exception ex)
            {
                ex.printStackTrace();
                return false;
            }
        }

        public virtual string getPath()
        {
            return this._path;
        }

        public virtual long getPosition()
        {
            try
            {
                long filePointer = this._file != null ? this._file.getFilePointer() : 0L;
                return filePointer;
            }
            catch (java.lang.Exception ex)
            {
                throw new java.lang.RuntimeException(ex);
            }
        }

        public virtual void setPosition(long position)
        {
            try
            {
                if (this._file == null)
                    return;
                // RandomAccessFile allows seeking past the end; the length grows only when
                // something is then written.
                this._file.seek(position);
            }
            catch (java.lang.Exception ex)
            {
                throw new java.lang.RuntimeException(ex);
            }
        }
    }


    /// <summary>
    /// Java-style enum whose members carry both an ordinal and a separate assigned value: Read is
    /// ordinal 0 with value 1, Write is ordinal 1 with value 2.
    /// </summary>
    [Signature("Ljava/lang/Enum<Lfm/mitavik/FileStreamAccess;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class FileStreamAccess : java.lang.Enum
    {
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Enum | Modifiers.Final)]
        public static readonly FileStreamAccess Read;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Enum | Modifiers.Final)]
        public static readonly FileStreamAccess Write;
        /// <summary>
        /// The assigned value, distinct from the ordinal; getByAssignedValue maps it back to the
        /// member.
        /// </summary>
        private int value;
        private static java.util.Map lookup;
        private static FileStreamAccess[] _values;

        [Signature("(I)V")]
        private FileStreamAccess(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return this.value;
        }

        public static FileStreamAccess[] values()
        {
            // Returns a copy, so callers cannot alter the shared array that backs values().
            return FileStreamAccess._values.Clone() as FileStreamAccess[];
        }

        public static FileStreamAccess valueOf(string name)
        {
            // Java's Enum.valueOf throws IllegalArgumentException for a name that matches no
            // member, such as "read" in lower case.
            return (FileStreamAccess)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<FileStreamAccess>.Value, name);
        }

        public static FileStreamAccess getByAssignedValue(int value)
        {
            // Any value that is not assigned, for example 0 or 3, returns null from the map.
            return (FileStreamAccess)FileStreamAccess.lookup.get(java.lang.Integer.valueOf(value));
        }

        static FileStreamAccess()
        {
            FileStreamAccess.Read = new FileStreamAccess("Read", 0, 1);
            FileStreamAccess.Write = new FileStreamAccess("Write", 1, 2);
            FileStreamAccess._values = new FileStreamAccess[2]
            {
                FileStreamAccess.Read,
                FileStreamAccess.Write
            };
            // The map is filled after Read and Write exist, because EnumSet.allOf iterates the
            // constructed members; it ends up with keys 1 and 2.
            FileStreamAccess.lookup = new java.util.HashMap();
            java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<FileStreamAccess>.Value).iterator();
            while (iterator.hasNext())
            {
                FileStreamAccess fileStreamAccess = (FileStreamAccess)iterator.next();
                FileStreamAccess.lookup.put(java.lang.Integer.valueOf(fileStreamAccess.getAssignedValue()), fileStreamAccess);
            }
        }
    }


    /// <summary>
    /// Immutable pair of an algorithm name and a value, set only through the constructor; the
    /// static getters supply the lower-case algorithm names such as "sha-256" to pass in.
    /// </summary>
    public abstract class Fingerprint : java.lang.Object
    {
        private string _algorithm;
        private string _value;

        public virtual string getAlgorithm()
        {
            return this._algorithm;
        }

        public virtual string getValue()
        {
            return this._value;
        }

        public static string getSha256Algorithm()
        {
            return "sha-256";
        }

        public static string getSha1Algorithm()
        {
            return "sha-1";
        }

        public static string getMd5Algorithm()
        {
            return "md5";
        }

        private void setAlgorithm(string value)
        {
            this._algorithm = value;
        }

        private void setValue(string value)
        {
            this._value = value;
        }

        public Fingerprint(string algorithm, string value)
            : base()
        {
            this.setAlgorithm(algorithm);
            this.setValue(value);
        }

        public static string getMd2Algorithm()
        {
            return "md2";
        }

        public static string getSha224Algorithm()
        {
            return "sha-224";
        }

        public static string getSha384Algorithm()
        {
            return "sha-384";
        }

        public static string getSha512Algorithm()
        {
            return "sha-512";
        }
    }


    public class FirControlFrame : PayloadSpecificControlFrame
    {
        private FirEntry[] __entries;

        /// <summary>
        /// Passed to the base constructor as the feedback message type that marks a frame as FIR.
        /// </summary>
        public static int getRegisteredFeedbackMessageType()
        {
            return 4;
        }

        public FirControlFrame(DataBuffer buffer)
            : base(FirControlFrame.getRegisteredFeedbackMessageType(), buffer)
        {
            // The entry count is the feedback control information length divided by 8, rounded
            // down. Example: 20 bytes gives 2 entries and the last 4 bytes are ignored.
            int length = this.getFeedbackControlInformation().getLength();
            int count = length / FirEntry.getFixedPayloadLength();
            this.setEntries(new FirEntry[count]);
            // Parsing starts after the fixed header and the feedback payload header, and each
            // entry takes the next 8 bytes of the buffer.
            int offset = MediaControlFrame.getFixedHeaderLength() + FeedbackControlFrame.getFixedPayloadHeaderLength();
            for (int index = 0; index < count; ++index)
            {
                this.getEntries()[index] = new FirEntry(buffer.subset(offset, FirEntry.getFixedPayloadLength()));
                offset += FirEntry.getFixedPayloadLength();
            }
        }

        /// <summary>
        /// A null entry becomes a null array, which the array constructor turns into a frame with
        /// no entries.
        /// </summary>
        public FirControlFrame(FirEntry entry)
            : this(entry != null ? new FirEntry[1]{ entry } : null)
        {
        }

        public FirControlFrame(int sequenceNumber)
            : this(new FirEntry(sequenceNumber))
        {
        }

        public virtual void setEntries(FirEntry[] value)
        {
            // Null is replaced by an empty array so that getEntries and getEntry never see a null
            // field.
            if (value == null)
                value = new FirEntry[0];
            this.__entries = value;
        }

        public virtual FirEntry[] getEntries()
        {
            return this.__entries == null ? new FirEntry[0] : this.__entries;
        }

        /// <summary>
        /// The buffer is sized as both fixed headers plus 8 bytes per entry; with two entries that
        /// is the header lengths plus 16.
        /// </summary>
        public FirControlFrame(FirEntry[] entries)
            : base(FirControlFrame.getRegisteredFeedbackMessageType(), DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + FeedbackControlFrame.getFixedPayloadHeaderLength() + ArrayExtensions.getLength(entries) * FirEntry.getFixedPayloadLength()))
        {
            this.setEntries(new FirEntry[ArrayExtensions.getLength(entries)]);
            // Unlike the parsing constructor, this offset is relative to the feedback control
            // information, not to the start of the buffer.
            int offset = 0;
            int length = 0;
            int index = 0;
            while (index < ArrayExtensions.getLength(entries))
            {
                // Each slot spans the source entry's own buffer length, and the source bytes are
                // then written at the start of that slot, so the new entries read from the frame's
                // buffer rather than from the arguments.
                length = entries[index].getDataBuffer().getLength();
                this.getEntries()[index] = new FirEntry(this.getFeedbackControlInformation().subset(offset, length));
                this.getEntries()[index].getDataBuffer().write(entries[index].getDataBuffer(), 0);
                offset += length;
                ++index;
            }
        }

        public virtual FirEntry getEntry()
        {
            // Returns the first entry via Utility.firstOrDefault, which is used here for a frame
            // with no entries.
            return (FirEntry)Utility.firstOrDefault(this.getEntries());
        }

        public virtual void setEntry(FirEntry value)
        {
            // Replaces the whole entry array with just this one; it changes only the field, not
            // the frame's data buffer.
            this.setEntries(value != null ? new FirEntry[1]{ value } : null);
        }
    }

    public class FirEntry : java.lang.Object
    {
        private DataBuffer _dataBuffer;
        /// <summary>
        /// Initialised to -1 by the buffer constructor and reachable only through the internal
        /// accessors.
        /// </summary>
        private int _lastSequenceNumber;

        public FirEntry(int sequenceNumber)
            : this(sequenceNumber, 0L)
        {
        }

        public static int getFixedPayloadLength()
        {
            // Entry layout used below: a 32-bit synchronization source at offset 0 and a one-byte
            // sequence number at offset 4; the last 3 bytes are not touched by this class.
            return 8;
        }

        public FirEntry(DataBuffer dataBuffer)
            : base()
        {
            this.setLastSequenceNumber(-1);
            if (dataBuffer == null)
            {
                java.lang.Exception exception = new java.lang.Exception("DataBuffer cannot be null.");
                throw new java.lang.RuntimeException(exception);
            }
            else
            {
                // Shorter buffers are rejected with a RuntimeException, while longer ones are
                // accepted and kept whole.
                if (dataBuffer.getLength() < FirEntry.getFixedPayloadLength())
                {
                    java.lang.Exception exception = new java.lang.Exception(StringExtensions.concat("FirEntry DataBuffer must be at least ", IntegerExtensions.toString(java.lang.Integer.valueOf(FirEntry.getFixedPayloadLength())), " bytes."));
                    throw new java.lang.RuntimeException(exception);
                }
                else
                {
                    this.setDataBuffer(dataBuffer);
                }
            }
        }

        public virtual DataBuffer getDataBuffer()
        {
            return this._dataBuffer;
        }

        public virtual void setDataBuffer(DataBuffer value)
        {
            this._dataBuffer = value;
        }

        public virtual void setSequenceNumber(int value)
        {
            // Only one byte is stored, so the value is reduced modulo 256. Example: 300 is stored
            // as 44 and getSequenceNumber returns 44.
            this.getDataBuffer().write8(value % 256, 4);
        }

        public virtual void setSynchronizationSource(long value)
        {
            this.getDataBuffer().write32(value, 0);
        }

        /// <summary>
        /// Chains to the buffer constructor with a fresh 8-byte buffer, then writes both fields
        /// into it.
        /// </summary>
        public FirEntry(int sequenceNumber, long synchronizationSource)
            : this(DataBuffer.allocate(FirEntry.getFixedPayloadLength()))
        {
            this.setSequenceNumber(sequenceNumber);
            this.setSynchronizationSource(synchronizationSource);
        }

        public virtual int getSequenceNumber()
        {
            return this.getDataBuffer().read8(4);
        }

        internal virtual int getLastSequenceNumber()
        {
            return this._lastSequenceNumber;
        }

        internal virtual void setLastSequenceNumber(int value)
        {
            this._lastSequenceNumber = value;
        }

        public virtual long getSynchronizationSource()
        {
            return this.getDataBuffer().read32(0);
        }
    }


    public class FloatExtensions : java.lang.Object
    {
        public FloatExtensions()
            : base()
        {
        }

        public static string toString(java.lang.Float f)
        {
            return f.toString();
        }
    }


    /// <summary>
    /// Mutable box for a float that starts at 0 when built with the no-argument constructor.
    /// </summary>
    public class FloatHolder : java.lang.Object
    {
        private float _value;

        public virtual void setValue(float value)
        {
            this._value = value;
        }

        public FloatHolder()
            : base()
        {
        }

        public FloatHolder(float value)
            : base()
        {
            this.setValue(value);
        }

        public virtual float getValue()
        {
            return this._value;
        }
    }
}
