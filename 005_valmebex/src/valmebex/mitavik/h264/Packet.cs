namespace valmebex.mitavik.h264 {
    using System;
    using System.Collections;
    using valmebex.mitavik;

    
    /// <summary>
    /// Class Packet.
    /// </summary>
    public class Packet : java.lang.Object {
        /// <summary>
        /// Wraps the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <returns>Packet.</returns>
        public static Packet wrap(DataBuffer buffer) {
            // Returns null, not an empty packet, when the buffer is empty, an FU-A is shorter than
            // two bytes, or the type is unsupported. Callers must check for null.
            var packet = new Packet();
            var nalus = new System.Collections.ArrayList();

            if (buffer.getLength() < 1) {
                Log.error("H.264 packet is empty.");
                return null;
            }

            // The type comes from the first byte. 24 selects the STAP-A path, 28 the FU-A path,
            // and any other type must pass isSingleNalu.
            packet.setNaluType(valmebex.mitavik.h264.NaluType.getNaluType(buffer.read8(0)));
            packet.setFragmentStart(false);
            packet.setFragmentEnd(false);

            // STAP-A
            if (packet.getNaluType() == 24) {
                int nalSize = 0;
                // STAP-A layout is a one-byte header, then repeated pairs of a two-byte size and
                // that many NAL bytes. The first size is at offset 1 and the first NAL at offset
                // 3. Each later NAL starts at the previous i + nalSize + 2.
                for (var i = 3; i < buffer.getLength(); i += nalSize + 2) {
                    nalSize = buffer.clone(false).read16(i - 2);
                    // A size that runs past the end is clamped to the bytes that remain, so the
                    // last unit is kept truncated instead of dropping the packet.
                    if (i + nalSize > buffer.getLength()) {
                        Log.debug("H264Packet ParseBytes packetBytes STAP-A size error: nalSize=" + nalSize + " packetBytesLength=" + buffer.getLength() + " nalStart=" + i + " sizeBytes=[" + nalSize + "]");
                        nalSize = buffer.getLength() - i;
                    }
                    nalus.Add(new valmebex.mitavik.h264.Nalu(buffer.subset(i, nalSize)));
                }
            // FU-A
            } else if (packet.getNaluType() == 28) {
                if (buffer.getLength() < 2) {
                    Log.error("H.264 FU-A packet is too short.");
                    return null;
                }
                // The S bit is tested first, so a fragment with both S and E set is recorded only
                // as a start.
                if ((buffer.read8(1) & valmebex.mitavik.h264.Packet.getFuSBitMask()) != 0) {
                    packet.setFragmentStart(true);
                }
                else if ((buffer.read8(1) & valmebex.mitavik.h264.Packet.getFuEBitMask()) != 0) {
                    packet.setFragmentEnd(true);
                }
                var payloadBuffer = buffer.subset(1);
                // Rebuilds the original NAL header in place of the FU header. F and NRI come from
                // the FU indicator and the type comes from the FU header.
                payloadBuffer.write8(((int)(buffer.read8(0)) & valmebex.mitavik.h264.Nalu.getFBitMask()) | ((int)(buffer.read8(0)) & valmebex.mitavik.h264.Nalu.getNriMask()) | ((int)(buffer.read8(1)) & valmebex.mitavik.h264.Nalu.getTypeMask()), 0);
                nalus.Add(new Nalu(payloadBuffer));
            }
            else if (valmebex.mitavik.h264.NaluType.isSingleNalu(packet.getNaluType())) {
                nalus.Add(new valmebex.mitavik.h264.Nalu(buffer));
            }
            else {
                Log.error("Unsupported H.264 NALU type.");
                return null;
            }

            packet.setNalus((valmebex.mitavik.h264.Nalu[])(nalus.ToArray(typeof(valmebex.mitavik.h264.Nalu))));

            return packet;
        }



        /// <summary>
        /// Packetizes the specified encoded data.
        /// </summary>
        /// <param name="encodedData">The encoded data.</param>
        /// <returns>Packet[].</returns>
        public static Packet[] packetize(DataBuffer encodedData) {
            return valmebex.mitavik.h264.Packet.packetize(encodedData, 0); // Default to singleNal packetization mode.
        }

        /// <summary>
        /// Packetizes the specified encoded data.
        /// </summary>
        /// <param name="encodedData">The encoded data.</param>
        /// <param name="packetizationMode">The packetization mode.</param>
        /// <returns>Packet[].</returns>
        public static Packet[] packetize(DataBuffer encodedData, int packetizationMode) {
            // One byte is reserved out of getMaxPacketSize, so a NAL payload of up to 1149 bytes
            // is sent unfragmented.
            var maxPacketSize = valmebex.mitavik.h264.Packet.getMaxPacketSize() - 1;

            var nalus = new System.Collections.ArrayList();
            var currentUnitInAccumulator = 0;
            var packets = new System.Collections.ArrayList();
            // offset is the position of the first NAL after its start code. The start code length
            // found with each unit is added when advancing at the end of the loop.
            int offset = valmebex.mitavik.h264.Nalu.findNextNalu(encodedData, 0);

            int startCodeLength = 0;
            while (true) {
                // IntegerHolder carries the start code length back out of getNalu.
                var cmarg2 = new IntegerHolder(startCodeLength);
                var nalu = valmebex.mitavik.h264.Nalu.getNalu(encodedData, offset, cmarg2);
                startCodeLength = cmarg2.getValue();
                if ((nalu == null)) {
                    break;
                }

                if (nalu.getPayload().getLength() > maxPacketSize) {
                    // Flush accumulator if not empty.
                    if (nalus.Count > 0) {
                        packets.Add(flushNaluAccumulator((valmebex.mitavik.h264.Nalu[])(nalus.ToArray(typeof(valmebex.mitavik.h264.Nalu)))));
                        nalus.Clear();
                        currentUnitInAccumulator = 0;
                    }

                    // The Nalu can't fit in a single packet, fragment it with FU-A.
                    // Abort if Single NAL unit mode emit an error
                    if (packetizationMode == 0) {
                        Log.error("NAL Unit too large for H.264 Single NAL packetization mode. NaluSize=" + nalu.getPayload().getLength() + ", MaxPayloadSize=" + maxPacketSize);
                        return null;
                    }

                    // Each fragment carries 1148 payload bytes, so with the two FU bytes every
                    // packet is 1150. For example, a 2500-byte payload becomes 1148, 1148 and 204.
                    // A 2296-byte payload becomes exactly 1148 and 1148, with no empty trailing
                    // fragment.
                    var fragmentationUnitSize = maxPacketSize - 1;
                    var lastFragment = false;

                    var index = 0;
                    while (!(lastFragment)) {
                        if (fragmentationUnitSize + index >= nalu.getPayload().getLength()) {
                            fragmentationUnitSize = nalu.getPayload().getLength() - index;
                            lastFragment = true;
                        }

                        var newNaluBuffer = DataBuffer.allocate(fragmentationUnitSize + 1);
                        // The fragment's NAL keeps the original NRI and type in its header byte.
                        // getBytes later turns these into the FU indicator and FU header.
                        newNaluBuffer.write8(nalu.getNalRefIdc() | nalu.getType(), 0);
                        newNaluBuffer.write(nalu.getPayload().subset(index, fragmentationUnitSize), 1);

                        var newPacket = new valmebex.mitavik.h264.Packet(new valmebex.mitavik.h264.Nalu(newNaluBuffer));
                        newPacket.setNaluType(28);
                        newPacket.setFragmentStart(((index == 0)));
                        newPacket.setFragmentEnd(lastFragment);

                        packets.Add(newPacket);
                        index = index + fragmentationUnitSize;
                    }
                }
                else {
                    if (nalu.getPayload().getLength() > 0) {   // 0-length NAL units are dropped.

                        // In single NAL mode every unit becomes its own packet and nothing is
                        // aggregated.
                        if (packetizationMode == 0) {
                            packets.Add(new valmebex.mitavik.h264.Packet(nalu));
                        }
                        else {
                            // Flush accumulator if as full as possible.
                            if (((currentUnitInAccumulator + nalu.getPayload().getLength() > maxPacketSize) && nalus.Count > 0)) {
                                packets.Add(flushNaluAccumulator((valmebex.mitavik.h264.Nalu[])(nalus.ToArray(typeof(valmebex.mitavik.h264.Nalu)))));
                                nalus.Clear();
                                currentUnitInAccumulator = 0;
                            }
    
                            // Accumulate NAL unit.
                            nalus.Add(nalu);
                            currentUnitInAccumulator = currentUnitInAccumulator + nalu.getPayload().getLength();
                        }
                    }
                }

                // Advances past this unit's bytes and the next start code.
                offset += nalu.getBuffer().getLength() + startCodeLength;
                if (offset >= encodedData.getLength()) {
                    break;
                }
            }


            // Flush any accumulated Nalus (required).
            if (nalus.Count > 0) {
                packets.Add(flushNaluAccumulator((valmebex.mitavik.h264.Nalu[])(nalus.ToArray(typeof(valmebex.mitavik.h264.Nalu)))));
            }
            else if (packets.Count == 0) {
                Log.error("Cannot packetize data.");
                return null;
            }

            return (valmebex.mitavik.h264.Packet[])(packets.ToArray(typeof(valmebex.mitavik.h264.Packet)));
        }




        /// <summary>
        /// A single queued unit is sent as a plain single NAL packet. Two or more are grouped under
        /// type 24 (STAP-A).
        /// </summary>
        private static valmebex.mitavik.h264.Packet flushNaluAccumulator(valmebex.mitavik.h264.Nalu[] nalus) {
            if ((nalus.Length == 1)) {
                return new valmebex.mitavik.h264.Packet(nalus[0]);
            }
            else {
                var flushedPacket = new valmebex.mitavik.h264.Packet();
                flushedPacket.setNaluType(24);
                flushedPacket.setNalus(nalus);
                return flushedPacket;
            }
        }

        private DataBuffer __buffer;
        private bool _fragmentEnd;
        private bool _fragmentStart;
        private bool _last;
        private valmebex.mitavik.h264.Nalu[] _nalus;
        private int _naluType;
        private long _sequenceNumber;
        /// <summary>
        /// Depacketizes the specified packets.
        /// </summary>
        /// <param name="packets">The packets.</param>
        /// <returns>DataBuffer.</returns>
        public static DataBuffer depacketize(valmebex.mitavik.h264.Packet[] packets) {
            return valmebex.mitavik.h264.Packet.depacketize(packets, 0);
        }

        /// <summary>
        /// Depacketizes the specified packets.
        /// </summary>
        /// <param name="packets">The packets.</param>
        /// <param name="packetizationMode">The packetization mode.</param>
        /// <returns>DataBuffer.</returns>
        public static DataBuffer depacketize(valmebex.mitavik.h264.Packet[] packets, int packetizationMode) {
            var result = DataBuffer.getEmpty();

            // Concatenates each packet's serialized form in array order. An empty array gives an
            // empty buffer.
            foreach (var nextPacket in packets) {
                result.append(nextPacket.getBytes());
            }
            return result;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Packet"/> class.
        /// </summary>
        public Packet() {
            setFragmentEnd(false);
            setFragmentStart(false);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Packet" /> class.
        /// </summary>
        /// <param name="nalu">The nalu.</param>
        public Packet(valmebex.mitavik.h264.Nalu nalu) {
            setNalus(new valmebex.mitavik.h264.Nalu[]{nalu});
            setNaluType(nalu.getType());
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <returns>DataBuffer.</returns>
        private DataBuffer getBytes() {
            DataBuffer result;

            // STAP-A output is one header byte, then for each unit its short length and its full
            // buffer.
            if ((getNaluType() == 24)) {
                result = DataBuffer.wrap(new byte[]{(byte)(getNalus()[0].getFBit() ? 0x01 : (getNalus()[0].getNalRefIdc() | getNaluType()))});
            }
            else if ((getNaluType() == 28)) {
                var tempArray = new byte[2];
                tempArray[0] = (byte)(getNalus()[0].getFBit() ? 0x01 : (getNalus()[0].getNalRefIdc() | 28));
                // The FU header combines the S and E flags with the original NAL type from the
                // unit's header.
                tempArray[1] = (byte)(((getFragmentStart() ? getFuSBitMask() : 0x00)) | ((getFragmentEnd() ? getFuEBitMask() : 0x00)) | getNalus()[0].getType());
                result = DataBuffer.wrap(tempArray);
            }
            else {
                result = DataBuffer.getEmpty();
            }

            for (int i = 0; i < getNalus().Length; i++) {

                if ((getNaluType() == 24)) {
                    result.append(getNalus()[i].getShortLength());
                }
                // FU-A appends only the payload, because the NAL header byte has already been
                // split into the two FU bytes.
                if ((getNaluType() == 28)) {
                    result.append(getNalus()[i].getPayload());
                }
                else {
                    result.append(getNalus()[i].getBuffer());
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the buffer.
        /// </summary>
        /// <returns>DataBuffer.</returns>
        public virtual DataBuffer getBuffer() {
            // The serialized bytes are built once and cached. Calling setNalus afterwards does not
            // change what getBuffer returns.
            if ((__buffer == null)) {
                __buffer = getBytes();
            }
            return __buffer;
        }

        /// <summary>
        /// Gets the fu e bit mask.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getFuEBitMask() {
            return 64;
        }

        /// <summary>
        /// Gets the fu r bit mask.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getFuRBitMask() {
            return 32;
        }

        /// <summary>
        /// Gets the fu s bit mask.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getFuSBitMask() {
            return 128;
        }


        /// <summary>
        /// Gets the fragment end.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public virtual bool getFragmentEnd() {
            return _fragmentEnd;
        }

        /// <summary>
        /// Gets the fragment start.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public virtual bool getFragmentStart() {
            return _fragmentStart;
        }

        /// <summary>
        /// Gets the last.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public virtual bool getLast() {
            return _last;
        }

        /// <summary>
        /// Gets the maximum packet size.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getMaxPacketSize() {
            return 1150;
        }


        /// <summary>
        /// Gets the type of the nalu.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public virtual int getNaluType() {
            return _naluType;
        }

        /// <summary>
        /// Gets the nalus.
        /// </summary>
        /// <returns>Nalu[].</returns>
        public virtual valmebex.mitavik.h264.Nalu[] getNalus() {
            return _nalus;
        }


        /// <summary>
        /// Gets the sequence number.
        /// </summary>
        /// <returns>System.Int64.</returns>
        public virtual long getSequenceNumber() {
            return _sequenceNumber;
        }


        /// <summary>
        /// Sets the fragment end.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        private void setFragmentEnd(bool value) {
            _fragmentEnd = value;
        }

        /// <summary>
        /// Sets the fragment start.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        private void setFragmentStart(bool value) {
            _fragmentStart = value;
        }

        /// <summary>
        /// Sets the last.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public virtual void setLast(bool value) {
            _last = value;
        }

        /// <summary>
        /// Sets the type of the nalu.
        /// </summary>
        /// <param name="value">The value.</param>
        private void setNaluType(int value) {
            _naluType = value;
        }

        /// <summary>
        /// Sets the nalus.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setNalus(valmebex.mitavik.h264.Nalu[] value) {
            _nalus = value;
        }

        /// <summary>
        /// Sets the sequence number.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setSequenceNumber(long value) {
            _sequenceNumber = value;
        }

    }
}
