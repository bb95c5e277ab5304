namespace valmebex.mitavik.ivf
{
    /// <summary>
    /// Writes VP8/VP9 frames to an IVF file: a 32-byte header ("DKIF", version 0, header size,
    /// FourCC, width, height, time base 90000/1, frame count) and, per frame, a 12-byte header
    /// (frame size, 64-bit timestamp) followed by the frame. Width, height, FourCC and frame count
    /// are known only once frames arrive, so they are filled in when the header is updated.
    /// </summary>
    public class VideoRecorder : valmebex.mitavik.VideoRecorder
    {
        private const int headerSize = 32;
        private int _frameCount;
        private int _width;
        private int _height;
        private string _fourCc = "VP80";

        public VideoRecorder(string path)
            : base(path)
        {
        }

        protected internal override void doWriteHeader()
        {
            DataBufferStream header = new DataBufferStream(headerSize, true);
            header.writeBytes(global::valmebex.Encoding.getAscii().getBytes("DKIF"));
            header.write16(0);
            header.write16(headerSize);
            header.writeBytes(global::valmebex.Encoding.getAscii().getBytes(_fourCc));
            header.write16(_width);
            header.write16(_height);
            header.write32(90000L);
            header.write32(1L);
            header.write32(_frameCount);
            header.write32(0L);
            if ((object)getFile() == null)
            {
                return;
            }
            getFileStream().write(header.getBuffer().toArray());
        }

        protected internal override void doUpdateHeader()
        {
            if ((object)getFile() == null)
            {
                return;
            }
            getFileStream().writeTo(8, global::valmebex.Encoding.getAscii().getBytes(_fourCc));
            getFileStream().write16To(12, _width);
            getFileStream().write16To(14, _height);
            getFileStream().write32To(24, _frameCount);
        }

        protected internal override bool doWrite(MediaBuffer mb, long presentationTimestamp)
        {
            VideoBuffer buffer = (VideoBuffer)mb;
            DataBuffer data = buffer.getDataBuffer();
            if (data == null || data.getLength() == 0)
            {
                return false;
            }
            _width = buffer.getWidth();
            _height = buffer.getHeight();
            VideoFormat format = (VideoFormat)buffer.getFormat();
            if (format != null && format.getIsVp9())
            {
                _fourCc = "VP90";
            }
            getFileStream().write32(data.getLength());
            getFileStream().write32(presentationTimestamp & 0xFFFFFFFFL);
            getFileStream().write32((presentationTimestamp >> 32) & 0xFFFFFFFFL);
            getFileStream().write(data.toArray());
            _frameCount++;
            return true;
        }
    }
}
