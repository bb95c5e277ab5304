/*
 * Splits incoming RED packets into media and FEC blocks, queues them, and runs the FEC decoder to
 * recover lost media. Call addReceivedRedPacket for each packet, then processReceivedFec. That
 * method hands the first queued media block straight to the output list and lets the decoder
 * consume the whole queue. It then appends each recovered packet not handed out before. Counters
 * track packets accepted, FEC blocks seen and packets recovered.
 */
using System;
using System.Collections.Generic;
using java.lang;

namespace valmebex.mitavik
{
    internal class FecReceiver : java.lang.Object
    {
        public virtual bool processReceivedFec(LinkedList list)
        {
            if (ArrayListExtensions.getCount(this.__receivedPackets) > 0)
            {
                // A media block is delivered at once, before decoding, so it reaches the caller
                // whether or not recovery is needed.
                if (!((FecReceivedPacket)this.__receivedPackets.get(0)).getIsFec())
                {
                    DataBuffer raw = ((FecReceivedPacket)this.__receivedPackets.get(0)).getRaw();
                    list.addLast(raw);
                }
                // A decoder failure returns false before any recovered packets are appended.
                if (!this.__fec.decode(this.__receivedPackets, this.__recoveredPackets))
                    return false;
                // The decoder must take every queued packet; any left over is treated as an error.
                if (ArrayListExtensions.getCount(this.__receivedPackets) > 0)
                    throw new RuntimeException(new java.lang.Exception("Received packet list must be empty."));
            }
            for (int index = 0; index != ArrayListExtensions.getCount(this.__recoveredPackets); ++index)
            {
                FecRecoveredPacket fecRecoveredPacket = (FecRecoveredPacket)this.__recoveredPackets.get(index);
                // The returned flag lets recovered packets stay in the decoder's list across calls
                // without being delivered twice.
                if (!fecRecoveredPacket.getReturned())
                {
                    DataBuffer raw = fecRecoveredPacket.getRaw();
                    ++this.__numRecoveredPackets;
                    list.addLast(raw);
                    fecRecoveredPacket.setReturned(true);
                }
            }
            return true;
        }
        public virtual bool addReceivedRedPacket(int incomingRtpHeaderLength, int incomingRtpSequenceNumber, DataBuffer incomingRtpPacket, int packetLength, int fecPayloadType)
        {
            this.__lastPacketReceivedSoloFec = false;
            // A RED packet with a single block has a one-byte header, so at least one payload byte
            // is required.
            int redHeaderLength = 1;
            int payloadLength = packetLength - incomingRtpHeaderLength;
            // Rejects a missing buffer, a negative header length, a payload too short for a RED
            // header, or a stated length past the end of the buffer.
            if (incomingRtpPacket == null || incomingRtpHeaderLength < 0 || payloadLength < redHeaderLength || packetLength > incomingRtpPacket.getLength())
            {
                Log.warn("Corrupt payload found.");
                return false;
            }
            var receivedPacket = new FecReceivedPacket();
            // The low seven bits of the first RED header byte give the block's payload type.
            // Comparing it with fecPayloadType decides FEC versus media.
            int payloadType = incomingRtpPacket.read8(incomingRtpHeaderLength) & sbyte.MaxValue;
            receivedPacket.setIsFec(payloadType == fecPayloadType);
            receivedPacket.setSequenceNumber(incomingRtpSequenceNumber);
            int blockLength = 0;
            // The high bit means another block follows, so this header uses the four-byte form.
            if (((int)incomingRtpPacket.read8(incomingRtpHeaderLength) & (int)sbyte.MinValue) > 0)
            {
                redHeaderLength = 4;
                // There must be room for the four-byte header plus the one-byte header of the
                // final block.
                if (payloadLength < redHeaderLength + 1)
                {
                    Log.warn("Corrupt payload found.");
                    return false;
                }
                int timestampOffset = (int)(sbyte)((int)(sbyte)BitAssistant.leftShift((byte)(incomingRtpPacket.read8(incomingRtpHeaderLength + 1) & (int)byte.MaxValue), 8) + ((int)(sbyte)incomingRtpPacket.read8(incomingRtpHeaderLength + 2) & (int)byte.MaxValue));
                if ((int)(sbyte)BitAssistant.rightShift((byte)timestampOffset, 2) != 0)
                {
                    Log.warn("Corrupt payload found.");
                    return false;
                }
                // Block length is ten bits: the low two bits of the third header byte and all of
                // the fourth. For example, 0x01 and 0x2C give 256 + 44 = 300.
                blockLength = (3 & incomingRtpPacket.read8(incomingRtpHeaderLength + 2)) << 8;
                blockLength = blockLength + (incomingRtpPacket.read8(incomingRtpHeaderLength + 3) & (int)byte.MaxValue);
                // The following header must have its high bit clear, so at most two blocks are
                // accepted.
                if ((incomingRtpPacket.read8(incomingRtpHeaderLength + 4) & (int)sbyte.MinValue) > 0)
                    throw new RuntimeException(new java.lang.Exception("More than 2 blocks in packet not supported."));
                // The first block must fit inside the payload after both headers.
                if (blockLength > payloadLength - redHeaderLength - 1)
                    throw new RuntimeException(new java.lang.Exception("Block length longer than packet."));
            }
            // Counts every RED packet that passes validation, including ones whose blocks turn out
            // empty.
            ++this.__numPackets;
            FecReceivedPacket secondPacket = (FecReceivedPacket)null;
            if (blockLength > 0)
            {
                // Adds the final block's one-byte header, giving five header bytes before the
                // first block's data.
                redHeaderLength += 1;
                receivedPacket.setRaw(DataBuffer.allocate(incomingRtpHeaderLength + blockLength));
                receivedPacket.getRaw().write(incomingRtpPacket.subset(0, incomingRtpHeaderLength), 0);
                receivedPacket.getRaw().write1(false, 1, 0);
                // Keeps only the top bit of the second RTP header byte, the marker. It then adds
                // the block's payload type into the low seven bits, so the rebuilt packet carries
                // the media type instead of the RED type.
                receivedPacket.getRaw().and(128, 1);
                receivedPacket.getRaw().write8((int)(sbyte)((int)(sbyte)receivedPacket.getRaw().read8(1) + (int)(sbyte)payloadType), 1);
                receivedPacket.getRaw().write(incomingRtpPacket.subset(incomingRtpHeaderLength + redHeaderLength, blockLength), incomingRtpHeaderLength);
                // The data after the first block is taken as FEC and shares the RED packet's
                // sequence number.
                secondPacket = new FecReceivedPacket();
                secondPacket.setRaw(DataBuffer.allocate(payloadLength - redHeaderLength - blockLength));
                secondPacket.setIsFec(true);
                secondPacket.setSequenceNumber(incomingRtpSequenceNumber);
                ++this.__numFecPackets;
                secondPacket.getRaw().write(incomingRtpPacket.subset(incomingRtpHeaderLength + redHeaderLength + blockLength, payloadLength - redHeaderLength - blockLength), 0);
            }
            else if (receivedPacket.getIsFec())
            {
                ++this.__numFecPackets;
                // Records that this packet held only FEC data; its payload is kept without the RTP
                // header.
                this.__lastPacketReceivedSoloFec = true;
                receivedPacket.setRaw(DataBuffer.allocate(payloadLength - redHeaderLength));
                receivedPacket.getRaw().write(incomingRtpPacket.subset(incomingRtpHeaderLength + redHeaderLength, payloadLength - redHeaderLength), 0);
                // Bytes 8 to 11 of an RTP header hold the synchronization source.
                receivedPacket.setSynchronizationSource(incomingRtpPacket.read32(8));
            }
            else
            {
                // A single media block becomes a plain RTP packet: the original header with its
                // payload type replaced, followed by the payload without the RED header.
                receivedPacket.setRaw(DataBuffer.allocate(incomingRtpHeaderLength + payloadLength - redHeaderLength));
                receivedPacket.getRaw().write(incomingRtpPacket.subset(0, incomingRtpHeaderLength), 0);
                receivedPacket.getRaw().and(128, 1);
                receivedPacket.getRaw().write8((int)(sbyte)((int)(sbyte)receivedPacket.getRaw().read8(1) + (int)(sbyte)payloadType), 1);
                receivedPacket.getRaw().write(incomingRtpPacket.subset(incomingRtpHeaderLength + redHeaderLength, payloadLength - redHeaderLength), incomingRtpHeaderLength);
            }
            // Empty blocks are not queued, and a second block is dropped along with an empty first
            // one.
            if (receivedPacket.getRaw().getLength() != 0)
            {
                this.__receivedPackets.add((java.lang.Object)receivedPacket);
                if (secondPacket != null)
                    this.__receivedPackets.add((java.lang.Object)secondPacket);
            }
            return true;
        }
        public FecReceiver()
        {
            this.__fec = new FecContext();
            this.__receivedPackets = new java.util.ArrayList();
            this.__recoveredPackets = new java.util.ArrayList();
        }
        public virtual bool getLastPacketReceivedSoloFec()
        {
            return this.__lastPacketReceivedSoloFec;
        }
        public virtual int getNumFecPackets()
        {
            return this.__numFecPackets;
        }
        public virtual int getNumPackets()
        {
            return this.__numPackets;
        }
        public virtual int getNumRecoveredPackets()
        {
            return this.__numRecoveredPackets;
        }

        private FecContext __fec;
        private bool __lastPacketReceivedSoloFec;
        private int __numFecPackets;
        private int __numPackets;
        private int __numRecoveredPackets;
        private java.util.ArrayList __receivedPackets;
        private java.util.ArrayList __recoveredPackets;
    }
}
