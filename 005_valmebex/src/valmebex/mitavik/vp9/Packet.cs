/*
 * Parses and builds the descriptor bytes that come before a VP9 payload in a packet. wrap reads
 * the descriptor bit by bit from a big-endian stream. It keeps the flags and picture ID, skips the
 * layer, reference and scalability fields, and takes the bytes after the descriptor as the
 * payload. Going the other way, getBuffer builds the header from the flag fields the first time it
 * is called, caches it in _header, and returns it joined with the payload. Both paths share the
 * plain getters and setters.
 */
namespace valmebex.mitavik.vp9
{
    using System;

    internal class Packet
    {
        private bool _endOfLayerFrame;
        private bool _extendedPictureID;
        private bool _flexibleMode;
        /// <summary>
        /// Built lazily by getBuffer and never cleared by any setter, so flag changes made after
        /// the first getBuffer call do not reach the cached header.
        /// </summary>
        private valmebex.mitavik.DataBuffer _header;
        private bool _interPicturePredictedLayerFrame;
        private bool _layerIndicesPresent;
        /// <summary>
        /// Holds the bytes after the descriptor when parsed, or the caller's data when the packet
        /// is built.
        /// </summary>
        private valmebex.mitavik.DataBuffer _payload;
        /// <summary>
        /// Holds a 7-bit or 15-bit ID, depending on _extendedPictureID; the 15-bit maximum of 32767
        /// still fits in a short.
        /// </summary>
        private short _pictureID;
        private bool _pictureIDPresent;
        private bool _scalabilityStructurePresent;
        private bool _startOfLayerFrame;

        private static Packet extractV00(valmebex.mitavik.DataBuffer packetBuffer, valmebex.mitavik.DataBufferStream stream)
        {
            Packet packet = new Packet();
            packet.setPictureIDPresent(stream.read1());
            packet.setInterPicturePredictedLayerFrame(stream.read1());
            packet.setLayerIndicesPresent(stream.read1());
            packet.setFlexibleMode(stream.read1());
            packet.setStartOfLayerFrame(stream.read1());
            packet.setEndOfLayerFrame(stream.read1());
            packet.setScalabilityStructurePresent(stream.read1());
            stream.nextByte();
            if (packet.getPictureIDPresent())
            {
                packet.setExtendedPictureID(stream.read1());
                if (packet.getExtendedPictureID())
                {
                    packet.setPictureID((short) stream.read15());
                }
                else
                {
                    packet.setPictureID((short) stream.read7());
                }
            }
            if (packet.getLayerIndicesPresent())
            {
                if (packet.getFlexibleMode())
                {
                    stream.read3();
                    stream.read1();
                    stream.read3();
                    stream.read1();
                }
                else
                {
                    stream.read8();
                    stream.read8();
                }
            }
            if (packet.getInterPicturePredictedLayerFrame() && packet.getFlexibleMode())
            {
                int more;
                do
                {
                    stream.read7();
                    more = stream.read1() ? 1 : 0;
                }
                while (more != 0);
            }
            if (packet.getScalabilityStructurePresent())
            {
                int spatialLayerCount = stream.read3() + 1;
                bool resolutionPresent = stream.read1();
                int temporalLayerCount = stream.read4() + 1;
                if (resolutionPresent)
                {
                    for (int i = 0; i < spatialLayerCount; i++)
                    {
                        stream.read16();
                        stream.read16();
                    }
                }
                for (int j = 0; j < temporalLayerCount; j++)
                {
                    stream.read3();
                    stream.read1();
                    int referenceCount = stream.read2();
                    stream.nextByte();
                    for (int k = 0; k < referenceCount; k++)
                    {
                        stream.read8();
                    }
                }
            }
            packet.setPayload(packetBuffer.subset(stream.getPosition()));
            return packet;
        }

