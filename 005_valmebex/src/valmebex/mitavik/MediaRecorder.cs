/*
 * Writes timestamped media buffers to a file, while subclasses supply the container format through
 * doWriteHeader, doWrite and doUpdateHeader. open() picks a file name that does not exist yet,
 * opens it for writing through a little-endian FileAssistant and writes the header. write() shifts
 * each timestamp so the first written buffer starts at 0, hands the buffer to doWrite and flushes
 * once more than 102400 bytes have gone through. close() lets the subclass update the header
 * before the file is closed. Calls must come in the order open, write, close, and write refuses to
 * run whenever _file is null.
 */
namespace valmebex.mitavik {

    [IKVM.Attributes.SignatureAttribute("<TBuffer:Lfm/mitavik/MediaBuffer<TTFormat;TTBuffer;>;TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;>Ljava/lang/Object;")]
    public abstract class MediaRecorder : java.lang.Object
    {/*
        class MediaRecorder*/
        [IKVM.Attributes.SignatureAttribute("TTFormat;")]
        private global::valmebex.mitavik.MediaFormat __format;

        /// <summary>
        /// The requested path. open() may write to a numbered variant instead, but this field and
        /// getPath keep the requested name.
        /// </summary>
        private string __path;

        /// <summary>
        /// Timestamp of the first buffer written. -1 means no buffer has been written yet.
        /// </summary>
        private long _basePresentationTimestamp;

        /// <summary>
        /// The open output file. It is null before open and after close, and write checks it to
        /// decide whether it can proceed.
        /// </summary>
        private global::valmebex.mitavik.FileStream _file;

        /// <summary>
        /// Little-endian writer over _file, created by open() and exposed to subclasses through
        /// getFileStream.
        /// </summary>
        private global::valmebex.mitavik.FileAssistant _fileStream;

        /// <summary>
        /// Flush threshold in bytes, set to 102400 by the constructor.
        /// </summary>
        private int _flushEvery;

        /// <summary>
        /// Set by open(). close() does not clear it, so after a close it still reads true and write
        /// reports that the file was closed.
        /// </summary>
        private bool _wasOpened;

        /// <summary>
        /// Bytes counted since the last flush, taken from the data length of each successfully
        /// written buffer.
        /// </summary>
        private long _writtenSinceLastFlush;

        /// <summary>
        /// Called by close() while the file is still open, just before it is closed.
        /// </summary>
        protected internal abstract void doUpdateHeader();

        /// <summary>
        /// Called by open() once the file and FileAssistant are ready and before the recorder is
        /// marked opened. An exception here makes open() log the error and report failure.
        /// </summary>
        protected internal abstract void doWriteHeader();

        /// <summary>
        /// Receives the buffer and its timestamp relative to the first written buffer. Returning
        /// false keeps the bytes out of the flush count and makes write return false.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(TTBuffer;J)Z")]
        protected internal abstract bool doWrite(global::valmebex.mitavik.MediaBuffer mb, long l);

