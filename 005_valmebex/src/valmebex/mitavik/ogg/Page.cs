/*
 * Builds the byte image of a single Ogg page from its flags, granule position, serial and sequence
 * numbers, and payload. Setters fill the fields in any order. getBytes then assembles the 27-byte
 * fixed header, one lacing value per 255-byte segment and the payload, and patches in a CRC
 * computed over the finished page. The CRC table is filled once by the static constructor and
 * shared by every instance, and payloads that would need more than 255 segments are rejected.
 */
using valmebex.mitavik;
using System;
using System.Text;
using java.lang;

namespace valmebex.mitavik.ogg
{
    /// <summary>
    /// Represents an Ogg bitstream page.
    /// </summary>
    public class Page : java.lang.Object
    {
        private int _absoluteGranulePosition;
        private bool _beginningOfStream;
        private bool _continuedPacket;
        /// <summary>
        /// Lookup table for the table-driven CRC, with one entry per possible byte value; only the
        /// static constructor writes it.
        /// </summary>
        private static int[] _crcLookup = new int[256];
        private bool _endOfStream;
        private byte[] _payload;
        private int _sequenceNumber;
        private int _streamSerialNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="Page" /> class.
        /// </summary>
        public Page()
 : base()
        {
            // A new page starts with stream serial number 1 unless a caller sets another.
            this.setStreamSerialNumber(1);
            return;
        }

        public virtual void setPayload(byte[] value)
        {
            this._payload = value;
            return;
        }

        public virtual void setAbsoluteGranulePosition(int value)
        {
            this._absoluteGranulePosition = value;
            return;
        }

        public virtual void setSequenceNumber(int value)
        {
            this._sequenceNumber = value;
            return;
        }

        public virtual void setStreamSerialNumber(int value)
        {
            this._streamSerialNumber = value;
            return;
        }

        public virtual byte[] getBytes()
        {
            // Flag bits from PageHeaderType are ORed together, so a page that is both first and
            // last gets 2 | 4 = 6.
            var headerType = 0;
            if (this.getContinuedPacket())
            {
                headerType |= PageHeaderType.getIsContinued();
            }
            if (this.getBeginningOfStream())
            {
                headerType |= PageHeaderType.getFirstPage();
            }
            if (this.getEndOfStream())
            {
                headerType |= PageHeaderType.getLastPage();
            }
            var segmentCount = 0;
            // 27 is the fixed header size written below: 4 magic bytes, version, header type, 8
            // granule bytes, then serial, sequence and checksum at 4 bytes each, and the segment
            // count.
            var pageLength = 27;
            if (this.getPayload() != null)
            {
                // Adding one before dividing gives a payload that is an exact multiple of 255 a
                // final zero lacing value. For example, 255 bytes gives ceil(256/255) = 2 segments
                // (255 and 0), 254 bytes gives 1, and an empty array gives a single segment of 0.
                segmentCount = (int)MathAssistant.ceil((double)(ArrayExtensions.getLength(this.getPayload()) + 1) / 255.0);
                // The count is written in one byte, so 255 is the limit; that allows at most 65024
                // payload bytes, while 65025 gives ceil(65026/255) = 256 and throws.
                if (segmentCount > 255)
                {
                    var exception = new java.lang.Exception("Payload exceeds Ogg page limits, and Ogg page-splitting is not currently supported.");
                    throw new RuntimeException(exception);
                }
                pageLength += segmentCount + ArrayExtensions.getLength(this.getPayload());
            }
            var dataBufferStream = new DataBufferStream(pageLength, true);
            dataBufferStream.writeBytes(Encoding.getUTF8().getBytes("OggS"));
            dataBufferStream.write8(0);
            dataBufferStream.write8(headerType);
            dataBufferStream.write64(this.getAbsoluteGranulePosition());
            dataBufferStream.write32(this.getStreamSerialNumber());
            dataBufferStream.write32(this.getSequenceNumber());
            // Remembers where the checksum goes so it can be patched after the whole page is
            // written.
            var position = dataBufferStream.getPosition();
            // Zero placeholder; the checksum is computed over the page while this field still
            // holds zero.
            dataBufferStream.write32(0L);
            dataBufferStream.write8(segmentCount);
            if (this.getPayload() != null)
            {
                var length = ArrayExtensions.getLength(this.getPayload());
                for (var i = 0; i < segmentCount; i++)
                {
                    // Each segment takes up to 255 of the remaining bytes; with 300 bytes the
                    // values are 255 then 45.
                    var lacingValue = MathAssistant.min(255, length);
                    dataBufferStream.write8(lacingValue);
                    length -= lacingValue;
                }
                dataBufferStream.writeBytes(this.getPayload());
            }
            // Rewinds to the checksum field so the write below overwrites the placeholder instead
            // of appending.
            dataBufferStream.setPosition(position);
            // The CRC covers the buffer's data from its index over its length, which at this point
            // holds the complete page.
            dataBufferStream.write32(Page.calculateChecksum(dataBufferStream.getBuffer().getData(), dataBufferStream.getBuffer().getIndex(), dataBufferStream.getBuffer().getLength()));
            return dataBufferStream.getBuffer().toArray();
        }

        public virtual void setBeginningOfStream(bool value)
        {
            this._beginningOfStream = value;
            return;
        }

        public virtual bool getContinuedPacket()
        {
            return this._continuedPacket;
        }

        public virtual bool getBeginningOfStream()
        {
            return this._beginningOfStream;
        }

        public virtual bool getEndOfStream()
        {
            return this._endOfStream;
        }

        public virtual byte[] getPayload()
        {
            return this._payload;
        }

        public virtual int getAbsoluteGranulePosition()
        {
            return this._absoluteGranulePosition;
        }

        public virtual int getStreamSerialNumber()
        {
            return this._streamSerialNumber;
        }

        public virtual int getSequenceNumber()
        {
            return this._sequenceNumber;
        }

        private static int calculateChecksum(byte[] data, int offset, int length)
        {
            var crc = 0;
            var end = offset + length;
            while (offset < end)
            {
                // The top byte of the running CRC XOR the next data byte selects a table entry,
                // which is XORed into the CRC shifted left one byte; the CRC starts at 0.
                crc = crc << 8 ^ Page._crcLookup[crc >> 24 & 255 ^ data[offset]];
                offset++;
            }
            return crc;
        }

        public virtual void setContinuedPacket(bool value)
        {
            this._continuedPacket = value;
            return;
        }

        public virtual void setEndOfStream(bool value)
        {
            this._endOfStream = value;
            return;
        }

        static Page()
        {
            // Each entry i is the CRC of byte i placed in the top 8 bits: eight shift steps,
            // XORing in the polynomial 79764919 whenever the top bit is set before the shift.
            for (var i = 0; i < ArrayExtensions.getLength(Page._crcLookup); i++)
            {
                var crc = i << 24;
                for (var j = 0; j < 8; j++)
                {
                    // Tests bit 31; the int is widened to long, so a negative crc still shows its
                    // top bit here.
                    if ((crc & 2147483648L) != 0L)
                    {
                        crc = (crc << 1) ^ 79764919;
                    }
                    else
                    {
                        crc <<= 1;
                    }
                }
                Page._crcLookup[i] = crc & -1;
            }
            return;
        }
    }
}