        /// <summary>
        /// Reads the descriptor from the stream's current position in the order below. Each group
        /// of fields adds up to whole bytes, so the stream sits on a byte boundary when the payload
        /// is cut off at the end.
        /// </summary>
        private static Packet extractV02(valmebex.mitavik.DataBuffer packetBuffer, valmebex.mitavik.DataBufferStream stream)
        {
            Packet packet = new Packet();
            // The first byte holds these seven flags in order, plus one trailing bit that is read
            // and dropped.
            packet.setPictureIDPresent(stream.read1());
            packet.setInterPicturePredictedLayerFrame(stream.read1());
            packet.setLayerIndicesPresent(stream.read1());
            packet.setFlexibleMode(stream.read1());
            packet.setStartOfLayerFrame(stream.read1());
            packet.setEndOfLayerFrame(stream.read1());
            packet.setScalabilityStructurePresent(stream.read1());
            stream.read1();
            // When the ID is present, its first bit picks the width: set means 15 more bits (two
            // bytes in all), clear means 7 (one byte).
            if (packet.getPictureIDPresent())
            {
                packet.setExtendedPictureID(stream.read1());
                if (packet.getExtendedPictureID())
                {
                    packet.setPictureID((short) stream.read15());
                }
                else
                {
                    packet.setPictureID((short) stream.read7());
                }
            }
            // The layer index fields are read only to advance the stream; outside flexible mode
            // one extra byte follows them.
            if (packet.getLayerIndicesPresent())
            {
                stream.read3();
                stream.read1();
                stream.read3();
                stream.read1();
                if (!packet.getFlexibleMode())
                {
                    stream.read8();
                }
            }
            // In flexible mode a predicted frame carries a chain of one-byte entries whose last
            // bit says whether another follows; for example, entries ending in 1, 1, 0 mean three
            // bytes are read.
            if (packet.getInterPicturePredictedLayerFrame() && packet.getFlexibleMode())
            {
                int more;
                do
                {
                    stream.read7();
                    more = stream.read1() ? 1 : 0;
                }
                while (more != 0);
            }
            if (packet.getScalabilityStructurePresent())
            {
                // The count is stored minus one, so 0 means one spatial layer and 7 means eight.
                int spatialLayerCount = stream.read3() + 1;
                bool resolutionPresent = stream.read1();
                bool groupPresent = stream.read1();
                // The three bits after the two flags must be zero; any other value aborts the
                // parse with a RuntimeException that wraps the message.
                if (stream.read3() != 0)
                {
                    java.lang.Exception a = new java.lang.Exception("VP9 RTP Scalability Structure failed sanity check for spec version 02.");
                    throw new java.lang.RuntimeException(a);
                }
                if (resolutionPresent)
                {
                    // Each spatial layer adds two 16-bit values, so two layers skip eight bytes.
                    for (int i = 0; i < spatialLayerCount; i++)
                    {
                        stream.read16();
                        stream.read16();
                    }
                }
                if (groupPresent)
                {
                    // Each group is its 3-, 1- and 2-bit fields padded to a byte by nextByte,
                    // followed by as many one-byte entries as the 2-bit count says; two groups
                    // with counts 1 and 0 take three bytes.
                    int groupCount = stream.read8();
                    for (int j = 0; j < groupCount; j++)
                    {
                        stream.read3();
                        stream.read1();
                        int referenceCount = stream.read2();
                        stream.nextByte();
                        for (int k = 0; k < referenceCount; k++)
                        {
                            stream.read8();
                        }
                    }
                }
            }
            // The subset starts at the stream's current position within packetBuffer, so it holds
            // everything after the descriptor.
            packet.setPayload(packetBuffer.subset(stream.getPosition()));
            return packet;
        }

        /// <summary>
        /// Generates the header only when none is cached, then appends the payload to it. wrap
        /// never sets a header, so a parsed packet has its header rebuilt from the parsed flags.
        /// </summary>
        public virtual valmebex.mitavik.DataBuffer getBuffer()
        {
            if (this.getHeader() == null)
            {
                this.generateHeader();
            }
            return this.getHeader().append(this.getPayload());
        }

        public virtual bool getEndOfLayerFrame()
        {
            return this._endOfLayerFrame;
        }

        public virtual bool getExtendedPictureID()
        {
            return this._extendedPictureID;
        }

        public virtual int getFixedHeaderLength()
        {
            return 1;
        }

        public virtual bool getFlexibleMode()
        {
            return this._flexibleMode;
        }

        public virtual valmebex.mitavik.DataBuffer getHeader()
        {
            return this._header;
        }

        /// <summary>
        /// Example: with a picture ID present and extended, this is 1 + 2 = 3 bytes.
        /// </summary>
        public virtual int getHeaderLength()
        {
            return (this.getFixedHeaderLength() + this.getVariableHeaderLength());
        }