        [IKVM.Attributes.LineNumberTableAttribute((ushort) 65)]
        protected internal virtual global::valmebex.mitavik.FileStream getFile()
        {/*
        access=protected
        name=getFile
        sig=()Lfm/mitavik/FileStream;*/

            return _file;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 103, (byte) 162, (byte) 104 })]
        protected internal virtual void setFile(global::valmebex.mitavik.FileStream value)
        {/*
        access=protected
        name=setFile
        sig=(Lfm/mitavik/FileStream;)V*/

            _file = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort) 110)]
        protected internal virtual bool getWasOpened()
        {/*
        access=protected
        name=getWasOpened
        sig=()Z*/

            return _wasOpened;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort) 101)]
        public virtual string getPath()
        {/*
        name=getPath
        sig=()Ljava/lang/String;*/

            return __path;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 100, (byte) 66, (byte) 104 })]
        protected internal virtual void setFileStream(global::valmebex.mitavik.FileAssistant value)
        {/*
        access=protected
        name=setFileStream
        sig=(Lfm/mitavik/FileAssistant;)V*/
                    
            _fileStream = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort) 74)]
        protected internal virtual global::valmebex.mitavik.FileAssistant getFileStream()
        {/*
        access=protected
        name=getFileStream
        sig=()Lfm/mitavik/FileAssistant;*/
                    
            return _fileStream;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 98, (byte) 97, (byte) 67, (byte) 104 })]
        protected internal virtual void setWasOpened(bool value)
        {/*
        access=protected
        name=setWasOpened
        sig=(Z)V*/
                    
            int opened = (int) (value ? 1 : 0);
            _wasOpened = opened != 0;
        }

        /// <summary>
        /// Does nothing when no file is set, so calling it twice, or before open, has no effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 136, (byte) 66, (byte) 105, (byte) 103, (byte) 108, (byte) 138 })]
        public virtual void close()
        {/*
        name=close
        sig=()V
        throws=Ljava/io/IOException;*/

            if ((object) getFile() != null)
            {
                doUpdateHeader();
                getFile().close();
                // Clearing the field makes later writes log an error instead of using a closed
                // stream.
                setFile(null);
            }
        }

        [IKVM.Attributes.SignatureAttribute("()TTFormat;")]
        [IKVM.Attributes.LineNumberTableAttribute((ushort) 83)]
        public virtual global::valmebex.mitavik.MediaFormat getFormat()
        {/*
        name=getFormat
        sig=()TTFormat;*/

            return __format;
        }

        /// <summary>
        /// Reports whether the last open succeeded. It stays true after close().
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort) 92)]
        public virtual bool getOpened()
        {/*
        name=getOpened
        sig=()Z*/

            return this.getWasOpened();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 112, (byte) 66, (byte) 105, (byte) 104, (byte) 108, (byte) 105, (byte) 105, (byte) 104 })]
        public MediaRecorder(string path)
        {/*
        name=<init>
        sig=(Ljava/lang/String;)V*/

            __format = null;
            _flushEvery = 102400;
            _writtenSinceLastFlush = 0L;
            // -1 marks that no base timestamp has been taken yet. write replaces it with the first
            // timestamp it sees.
            _basePresentationTimestamp = -1L;
            __path = path;
        }

        /// <summary>
        /// Failures are logged rather than thrown, so callers have to check getOpened afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 109, (byte) 162, (byte) 114, (byte) 115, (byte) 125, (byte) 127, (byte) 1, (byte) 255, (byte) 4, (byte) 61, (byte) 234, (byte) 69, (byte) 113, (byte) 114, (byte) 109, (byte) 103, (byte) 255, (byte) 0, (byte) 69, (byte) 227, (byte) 61, (byte) 99, (byte) 109, (byte) 136 })]
        public virtual void open()
        {/*
        name=open
        sig=()V*/

            try
            {
                this.setFile(new global::valmebex.mitavik.FileStream(this.getPath()));
                int suffix = 1;
                // Tries the requested path first, then name-1.ext, name-2.ext and so on until a
                // name is free. With rec.bin and rec-1.bin already present, the file chosen is
                // rec-2.bin.
                while (true)
                {
                    if (!this.getFile().exists())
                    {
                        break;
                    }

                    // Each candidate is built from the original path, not from the previous
                    // candidate, so a new suffix replaces the old one instead of piling up.
                    string extension = global::java.lang.String.instancehelper_substring(this.getPath(), global::valmebex.StringExtensions.lastIndexOf(this.getPath(), "."));
                    // baseName is the path without its last dot and what follows it, for example
                    // rec from rec.bin.
                    string baseName = global::valmebex.StringExtensions.substring(this.getPath(), 0, global::valmebex.StringExtensions.getLength(this.getPath()) - global::valmebex.StringExtensions.getLength(extension));
                    this.setFile(new global::valmebex.mitavik.FileStream(global::valmebex.StringExtensions.format("{0}-{1}{2}", (object) baseName, (object) global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(suffix)), (object) extension)));
                    suffix++;
                }

                this.getFile().open(global::valmebex.mitavik.FileStreamAccess.Write);
                this.setFileStream(new global::valmebex.mitavik.FileAssistant(this.getFile()));
                // All binary values written through the assistant use little-endian byte order.
                this.getFileStream().setLittleEndian(true);
                this.doWriteHeader();
                // The recorder is marked opened only after the header is written, so a failure
                // while writing the header leaves the flag false.
                this.setWasOpened(true);
            }
            catch (System.Exception caught)
            {
                // Only failures that map to a Java exception are caught and logged. Anything else
                // is rethrown unchanged.
                global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((object) exception == null)
                {
                    throw;
                }

                global::valmebex.mitavik.Log.error("Recorder cannot open file.", exception);
                this.setWasOpened(false);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(TTBuffer;J)Z")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 93, (byte) 66, (byte) 108, (byte) 107, (byte) 136, (byte) 113, (byte) 100, (byte) 122, (byte) 112, (byte) 109, (byte) 169, (byte) 131, (byte) 119, (byte) 105, (byte) 143, (byte) 141, (byte) 103 })]
        public virtual bool write(global::valmebex.mitavik.MediaBuffer buffer, long presentationTimestamp)
        {/*
        name=write
        sig=(TTBuffer;J)Z
        throws=Ljava/io/IOException;*/

            if ((object) this.getFile() != null)
            {
                // The first call fixes the base. For example, a first timestamp of 90000 followed
                // by 93000 gives doWrite 0 and then 3000.
                if (this._basePresentationTimestamp == -1L)
                {
                    this._basePresentationTimestamp = presentationTimestamp;
                }
                
                int written = (int) (this.doWrite(buffer, presentationTimestamp - this._basePresentationTimestamp) ? 1 : 0);
                if (written != 0)
                {
                    this._writtenSinceLastFlush += buffer.getDataBuffer().getLength();
                    // The test is strictly greater. Ten 10240-byte buffers total 102400 and do not
                    // flush; the eleventh brings the count to 112640, which triggers a flush and a
                    // reset to 0.
                    if (this._writtenSinceLastFlush > this._flushEvery)
                    {
                        this.getFile().flush();
                        this._writtenSinceLastFlush = 0L;
                    }
                }
                
                return written != 0;
            }

            // Reached when no file is set. The message tells apart a file that was closed from one
            // that was never opened successfully.
            string message = global::valmebex.StringExtensions.concat("Cannot write to ", this.__path, ".");
            if (this.getWasOpened())
            {
                message = global::valmebex.StringExtensions.concat(message, " The file was closed.");
            }
            else
            {
                message = global::valmebex.StringExtensions.concat(message, " The file must be opened first.");
            }

            global::valmebex.mitavik.Log.error(message);
            return false;
        }
    }
}
