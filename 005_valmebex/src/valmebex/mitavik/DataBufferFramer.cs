/*
 * Collects incoming bytes and splits them into frames whose length is decided by a caller-supplied
 * function. Bytes are appended with write into one internal buffer, and read returns one complete
 * frame at a time from the unread region. The constructor takes a 4096-byte buffer from the shared
 * DataBufferPool, and destroy hands it back. When read finds no complete frame, it compacts the
 * unread bytes to the front. When write lacks room, it doubles the buffer size.
 */
using System;
using System.Security.Cryptography;
using valmebex.mitavik;

namespace valmebex.mitavik
{
    public class DataBufferFramer : java.lang.Object {
        /// <summary>
        /// The unread bytes always lie between __readIndex and __writeIndex; write appends at
        /// __writeIndex and read consumes from __readIndex.
        /// </summary>
        private DataBuffer __dataBuffer;
        private int __readIndex;
        private int __writeIndex;
        public virtual int getAvailableLength() {
            return __writeIndex - __readIndex;
        }
        public virtual DataBuffer getAvailableDataBuffer() {
            return __dataBuffer.subset(__readIndex, getAvailableLength());
        }
        public DataBufferFramer() {
            this.__readIndex = 0;
            this.__writeIndex = 0;
            this.__dataBuffer = DataBufferPool.getInstance().take(4096);
        }
        public virtual void destroy() {
            this.__dataBuffer.free();
        }
        public virtual int getFootprint() {
            return this.__dataBuffer.getLength();
        }
        public virtual string getHexString() {
            return this.__dataBuffer.subset(this.__readIndex, this.getAvailableLength()).toHexString();
        }
        /// <summary>
        /// The function receives every unread byte and returns a length; a frame is returned only
        /// if that length is positive and no larger than what is buffered. Otherwise it returns
        /// null, and the caller should write more data and try again.
        /// </summary>
        public virtual DataBuffer read(IFunction1 getFrameLength) {
            if (this.getAvailableLength() > 0) {
                int frameLength = ((java.lang.Integer)getFrameLength.invoke(this.getAvailableDataBuffer())).intValue();
                if (frameLength > 0 && frameLength <= this.getAvailableLength()) {
                    DataBuffer frame = this.__dataBuffer.subset(this.__readIndex, frameLength);
                    this.__readIndex += frameLength;
                    return (DataBuffer)frame;
                }
            }
            // Reached only when no frame was returned, so unread bytes are copied to the start of
            // a fresh buffer of the same size; e.g. read 100, write 150 becomes read 0, write 50.
            if (this.__readIndex > 0) {
                DataBuffer newDataBuffer = DataBufferPool.getInstance().take(this.__dataBuffer.getLength());
                newDataBuffer.write(this.getAvailableDataBuffer());
                this.__dataBuffer.free();
                this.__dataBuffer = newDataBuffer;
                this.__writeIndex -= this.__readIndex;
                this.__readIndex = 0;
            }
            return (DataBuffer)null;
        }
        public virtual void write(DataBuffer dataBuffer) {
            while (true) {
                // Doubles the buffer until the new data fits, so with 4096 bytes, writeIndex 4000
                // and 200 incoming bytes, one pass grows it to 8192.
                if (this.__writeIndex + dataBuffer.getLength() > this.__dataBuffer.getLength()) {
                    DataBuffer newDataBuffer = DataBuffer.allocate(this.__dataBuffer.getLength() * 2);
                    newDataBuffer.write(this.__dataBuffer);
                    this.__dataBuffer.free();
                    this.__dataBuffer = newDataBuffer;
                }
                else {
                    break;
                }
            }
            this.__dataBuffer.write(dataBuffer, this.__writeIndex);
            this.__writeIndex += dataBuffer.getLength();
        }
    }
}