        public virtual bool getInterPicturePredictedLayerFrame()
        {
            return this._interPicturePredictedLayerFrame;
        }

        public virtual bool getLayerIndicesPresent()
        {
            return this._layerIndicesPresent;
        }

        public virtual valmebex.mitavik.DataBuffer getPayload()
        {
            return this._payload;
        }

        public virtual short getPictureID()
        {
            return this._pictureID;
        }

        public virtual bool getPictureIDPresent()
        {
            return this._pictureIDPresent;
        }

        /// <summary>
        /// Always false, so bit 7 of a generated header is clear.
        /// </summary>
        public virtual bool getReservedBit()
        {
            return false;
        }

        public virtual bool getScalabilityStructurePresent()
        {
            return this._scalabilityStructurePresent;
        }

        public virtual bool getStartOfLayerFrame()
        {
            return this._startOfLayerFrame;
        }

        /// <summary>
        /// Allocates getHeaderLength bytes and writes the flags into byte 0, bits 0 to 7, in the
        /// same order extractV02 reads them.
        /// </summary>
        private void generateHeader()
        {
            this.setHeader(valmebex.mitavik.DataBuffer.allocate(this.getHeaderLength()));
            this.getHeader().write1(this.getPictureIDPresent(), 0, 0);
            this.getHeader().write1(this.getInterPicturePredictedLayerFrame(), 0, 1);
            this.getHeader().write1(this.getLayerIndicesPresent(), 0, 2);
            this.getHeader().write1(this.getFlexibleMode(), 0, 3);
            this.getHeader().write1(this.getStartOfLayerFrame(), 0, 4);
            this.getHeader().write1(this.getEndOfLayerFrame(), 0, 5);
            this.getHeader().write1(this.getScalabilityStructurePresent(), 0, 6);
            this.getHeader().write1(this.getReservedBit(), 0, 7);
        }

        public virtual int getVariableHeaderLength()
        {
            // Counts one byte for a present picture ID and one more for the extended form, giving
            // 0, 1 or 2.
            return (((!this.getPictureIDPresent()) ? 0 : 1) + ((!this.getExtendedPictureID()) ? 0 : 1));
        }

        /// <summary>
        /// Sets big-endian order on the stream's buffer before any read, so multi-bit fields such
        /// as the 15-bit picture ID are read most significant bit first.
        /// </summary>
        public static Packet wrap(valmebex.mitavik.DataBuffer packetBuffer)
        {
            valmebex.mitavik.DataBufferStream stream = new valmebex.mitavik.DataBufferStream(packetBuffer);
            stream.getBuffer().setLittleEndian(false);
            return extractV02(packetBuffer, stream);
        }

        public Packet()
        {
        }

        /// <summary>
        /// Only the payload and the start flag are set; every other flag stays false, so a
        /// generated header is just the single flag byte.
        /// </summary>
        public Packet(valmebex.mitavik.DataBuffer payload, bool startOfLayerFrame)
        {
            this.setPayload(payload);
            this.setStartOfLayerFrame(startOfLayerFrame);
        }

        public virtual void setEndOfLayerFrame(bool value)
        {
            this._endOfLayerFrame = value;
        }

        public virtual void setExtendedPictureID(bool value)
        {
            this._extendedPictureID = value;
        }

        public virtual void setFlexibleMode(bool value)
        {
            this._flexibleMode = value;
        }

        private void setHeader(valmebex.mitavik.DataBuffer value)
        {
            this._header = value;
        }

        public virtual void setInterPicturePredictedLayerFrame(bool value)
        {
            this._interPicturePredictedLayerFrame = value;
        }

        public virtual void setLayerIndicesPresent(bool value)
        {
            this._layerIndicesPresent = value;
        }

        public virtual void setPayload(valmebex.mitavik.DataBuffer value)
        {
            this._payload = value;
        }

        public virtual void setPictureID(short value)
        {
            int pictureID = value;
            this._pictureID = (short) pictureID;
        }

        public virtual void setPictureIDPresent(bool value)
        {
            this._pictureIDPresent = value;
        }

        public virtual void setScalabilityStructurePresent(bool value)
        {
            this._scalabilityStructurePresent = value;
        }

        public virtual void setStartOfLayerFrame(bool value)
        {
            this._startOfLayerFrame = value;
        }
    }
}
