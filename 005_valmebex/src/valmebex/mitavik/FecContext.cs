namespace valmebex.mitavik
{
    using System;

    /// <summary>
    /// Holds per-stream state for generating and decoding FEC packets with ULP-style headers. On
    /// the decode side it keeps at most 48 FEC packets, each with the sorted list of media sequence
    /// numbers it protects. The caller owns the list of media packets and passes it back in on
    /// every call.
    /// </summary>
    internal class FecContext : java.lang.Object
    {
        /// <summary>
        /// Stores information needed to decode FEC packets.
        /// </summary>
        private java.util.ArrayList _fecPacketList;

        /// <summary>
        /// Set to True when we receive an FEC packet, False otherwise.
        /// </summary>
        private bool _fecPacketReceived;

        /// <summary>
        /// Stores the generated FEC Ulp Header and FEC bytes.
        /// </summary>
        private DataBuffer[] _generatedFecPackets;

        /// <summary>
        /// Creates a new FEC context.
        /// </summary>
        public FecContext()
        {
            _fecPacketList = new java.util.ArrayList();
            _fecPacketReceived = false;
        }

        /// <summary>
        /// Empties the caller's media list and all stored FEC packets, clearing each protected list
        /// first so it no longer holds media buffers.
        /// </summary>
        public virtual void resetState(java.util.ArrayList recoveredPacketList)
        {
            _fecPacketReceived = false;

            // Discard media packets.
            while (ArrayListExtensions.getCount(recoveredPacketList) != 0)
            {
                ArrayListExtensions.removeAt(recoveredPacketList, 0);
            }
            verify(ArrayListExtensions.getCount(recoveredPacketList) == 0);

            // Discard FEC packets.
            while (ArrayListExtensions.getCount(_fecPacketList) != 0)
            {
                FecPacket fecPacket = (FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(0);
                fecPacket.getProtectedPacketList().clear();
                verify(ArrayListExtensions.getCount(fecPacket.getProtectedPacketList()) == 0);
                ArrayListExtensions.removeAt(_fecPacketList, 0);
            }
            verify(ArrayListExtensions.getCount(_fecPacketList) == 0);
        }

        /// <summary>
        /// Sets that an FEC packet has been received.
        /// </summary>
        /// <param name="value">New value.</param>
        private void setFecPacketReceived(bool value)
        {
            _fecPacketReceived = value;
        }

        /// <summary>
        /// Returns whether an FEC packet has been received.
        /// </summary>
        /// <returns>True if receieved, false o/w.</returns>
        public virtual bool getFecPacketReceived()
        {
            return _fecPacketReceived;
        }

        /// <summary>
        /// Returns the maximum number of media packets allowed.
        /// </summary>
        /// <returns>The max number of media packets.</returns>
        public static int getMaxMediaPackets()
        {
            return 48;
        }

        /// <summary>
        /// Returns the size of an IP packet.
        /// </summary>
        /// <returns>The number of bytes in an IP packet.</returns>
        public static int getIPPacketSize()
        {
            return 1500;
        }

        /// <summary>
        /// Returns the per-packet overhead.
        /// </summary>
        /// <returns>The number of bytes added by overhead.</returns>
        public static int getPacketOverhead()
        {
            return 18;
        }

        /// <summary>
        /// Throws if a condition does not hold.
        /// </summary>
        /// <param name="condition">The condition to check.</param>
        private static void verify(bool condition)
        {
            if (!condition)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Assertion failed."));
            }
        }

        private static void blockCopy(DataBuffer destination, int destinationOffset, DataBuffer source, int sourceOffset, int num)
        {
            destination.write(source.subset(sourceOffset, num), destinationOffset);
        }

        private static void blockCopy(DataBuffer destination, DataBuffer source, int num)
        {
            blockCopy(destination, 0, source, 0, num);
        }

        private void fitSubMask(int numMaskBytes, int numSubMaskBytes, int numRows,
            byte[] subMask, DataBuffer packetMask, int packetMaskOffset)
        {
            // Equal widths allow a bulk copy of all rows. Otherwise each narrower row lands at the
            // start of its wider row, and the trailing bytes are not written.
            if (numMaskBytes == numSubMaskBytes)
            {
                packetMask.writeBytes(subMask, 0, numRows * numSubMaskBytes, packetMaskOffset);
            }
            else
            {
                for (int i = 0; i < numRows; i++)
                {

                    int packetMaskIndex = i * numMaskBytes;
                    int subMaskIndex = i * numSubMaskBytes;
                    for (int j = 0; j < numSubMaskBytes; j++)
                    {
                        packetMask.write8((sbyte)subMask[subMaskIndex], packetMaskOffset + packetMaskIndex);
                        packetMaskIndex += 1;
                        subMaskIndex += 1;
                    }
                }
            }

        }
        private void fitSubMask(int numMaskBytes, int numSubMaskBytes, int numRows,
            byte[] subMask, DataBuffer packetMask)
        {
            fitSubMask(numMaskBytes, numSubMaskBytes, numRows, subMask, packetMask, 0);
        }

        /// <summary>
        /// Computes the number of FEC packets.
        /// </summary>
        /// <param name="numMediaPackets">The number of media packets.</param>
        /// <param name="protectionFactor">The protection factor specified by a user.</param>
        /// <returns>Number of FEC packets.</returns>
        public virtual int getNumberOfFecPackets(int numMediaPackets, int protectionFactor)
        {
            // Rounds numMediaPackets * protectionFactor / 256 to the nearest integer. For 10 media
            // packets at factor 51, (510 + 128) >> 8 = 2. With the factor capped at 255 the result
            // never exceeds numMediaPackets: 48 packets at 255 give (12240 + 128) >> 8 = 48.
            int numFecPackets = (numMediaPackets * protectionFactor + 128) >> 8;
            // Any nonzero factor yields at least one FEC packet. For example, 1 media packet at
            // factor 10 rounds to 0 and is raised to 1.
            if (protectionFactor > 0 && numFecPackets == 0)
            {
                numFecPackets = 1;
            }
            verify(numFecPackets <= numMediaPackets);
            return numFecPackets;
        }

        /// <summary>
        /// Generates a bit mask representing what media packets a FEC packet covers. Can either be
        /// an Equal Error Protection mask or an Unequal Error Protection mask.
        /// </summary>
        /// <param name="numMediaPackets">The number of media packets.</param>
        /// <param name="numFecPackets">The number of FEC packets.</param>
        /// <param name="numImpPackets">The number of important media packets.</param>
        /// <param name="useUnequalProtection">Whether to generate an EEP or UEP packetMask.</param>
        /// <param name="maskTable">Tables containing our packetMask.</param>
        /// <param name="packetMask">Buffer to store the packetMask.</param>
        private void generatePacketMasks(int numMediaPackets, int numFecPackets, int numImpPackets,
            bool useUnequalProtection, FecPacketMaskTable maskTable, DataBuffer packetMask)
        {

            verify(numMediaPackets > 0);
            verify(numFecPackets <= numMediaPackets && numFecPackets > 0);
            verify(numImpPackets <= numMediaPackets && numImpPackets >= 0);
            // Select FEC packetMask size (48 bits or 16 bits)
            int numMaskBytes = numMediaPackets <= 16 ? 0 : 1;
            // 0 or 1 selects a 2-byte (16-column) or 6-byte (48-column) row.
            int numSubMaskBytes = (numMaskBytes == 0) ? 2 : 6;
            if (useUnequalProtection && numImpPackets > 0)
            {
                unequalProtectionMask(numMediaPackets, numFecPackets, numImpPackets, numSubMaskBytes, packetMask, maskTable);
            }
            else
            {
                 // Table entries are indexed by media count minus 1 and FEC count minus 1. 10
                 // media and 2 FEC read entry [9][1] and copy 2 rows of 2 bytes.
                 packetMask.writeBytes(maskTable.getTable()[numMediaPackets - 1][numFecPackets - 1], 0, numFecPackets * numSubMaskBytes, 0);
            }
            return;
        }

        /// <summary>
        /// Inserts zeros into our bit mask in columns where packets have not been lost.
        /// </summary>
        /// <param name="mediaPackets">List of header/packet pairs for sequential media packets.</param>
        /// <param name="packetMask">Our FEC bit mask.</param>
        /// <param name="numMaskBytes">6 or 2 depending on number of rows in the matrix.</param>
        /// <param name="numFecPackets">The number of FEC packets being generated.</param>
        /// <returns>The new number of rows in our bit mask matrix.</returns>
        private int insertZerosInBitMasks(java.util.ArrayList mediaPackets, DataBuffer packetMask,
            int numMaskBytes, int numFecPackets)
        {

            if (ArrayListExtensions.getCount(mediaPackets) <= 1)
            {
                return ArrayListExtensions.getCount(mediaPackets);
            }
            // Calculate the number of columns between the first and last media packets.
            int finalSequenceNumber = ((RtpPacketPair)ArrayListExtensions.getItem(mediaPackets).get(ArrayListExtensions.getCount(mediaPackets) - 1)).getHeader().getSequenceNumber();
            int firstSequenceNumber = ((RtpPacketPair)ArrayListExtensions.getItem(mediaPackets).get(0)).getHeader().getSequenceNumber();
            // This is the number of sequence-number gaps inside the group: the 16-bit span from
            // first to last, minus the packets present. For 100, 101, 103 the span is 3, so the
            // offset is 3 - 3 + 1 = 1. For 65535, 0, 1 the wrap gives a span of 2 and an offset of
            // 0.
            int columnOffset = constrain16(finalSequenceNumber - firstSequenceNumber) - ArrayListExtensions.getCount(mediaPackets) + 1;
            // No gaps means the table mask already lines up one column per packet and is used
            // unchanged.
            if (columnOffset == 0)
            {
                return ArrayListExtensions.getCount(mediaPackets);
            }
            // Gaps widen the mask. More than 48 columns cannot be expressed, and the caller treats
            // -1 as failure.
            if (ArrayListExtensions.getCount(mediaPackets) + columnOffset > getMaxMediaPackets())
            {
                return -1;
            }
            // Generate the new packetMask
            int numNewMaskBytes = 2;
            if (ArrayListExtensions.getCount(mediaPackets) + columnOffset > 16)
            {
                numNewMaskBytes = 6;
            }
            // Always six bytes per row, so the buffer fits either row width and matches the size
            // of packetMask for the copy back at the end.
            DataBuffer newMask = DataBuffer.allocate(numFecPackets * 6);
            int i = 0, newColumn = firstSequenceNumber;
            // Column 0 is the first packet and never needs zeros before it, so the loop starts at
            // packet 1.
            copyColumn(newMask, numNewMaskBytes, packetMask, numMaskBytes, numFecPackets, i, 0); i++;
            int newBitIndex = 1, oldBitIndex = 1;
            while ((i < ArrayListExtensions.getCount(mediaPackets)) && newBitIndex != 48)
            {
                int sequenceNumber = ((RtpPacketPair)ArrayListExtensions.getItem(mediaPackets).get(i)).getHeader().getSequenceNumber();
                int numZeros = constrain16(((sequenceNumber - newColumn - 1)));
                if (numZeros > 0)
                {
                    insertZeroColumns(numZeros, newMask, numNewMaskBytes, numFecPackets, newBitIndex);
                }
                newBitIndex += numZeros;
                // copyColumn consumes the old mask by shifting it left, so old columns must be
                // copied strictly in order, once each.
                copyColumn(newMask, numNewMaskBytes, packetMask, numMaskBytes, numFecPackets, newBitIndex, oldBitIndex);
                newBitIndex += 1;
                oldBitIndex += 1;
                newColumn = sequenceNumber;
                i++;
            }
            int numColumns = newBitIndex;
            // copyColumn leaves a partly filled last byte with its bits packed at the low end.
            // Shifting by 7 - numColumns % 8 moves the first column of that byte to the top bit.
            // With 3 columns the bits sit at positions 3..1 and are shifted by 4.
            if (numColumns % 8 != 0)
            {
                int numRows = 0;
                while (numRows < numFecPackets)
                {
                    int ii = numRows * numNewMaskBytes + numColumns / 8; // For lBit representation
                    newMask.write8(
                        (sbyte)BitAssistant.leftShift((byte)newMask.read8(ii), 7 - ((numColumns) % 8)),
                        ii);
                    numRows++;
                }
            }
            // packetMask is overwritten in place; both buffers hold 6 bytes per FEC row.
            blockCopy(packetMask, newMask, 6 * numFecPackets);
            // The column count, not the packet count, decides whether the caller uses 2- or 6-byte
            // masks.
            return numColumns;
        }

        /// <summary>
        /// Copies a single column of the old mask into the new mask.
        /// </summary>
        /// <param name="newMask">The mask being built.</param>
        /// <param name="newMaskBytes">Number of bytes per row in the new mask.</param>
        /// <param name="oldMask">The mask being read.</param>
        /// <param name="oldMaskBytes">Number of bytes per row in the old mask.</param>
        /// <param name="numFecPackets">The number of rows.</param>
        /// <param name="newBitIndex">The column in the new mask.</param>
        /// <param name="oldBitIndex">The column in the old mask.</param>
        private static void copyColumn(DataBuffer newMask, int newMaskBytes, DataBuffer oldMask, int oldMaskBytes,
            int numFecPackets, int newBitIndex, int oldBitIndex)
        {
            for (int i = 0; i < numFecPackets; i++)
            {
                int newByteIndex = i * newMaskBytes + newBitIndex / 8;
                int oldByteIndex = i * oldMaskBytes + oldBitIndex / 8;
                // The old column's bit is always read from the top bit of its byte and ORed into
                // the low bit of the new byte.
                newMask.write8(newMask.read8(newByteIndex) | ((oldMask.read8(oldByteIndex) & 0x80) >> 7), newByteIndex);
                // Bit 7 of a byte is its last column, so the new byte is left unshifted and the
                // next column starts a new byte.
                if (newBitIndex % 8 != 7)
                {
                    newMask.set((byte)BitAssistant.leftShift((byte)newMask.read8(newByteIndex), 1), newByteIndex, 1);
                }
                // Shifting the old byte brings its next column into the top bit, so the old mask
                // is destroyed as it is read.
                oldMask.set((byte)BitAssistant.leftShift((byte)oldMask.read8(oldByteIndex), 1), oldByteIndex, 1);
            }
        }

        /// <summary>
        /// Inserts zero columns into the new mask.
        /// </summary>
        /// <param name="numZeros">The number of zero columns to insert.</param>
        /// <param name="newMask">The mask being built.</param>
        /// <param name="newMaskBytes">Number of bytes per row in the new mask.</param>
        /// <param name="numFecPackets">The number of rows.</param>
        /// <param name="newBitIndex">The column at which to insert.</param>
        private static void insertZeroColumns(int numZeros, DataBuffer newMask, int newMaskBytes, int numFecPackets, int newBitIndex)
        {
            for (int i = 0; i < numFecPackets; i++)
            {
                int newByteIndex = i * newMaskBytes + newBitIndex / 8;
                int maxShift = 7 - newBitIndex % 8;
                // Zero columns are made by shifting each row's current byte left, by at most the
                // bits remaining in that byte.
                newMask.write8((sbyte)BitAssistant.leftShift((byte)newMask.read8(newByteIndex), MathAssistant.min(numZeros, maxShift)), newByteIndex);
            }
        }

        /// <summary>
        /// Generates the bit masks for FEC packets.
        /// </summary>
        /// <param name="pairList">List of header/payload pairs.</param>
        /// <param name="packetMask">Bit masks for each FEC packet.</param>
        /// <param name="numFecPackets">The number of FEC packet bit strings to generate (equal to the number of rows).</param>
        /// <param name="lBit">whether to use an L=1 or L=0 bit string for the FEC payloads.</param>
        private void generateFecBitStrings(java.util.ArrayList pairList, DataBuffer packetMask, int numFecPackets, bool lBit)
        {
            if (ArrayListExtensions.getCount(pairList) != 0)
            {
                DataBuffer recLength = DataBuffer.allocate(2);

                // Row width and level header size follow the L bit. The level header is the 2-byte
                // protection length plus 2 or 6 mask bytes.
                int numMaskBytes = (lBit) ? 6 : 2;
                int numExtraHeader = (lBit) ? 8 : 4;

                // This is the offset between a byte's position in the media packet and in the FEC
                // packet: the 10-byte FEC header plus the level header replace the 12-byte RTP
                // header. L=0 gives 2 and L=1 gives 6, so media byte 12 lands at 14 or 18.
                int fecHeaderLength = 10 + numExtraHeader - 12;

                // Every FEC packet is sized for the largest media packet, so any later packet can
                // be XORed into it.
                int maxRtpLength = 0;
                for (int i = 0; i < ArrayListExtensions.getCount(pairList); i++)
                {
                    maxRtpLength = MathAssistant.max(maxRtpLength, ((RtpPacketPair)ArrayListExtensions.getItem(pairList).get(i)).getCombinedSize());
                }
                for (int i = 0; i < numFecPackets; i++)
                {
                    int currentPair = 0;
                    int ii = i * numMaskBytes;
                    int bitInMask = 0;
                    int fecLength = 0;
                    int lastSequenceNumber = ((RtpPacketPair)ArrayListExtensions.getItem(pairList).get(currentPair)).getHeader().getSequenceNumber();

                    while (currentPair != ArrayListExtensions.getCount(pairList))
                    {
                        // Mask bits are most-significant first: column 0 is 0x80 of the row's
                        // first byte.
                        if ((packetMask.read8(ii) & (1 << (7 - bitInMask))) > 0)
                        {
                            RtpPacketPair pair = (RtpPacketPair)ArrayListExtensions.getItem(pairList).get(currentPair);
                            DataBuffer tmpPacket = DataBufferPool.getInstance().take(pair.getCombinedSize());
                            pair.getHeader().writeTo(tmpPacket, 0);
                            tmpPacket.write(pair.getPayload(), pair.getHeader().calculateHeaderLength());
                            // Length recovery covers only the bytes after the 12-byte fixed RTP
                            // header.
                            recLength.write16((tmpPacket.getLength() - 12), 0);
                            fecLength = tmpPacket.getLength() + fecHeaderLength;
                            // The first protected packet is copied rather than XORed. Bytes 2-3
                            // are skipped here and later hold the base sequence number.
                            if (_generatedFecPackets[i] == null)
                            {
                                _generatedFecPackets[i] = DataBuffer.allocate(maxRtpLength + fecHeaderLength);
                                blockCopy(_generatedFecPackets[i], tmpPacket, 2);
                                blockCopy(_generatedFecPackets[i], 4, tmpPacket, 4, 4);
                                blockCopy(_generatedFecPackets[i], 8, recLength, 0, 2);
                                // Lastly, copy over the payload.
                                blockCopy(_generatedFecPackets[i], 10 + numExtraHeader, tmpPacket,
                                    12, tmpPacket.getLength() - 12);

                            }
                            else
                            {
                                _generatedFecPackets[i].write8(_generatedFecPackets[i].read8(0) ^ tmpPacket.read8(0), 0);
                                _generatedFecPackets[i].write8(_generatedFecPackets[i].read8(1) ^ tmpPacket.read8(1), 1);
                                for (int ii2 = 4; ii2 < 8; ii2++)
                                {
                                    _generatedFecPackets[i].write8(_generatedFecPackets[i].read8(ii2) ^ tmpPacket.read8(ii2), ii2);
                                }
                                _generatedFecPackets[i].write8(_generatedFecPackets[i].read8(8) ^ recLength.read8(0), 8);
                                _generatedFecPackets[i].write8(_generatedFecPackets[i].read8(9) ^ recLength.read8(1), 9);
                                for (int ii2 = 10 + numExtraHeader; ii2 < fecLength; ii2++)
                                {
                                    // Reads the media byte at the position shifted back by
                                    // fecHeaderLength. Only bytes up to this packet's length are
                                    // touched.
                                    _generatedFecPackets[i].write8(_generatedFecPackets[i].read8(ii2) ^ tmpPacket.read8(ii2 - fecHeaderLength), ii2);
                                }
                            }
                            tmpPacket.free();
                        }

                        if (++currentPair != ArrayListExtensions.getCount(pairList))
                        {
                            int sequenceNumber = ((RtpPacketPair)ArrayListExtensions.getItem(pairList).get(currentPair)).getHeader().getSequenceNumber();
                            // Advances by the sequence distance, so a gap skips its mask column in
                            // step with the zero columns inserted by insertZerosInBitMasks.
                            bitInMask += constrain16(sequenceNumber - lastSequenceNumber);
                            lastSequenceNumber = sequenceNumber;
                        }

                        // Moves to the next mask byte once all 8 columns of the current one are
                        // used.
                        if (bitInMask == 8)
                        {
                            bitInMask = 0;
                            ii += 1;
                        }
                    }
                    // Each mask row is expected to select at least one packet, so the slot was
                    // filled above.
                    verify(_generatedFecPackets[i].getLength() != 0); // Verify that FEC packet is non-trivial.
                }
            }
        }

        /// <summary>
        /// Generates a FEC Ulp Header corresponding to the bit strings, and places it
        /// at the front of the FEC packet.
        /// </summary>
        /// <param name="firstPair">The first header/payload pair in the list.</param>
        /// <param name="packetMask">Bit string of our FEC packets.</param>
        /// <param name="lBit">Whether to use L=1 bit string (L = false => L = 0)</param>
        /// <param name="numFecPackets">The number of FEC packets that need headers.</param>
        private void generateFecUlpHeaders(RtpPacketPair firstPair, DataBuffer packetMask, bool lBit, int numFecPackets)
        {
            verify(firstPair != null);
            int numMaskBytes = lBit ? 6 : 2;
            int numExtraHeader = lBit ? 8 : 4;
            int headerLength = firstPair.getHeader().calculateHeaderLength();
            DataBuffer tmpBuffer = DataBufferPool.getInstance().take(headerLength);
            firstPair.getHeader().writeTo(tmpBuffer, 0);

            // Add FEC headers to FEC packets.
            for (int i = 0; i < numFecPackets; i++)
            {
                // Clears the top bit of byte 0 (E bit), then sets or clears 0x40, the L bit that
                // insertFECPacket reads to pick the mask width.
                _generatedFecPackets[i].and(127, 0);
                if (lBit == false)
                {
                    _generatedFecPackets[i].and(191, 0);
                }
                else
                {
                    _generatedFecPackets[i].or(64, 0);
                }

                // Bytes 2-3 of the first media packet's header become the base sequence number;
                // mask column 0 is that packet.
                _generatedFecPackets[i].write(tmpBuffer.subset(2, 2), 2);
                // Protection length is everything after the FEC and level headers. Every buffer is
                // maxRtpLength + fecHeaderLength long, so this equals maxRtpLength - 12, e.g. 188
                // for a largest packet of 200 bytes.
                _generatedFecPackets[i].write16(_generatedFecPackets[i].getLength() - 10 - numExtraHeader, 10);
                // Row i of the mask goes right after the 2-byte protection length.
                _generatedFecPackets[i].write(packetMask.subset(i * numMaskBytes, numMaskBytes), 12);
            }
            tmpBuffer.free();
        }

        /// <summary>
        /// Generates the Forward Error Correction packet(s) for a group of recently generated RTP packets.
        /// </summary>
        /// <param name="mediaPackets">List of header/packet pairs in sequential order (each header/packet pairing represents a media packet in the protected stream).</param>
        /// <param name="protectionFactor">256 * the percentage of packets lost a system could
        /// reconstruct in theory due to FEC.  Value is capped at 255.</param>
        /// <param name="numImportantPackets">Number of packets that need to be protected more heavily.</param>
        /// <param name="useUnequalProtection">Whether to use unequal protection.</param>
        /// <param name="maskType">Linear or random FEC mask selection.</param>
        /// <param name="packetList">List of generated fec packets (payload + header).</param>
        /// <returns>True on success, false otherwise.</returns>
        public virtual bool generate(java.util.ArrayList mediaPackets, int protectionFactor,
            int numImportantPackets, bool useUnequalProtection, FecMaskType maskType,
            java.util.ArrayList packetList)
        {

            // Assert we can pass the entire group in for FEC (no length issues)
            int numMediaPackets = ArrayListExtensions.getCount(mediaPackets);
            // The factor is clamped to 0..255 so getNumberOfFecPackets stays within
            // numMediaPackets.
            protectionFactor = MathAssistant.max(0, MathAssistant.min(255, protectionFactor));
            verify(numMediaPackets > 0);
            verify(numImportantPackets >= 0 && numImportantPackets <= numMediaPackets);
            // packetList must arrive empty; generated packets are appended to it.
            verify(ArrayListExtensions.getCount(packetList) == 0);

            // 48 is the column count of a 6-byte mask.
            if (numMediaPackets > 48)
            {
                int nmmp = 48;
                Log.warn(StringExtensions.format("Can't protect {0} media packets per frame. Max is {1}.",
                    IntegerExtensions.toString(java.lang.Integer.valueOf(numMediaPackets)),
                    IntegerExtensions.toString(java.lang.Integer.valueOf(nmmp))));
                return false;
            }

            // The initial row width comes from the packet count; insertZerosInBitMasks may widen
            // it when gaps exist.
            int numMaskBytes = (numMediaPackets <= 16) ? 2 : 6;
            // Verify we can protect all the provided packets (have the requisite data available)
            java.util.Iterator iter = mediaPackets.iterator();
            while (iter.hasNext())
            {
                RtpPacketPair pair = (RtpPacketPair)iter.next();
                verify(pair != null);
                if (pair.getCombinedSize() < 12)
                {
                    Log.warn(StringExtensions.format("Media packet {0} bytes is smaller than RTP header.", IntegerExtensions.toString(java.lang.Integer.valueOf(pair.getCombinedSize()))));
                    return false;
                }
                // An oversized packet is only logged, and protection continues.
                if (pair.getCombinedSize() + getPacketOverhead() + 28 > getIPPacketSize())
                {
                    Log.warn(StringExtensions.format("Media packet {0} bytes with overhead is larger than {1}.", IntegerExtensions.toString(java.lang.Integer.valueOf(pair.getCombinedSize())), IntegerExtensions.toString(java.lang.Integer.valueOf(getIPPacketSize()))));
                }
            }

            int numFecPackets = getNumberOfFecPackets(numMediaPackets, protectionFactor);


            // If no FEC packets are needed, return immediately.
            if (numFecPackets == 0)
            {
                // A factor of 0 produces no FEC packets and still counts as success, with
                // packetList left empty.
                return true;
            }

            // A fresh array per call; entries are filled lazily in generateFecBitStrings.
            _generatedFecPackets = new DataBuffer[numFecPackets];

            FecPacketMaskTable maskTable = new FecPacketMaskTable(maskType, numMediaPackets);
            // Six bytes per row regardless of width, so the mask can be widened in place.
            DataBuffer packetMask = DataBuffer.allocate(numFecPackets * 6);

            // Generate the packet masks that denote which packets are protected by each
            generatePacketMasks(numMediaPackets, numFecPackets, numImportantPackets, useUnequalProtection != false, maskTable, packetMask);

            // Returns the number of mask columns after gaps are added, or -1 if they exceed 48.
            int impPacketsCovered = insertZerosInBitMasks(mediaPackets, packetMask, numMaskBytes, numFecPackets);
            bool lBit = impPacketsCovered > 16;

            // If packets do not fit in our bit mask, return an error
            if (impPacketsCovered < 0)
            {
                return false;
            }

            // Generate the FEC packet payloads.
            generateFecBitStrings(mediaPackets, packetMask, numFecPackets, lBit);

            // Generate the FEC packet headers and place them at the start of the FEC packets.
            generateFecUlpHeaders((RtpPacketPair)ArrayListExtensions.getItem(mediaPackets).get(0), packetMask, lBit, numFecPackets);
            ArrayListExtensions.addRange(packetList, (object[])_generatedFecPackets);
            return true;
        }

        /// <summary>
        /// Takes an array of received packets, possibly media and possibly FEC, and follows the FEC rules
        /// (discards everything it can, attempts to recover any packets it can).
        /// </summary>
        /// <param name="receivedPacketList">Collection of packets received from the network.</param>
        /// <param name="recoveredPacketList">Packets to return to the media packet pipeline.</param>
        /// <returns>Did an FEC reconstruction.</returns>
        public virtual bool decode(java.util.ArrayList receivedPacketList,
            java.util.ArrayList recoveredPacketList)
        {
            // When the stored media list is full and a media packet arrives more than 48 away from
            // the newest stored one, all stored state is dropped. The distance is a plain
            // difference, without 16-bit wrap. receivedPacketList must be non-empty in this case,
            // since its first element is read.
            if (ArrayListExtensions.getCount(recoveredPacketList) == getMaxMediaPackets()
                && !((FecReceivedPacket)ArrayListExtensions.getItem(receivedPacketList).get(0)).getIsFec())
            {
                if (MathAssistant.abs(((FecReceivedPacket)ArrayListExtensions.getItem(receivedPacketList).get(0)).getSequenceNumber() -
                    ((FecRecoveredPacket)ArrayListExtensions.getItem(recoveredPacketList).get(ArrayListExtensions.getCount(recoveredPacketList) - 1)).getSequenceNumber()) > 48)
                {
                    resetState(recoveredPacketList);
                }
            }
            insertPackets(receivedPacketList, recoveredPacketList);
            attemptRecover(recoveredPacketList);
            // Always returns true, whether or not anything was recovered.
            return true;
        }

        /// <summary>
        /// Inserts a group of received packets (media and FEC) into our "cache" of packets.
        /// </summary>
        /// <param name="receivedPacketList">The list of recently received packets.</param>
        /// <param name="recoveredPacketList">The list of returnable (media) packets.</param>
        private void insertPackets(java.util.ArrayList receivedPacketList, java.util.ArrayList recoveredPacketList)
        {
            while (ArrayListExtensions.getCount(receivedPacketList) != 0)
            {
                FecReceivedPacket receivedPacket = (FecReceivedPacket)ArrayListExtensions.getItem(receivedPacketList).get(0);

                // The oldest FEC packet is dropped when the new packet is more than 16383 away
                // from it, by plain difference. At most one is dropped per received packet.
                if (ArrayListExtensions.getCount(_fecPacketList) != 0 && MathAssistant.abs(receivedPacket.getSequenceNumber() - ((FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(0)).getSequenceNumber()) > 16383)
                {
                    discardFECPacket((FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(0));
                    ArrayListExtensions.removeAt(_fecPacketList, 0);
                }

                if (receivedPacket.getIsFec()) // Consider FEC packets.
                {
                    insertFECPacket(receivedPacket, recoveredPacketList);
                }
                else
                {
                    insertMediaPacket(receivedPacket, recoveredPacketList);
                }
                // Removing only after processing keeps get(0) pointing at the packet in hand; the
                // caller's list ends up empty.
                ArrayListExtensions.removeAt(receivedPacketList, 0);
            }
            verify(ArrayListExtensions.getCount(receivedPacketList) == 0);
            // Trimming to 48 runs once per batch, after all inserts.
            discardOldPackets(recoveredPacketList); // Remove old packets from the stored collection (Only keep last N entries).
        }

        /// <summary>
        /// Inserts received FEC packets into our collection of FEC packets.
        /// </summary>
        /// <param name="receivedPacket">The current received FEC packet.</param>
        /// <param name="recoveredPacketList">The collection of media packets protected by that FEC packet.</param>
        private void insertFECPacket(FecReceivedPacket receivedPacket,
            java.util.ArrayList recoveredPacketList)
        {
            // Set before any check, so duplicates and rejected packets still count as received.
            setFecPacketReceived(true);
            for (int i = 0; i < ArrayListExtensions.getCount(_fecPacketList); i++)
            {
                // A duplicate sequence number drops the new copy's raw buffer and keeps the stored
                // one.
                if (receivedPacket.getSequenceNumber() == ((FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(i)).getSequenceNumber())
                {
                    receivedPacket.setRaw(null);
                    return;
                }
            }
            FecPacket fecPacket = new FecPacket();
            fecPacket.setRaw(receivedPacket.getRaw());
            fecPacket.setSequenceNumber(receivedPacket.getSequenceNumber());
            fecPacket.setSynchronizationSource(receivedPacket.getSynchronizationSource());

            // The byte layout read here matches generateFecUlpHeaders: base sequence number at 2,
            // L bit 0x40 in byte 0, protection length at 10, mask from 12.
            int mediaStreamSN = fecPacket.getRaw().read16(2);
            int numMaskBytes = ((fecPacket.getRaw().read8(0) & 0x40 /* L bit is 0x40 */) == 0) ? 2 : 6;
            int protectionLength = fecPacket.getRaw().read16(10);
            // Rejects a packet whose header, mask and claimed protected bytes exceed its own
            // length, or whose recovered packet would exceed the 1500-byte recovery buffer.
            if (12 + numMaskBytes + protectionLength > fecPacket.getRaw().getLength() || 12 + protectionLength > getIPPacketSize())
            {
                Log.warn("FEC packet protection length exceeds packet size.");
                return;
            }

            //Add sequence numbers
            for (int i = 0; i < numMaskBytes; i++)
            {
                sbyte bits = (sbyte)fecPacket.getRaw().read8(12 + i);

                for (int j = 0; j < 8; j++)
                {
                    if ((BitAssistant.castInteger((byte)bits) & (1 << (7 - j))) > 0)
                    {
                        var protectedPacket = new FecProtectedPacket();
                        fecPacket.getProtectedPacketList().add(protectedPacket);
                        // Column j of mask byte i protects base + 8i + j, wrapped to 16 bits; base
                        // 65534 with i = 0, j = 3 gives 1. The list is built in ascending sequence
                        // order, which lowerBound and setIntersection rely on.
                        protectedPacket.setSequenceNumber(constrain16(mediaStreamSN + (i << 3) + j));
                        protectedPacket.setRaw(null);
                    }
                }
            }
            // A packet protecting nothing is not stored.
            if (ArrayListExtensions.getCount(fecPacket.getProtectedPacketList()) == 0)
            {
                Log.warn("FEC packet has an all-zero packet mask.");
                return;
            }
            // Assign some of the returned packets to FEC, so it can decode.
            assignRecoveredPackets(fecPacket, recoveredPacketList);
            _fecPacketList.add(fecPacket);
            // Kept in wrap-aware sequence order so index 0 is always the oldest, which the
            // eviction below and in insertPackets relies on.
            Sort.quickSort(_fecPacketList, new PacketLessThanFunction());
            if (ArrayListExtensions.getCount(_fecPacketList) > 48)
            {
                discardFECPacket((FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(0));
                ArrayListExtensions.removeAt(_fecPacketList, 0);
            }
            verify(ArrayListExtensions.getCount(_fecPacketList) <= 48);
        }

        /// <summary>
        /// Inserts received media packets into our collection of media packets.
        /// </summary>
        /// <param name="receivedPacket">The current media packet.</param>
        /// <param name="recoveredPacketList">The media packet must be inserted into this list.</param>
        private void insertMediaPacket(FecReceivedPacket receivedPacket,
            java.util.ArrayList recoveredPacketList)
        {
            for (var i = 0; i < ArrayListExtensions.getCount(recoveredPacketList); i++)
            {
                if (receivedPacket.getSequenceNumber() == ((FecRecoveredPacket)ArrayListExtensions.getItem(recoveredPacketList).get(i)).getSequenceNumber())
                {
                    // Duplicate media packets are dropped, and the first copy stays.
                    receivedPacket.setRaw(null);
                    return;
                }
            }
            var recoveredPacket = new FecRecoveredPacket();
            recoveredPacket.setWasRecovered(false);
            // Received packets are marked as returned and not recovered; only packets rebuilt by
            // FEC start unreturned.
            recoveredPacket.setReturned(true);
            recoveredPacket.setSequenceNumber(receivedPacket.getSequenceNumber());
            recoveredPacket.setRaw(receivedPacket.getRaw());
            recoveredPacketList.add(recoveredPacket);
            // Sorted order is required by setIntersection and by discardOldPackets dropping from
            // the front.
            Sort.quickSort(recoveredPacketList, new RecoveredPacketLessThanFunction());
            // Fills this packet's slot in every stored FEC packet that protects it.
            updateCoveringFECPackets(recoveredPacket);
        }

        /// <summary>
        /// Discards packets that are too old for FEC decoding to use.
        /// </summary>
        /// <param name="recoveredPacketList">The list of stored media packets.</param>
        private static void discardOldPackets(java.util.ArrayList recoveredPacketList)
        {
            while (ArrayListExtensions.getCount(recoveredPacketList) > getMaxMediaPackets())
            {
                // The list is sorted, so index 0 is the oldest. A recovered packet the caller has
                // not taken yet is lost with a warning.
                if (!((FecRecoveredPacket)ArrayListExtensions.getItem(recoveredPacketList).get(0)).getReturned())
                {
                    Log.warn("Unrecovered packet being dropped.");
                }
                ArrayListExtensions.removeAt(recoveredPacketList, 0);
            }
            verify(ArrayListExtensions.getCount(recoveredPacketList) <= getMaxMediaPackets());
        }

        /// <summary>
        /// Discards a FEC packet and all media packets it protected.
        /// </summary>
        /// <param name="fecPacket">The FEC packet.</param>
        private static void discardFECPacket(FecPacket fecPacket)
        {
            while (ArrayListExtensions.getCount(fecPacket.getProtectedPacketList()) != 0)
            {
                ArrayListExtensions.removeAt(fecPacket.getProtectedPacketList(), 0);
            }
            verify(ArrayListExtensions.getCount(fecPacket.getProtectedPacketList()) == 0);
        }

        /// <summary>
        /// Calculates the number of protected packets missing from an FEC packet.
        /// </summary>
        /// <param name="fecPacket">The FEC packet.</param>
        /// <returns>The number of missing packets.</returns>
        private static int numCoveredPacketsMissing(FecPacket fecPacket)
        {
            int numPacketsMissing = 0;
            java.util.Iterator iter = fecPacket.getProtectedPacketList().iterator();
            while (iter.hasNext())
            {
                FecProtectedPacket packet = (FecProtectedPacket)iter.next();
                if (packet.getRaw() == null)
                {
                    numPacketsMissing++;
                    // Callers only distinguish 0, 1 and more, so counting stops at 2.
                    if (numPacketsMissing > 1)
                    {
                        return numPacketsMissing;
                    }
                }
            }
            return numPacketsMissing;
        }

        /// <summary>
        /// Recovers a media packet using FEC.
        /// </summary>
        /// <param name="fecPacket">The FEC packet.</param>
        /// <param name="recPacketToInsert">The recovered packet to return.</param>
        private static void recoverPacket(FecPacket fecPacket, FecRecoveredPacket recPacketToInsert)
        {
            // Needs exactly one protected packet with no raw buffer. Its sequence number becomes
            // the recovered one, and every other protected packet is XORed out.
            initRecovery(fecPacket, recPacketToInsert);

            java.util.Iterator iter = fecPacket.getProtectedPacketList().iterator();
            while (iter.hasNext())
            {
                FecProtectedPacket packet = (FecProtectedPacket)iter.next();
                if (packet.getRaw() == null)
                {
                    recPacketToInsert.setSequenceNumber(packet.getSequenceNumber());
                }
                else
                {
                    xorPackets(packet.getRaw(), recPacketToInsert);
                }
            }
            finishRecovery(recPacketToInsert);
        }

        /// <summary>
        /// Updates the media packets protected by an FEC packet after a media packet is recovered.
        /// </summary>
        /// <param name="packet">The recovered packet.</param>
        private void updateCoveringFECPackets(FecRecoveredPacket packet)
        {
            for (int i = 0; i < ArrayListExtensions.getCount(_fecPacketList); i++)
            {
                java.util.ArrayList protectedPackets = ((FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(i)).getProtectedPacketList();
                int index = lowerBound(protectedPackets, 0, ArrayListExtensions.getCount(protectedPackets), packet,
                    new SortablePacketLessThanFunction());
                if ((index < ArrayListExtensions.getCount(protectedPackets)) && ((FecProtectedPacket)ArrayListExtensions.getItem(protectedPackets).get(index)).getSequenceNumber() == packet.getSequenceNumber())
                {
                    ((FecProtectedPacket)ArrayListExtensions.getItem(protectedPackets).get(index)).setRaw(packet.getRaw());
                }
            }
        }

        /// <summary>
        /// Binary search returning the first index in [first, last) not older than val, or last if
        /// none. The array must be sorted by comp.
        /// </summary>
        private static int lowerBound(java.util.ArrayList array, int first, int last, FecRecoveredPacket val, IFunction2 comp)
        {
            int indexToCheck = 0, step = 0, count = MathAssistant.abs(last - first);
            while (count > 0)
            {
                indexToCheck = first;
                step = count / 2;
                indexToCheck = indexToCheck + step;
                if (Global.equals(comp.invoke(ArrayListExtensions.getItem(array).get(indexToCheck), val), CompareResult.Negative))
                {
                    indexToCheck = indexToCheck + 1;
                    first = indexToCheck;
                    count -= step + 1;
                }
                else
                {
                    count = step;
                }
            }
            return first;
        }

        /// <summary>
        /// Creates a new packet recovered by FEC.
        /// </summary>
        /// <param name="fecPacket">Packet containing media packet to re-generate.</param>
        /// <param name="recovered">New media packet to generate.</param>
        private static void initRecovery(FecPacket fecPacket, FecRecoveredPacket recovered)
        {
            // Size of the ULP level header, 4 or 8 bytes by the L bit; the protected bytes start
            // after 10 plus this.
            var csrcSize = (fecPacket.getRaw().read8(0) & 0x40 /* L bit is 0x40 */) == 0 ? 4 : 8;
            // 1500 bytes, the bound insertFECPacket enforced on 12 + protection length, so the
            // copy at offset 12 fits.
            recovered.setRaw(DataBuffer.allocate(getIPPacketSize()));
            recovered.setReturned(false);
            recovered.setWasRecovered(true);

            var tmpBuffer = DataBuffer.allocate(2);
            blockCopy(recovered.getLengthRecovery(), 0, fecPacket.getRaw(), 8, 2);
            blockCopy(tmpBuffer, 0, fecPacket.getRaw(), 10, 2);
            // Protected bytes go to offset 12, where the media packet's bytes after the fixed RTP
            // header sit.
            blockCopy(recovered.getRaw(), 12, fecPacket.getRaw(), 10 + csrcSize, tmpBuffer.read16(0));
            blockCopy(recovered.getLengthRecovery(), 0, fecPacket.getRaw(), 8, 2);
            blockCopy(recovered.getRaw(), fecPacket.getRaw(), 2);
            blockCopy(recovered.getRaw(), 4, fecPacket.getRaw(), 4, 4);
            // Sequence number and source are not covered by the XOR. The source is taken from the
            // FEC packet, and the sequence number is set in finishRecovery.
            recovered.getRaw().write32(fecPacket.getSynchronizationSource(), 8);
        }

        /// <summary>
        /// Recovers the packet by iteratively XOR-ing protected packets.
        /// </summary>
        /// <param name="srcPacket">The protected packet.</param>
        /// <param name="dstPacket">The packet being recovered.</param>
        private static void xorPackets(DataBuffer srcPacket, FecRecoveredPacket dstPacket)
        {

            // These are the same fields generateFecBitStrings covers: bytes 0-1, timestamp bytes
            // 4-7, length recovery, and every byte from 12 to the end of the source packet. Bytes
            // 2-3 and 8-11 are skipped.
            for (int i = 0; i < 2; i++)
            {

                dstPacket.getRaw().write8(dstPacket.getRaw().read8(i) ^ srcPacket.read8(i), i);

            }
            for (int i = 4; i < 8; i++)
            {

                dstPacket.getRaw().write8(dstPacket.getRaw().read8(i) ^ srcPacket.read8(i), i);

            }
            var recLength = DataBuffer.allocate(2);
            recLength.write16(srcPacket.getLength() - 12, 0);
            dstPacket.getLengthRecovery().write8(dstPacket.getLengthRecovery().read8(0) ^ recLength.read8(0), 0);
            dstPacket.getLengthRecovery().write8(dstPacket.getLengthRecovery().read8(1) ^ recLength.read8(1), 1);

            for (int i = 12; i < srcPacket.getLength(); i++)
            {

                dstPacket.getRaw().write8(dstPacket.getRaw().read8(i) ^ srcPacket.read8(i), i);

            }
        }

        /// <summary>
        /// Fixes the length of our newly recovered packet to remove the length and sequence number recovery fields.
        /// </summary>
        /// <param name="recovered">The recovered packet.</param>
        private static void finishRecovery(FecRecoveredPacket recovered)
        {
            // The top two bits of byte 0 carried the E and L flags in the FEC packet, so XOR
            // cannot restore them; they are written here directly.
            recovered.getRaw().write1(true, 0, 0);
            recovered.getRaw().write1(false, 0, 1);
            recovered.getRaw().write16(recovered.getSequenceNumber(), 2);
            // Trims to the recovered length plus the 12-byte fixed header, e.g. 188 + 12 = 200.
            recovered.shrinkPacket(recovered.getLengthRecovery().read16(0) + 12);
        }

        /// <summary>
        /// Attempts to recover packets by using the stored FEC packets.
        /// </summary>
        /// <param name="recoveredPacketList">List of media packets protected by FEC.</param>
        private void attemptRecover(java.util.ArrayList recoveredPacketList)
        {
            int currentFecPacket = 0;
            while (currentFecPacket != ArrayListExtensions.getCount(_fecPacketList))
            {
                var fecPacket = (FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(currentFecPacket);
                int numPacketsMissing = numCoveredPacketsMissing(fecPacket);
                // One missing packet is the only case a single XOR can rebuild.
                if (numPacketsMissing == 1)
                {
                    FecRecoveredPacket recPacketToInsert = new FecRecoveredPacket();
                    recPacketToInsert.setRaw(null);
                    recoverPacket((FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(currentFecPacket), recPacketToInsert);

                    recoveredPacketList.add(recPacketToInsert);
                    Sort.quickSort(recoveredPacketList, new RecoveredPacketLessThanFunction());

                    updateCoveringFECPackets(recPacketToInsert);
                    discardOldPackets(recoveredPacketList);
                    discardFECPacket((FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(currentFecPacket));
                    ArrayListExtensions.removeAt(_fecPacketList, currentFecPacket);
                    // A recovery can leave other FEC packets with exactly one missing, and the
                    // removal shifts indices, so the scan starts over from the first FEC packet.
                    currentFecPacket = 0;
                }
                else if (numPacketsMissing == 0) // remove packets we don't really need.
                {
                    // All protected packets are present, so this FEC packet has nothing left to
                    // give. The index is not advanced because the list shifted.
                    var fecPacketToDestroy = (FecPacket)ArrayListExtensions.getItem(_fecPacketList).get(currentFecPacket);
                    discardFECPacket(fecPacketToDestroy);
                    ArrayListExtensions.removeAt(_fecPacketList, currentFecPacket);
                }
                else
                {
                    currentFecPacket += 1;
                }
            }
        }

        /// <summary>
        /// Attaches the raw buffers of already stored media packets to the matching protected
        /// entries of a new FEC packet. Both lists must be sorted in wrap-aware order.
        /// </summary>
        private static void assignRecoveredPackets(FecPacket fecPacket, java.util.ArrayList recoveredPackets)
        {
            var protectedPackets = fecPacket.getProtectedPacketList();
            var recPacketIntersect = new java.util.ArrayList();
            setIntersection(recoveredPackets, 0, ArrayListExtensions.getCount(recoveredPackets), protectedPackets, 0, ArrayListExtensions.getCount(protectedPackets), recPacketIntersect,
                new SortablePacketLessThanFunction());
            var currentPacket = 0;
            for (int j = 0; j < ArrayListExtensions.getCount(recPacketIntersect); j++)
            {
                // currentPacket is not reset, since intersections come out in ascending order;
                // each search resumes where the last one matched.
                for (; currentPacket < ArrayListExtensions.getCount(protectedPackets); currentPacket++)
                {
                    if (((FecProtectedPacket)ArrayListExtensions.getItem(protectedPackets).get(currentPacket)).getSequenceNumber() ==
                        ((FecRecoveredPacket)ArrayListExtensions.getItem(recPacketIntersect).get(j)).getSequenceNumber())
                        break;
                }
                if (currentPacket == ArrayListExtensions.getCount(protectedPackets))
                    Log.error("Could not find unrecovered packet in FEC context.");
                if (currentPacket < ArrayListExtensions.getCount(protectedPackets))
                {
                    ((FecProtectedPacket)ArrayListExtensions.getItem(protectedPackets).get(currentPacket)).setRaw(((FecRecoveredPacket)ArrayListExtensions.getItem(recPacketIntersect).get(j)).getRaw());
                }
            }
        }

        /// <summary>
        /// Merge-style intersection of two sorted ranges, appending matching elements from array1
        /// to result. Two items match when neither compares less.
        /// </summary>
        private static java.util.ArrayList setIntersection(
            java.util.ArrayList array1, int first1, int last1,
            java.util.ArrayList array2, int first2, int last2,
            java.util.ArrayList result, IFunction2 comp)
        {
            while (first1 != last1 && first2 != last2)
            {
                if (Global.equals(comp.invoke(ArrayListExtensions.getItem(array1).get(first1), ArrayListExtensions.getItem(array2).get(first2)), CompareResult.Negative))
                {
                    first1++;
                }
                else if (Global.equals(comp.invoke(ArrayListExtensions.getItem(array2).get(first2), ArrayListExtensions.getItem(array1).get(first1)), CompareResult.Negative))
                {
                    first2++;
                }
                else
                {
                    result.add(ArrayListExtensions.getItem(array1).get(first1));
                    first1++;
                    first2++;
                }
            }
            return result;
        }

        private static CompareResult packetLessThan(FecPacket first, FecPacket second)
        {
            return sortablePacketLessThan(first, second);
        }

        private static CompareResult recoveredPacketLessThan(FecRecoveredPacket first, FecRecoveredPacket second)
        {
            return sortablePacketLessThan(first, second);
        }

        /// <summary>
        /// Negative means first is older under 16-bit wrap. Equal numbers give Positive, so
        /// equality is detected by comparing both ways.
        /// </summary>
        private static CompareResult sortablePacketLessThan(FecSortablePacket first, FecSortablePacket second)
        {
            if (isNewerSequenceNumber(second.getSequenceNumber(), first.getSequenceNumber()))
            {
                return CompareResult.Negative;
            }
            return CompareResult.Positive;
        }

        /// <summary>
        /// Returns true if a sequence number is newer than the preceding sequence number.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number to check.</param>
        /// <param name="previousSequenceNumber">The preceding sequence number.</param>
        /// <returns>True if sequence number is newer, false otherwise.</returns>
        private static bool isNewerSequenceNumber(int sequenceNumber, int previousSequenceNumber)
        {
            // Newer means the forward distance is 1..0x7FFF; 0 is newer than 65535 because the
            // wrapped distance is 1.
            return sequenceNumber != previousSequenceNumber && ((constrain16(sequenceNumber - previousSequenceNumber)) < 0x8000);
        }

        /// <summary>
        /// Used to limit all sequence numbers to the range 0 - 2^16 - 1.
        /// </summary>
        /// <param name="value">The unconstrained value of our sequence number.</param>
        /// <returns>The sequence number bounded between 2^16 and 0.</returns>
        private static int constrain16(int value)
        {
            // Wraps into 0..65535 by whole multiples of 65536; -1 becomes 65535.
            while (value < 0)
                value += 0x00010000;
            while (value > 0x0000FFFF)
                value -= 0x00010000;
            return value;
        }

        /// <summary>
        /// Parses and returns the media packet sequence number.
        /// </summary>
        /// <param name="packet">The media packet.</param>
        /// <returns>The sequence number.</returns>
        private static int parseSequenceNumber(DataBuffer packet)
        {
            return packet.read16(2);
        }

        /// <summary>
        /// Shifts two FEC packets sets of packets protected so the two do not overlap.
        /// </summary>
        /// <param name="numMaskBytes">Number of bytes in the new masked.</param>
        /// <param name="resMaskBytes">Number of bytes in the sub mask being shifted.</param>
        /// <param name="numColumnShift">Indices to begin copying at.</param>
        /// <param name="endRow">Number of rows in the new mask.</param>
        /// <param name="subMask">The portion of the FEC mask iterated over.</param>
        /// <param name="packetMask">The FEC packet being modified.</param>
        private void shiftFitSubMask(int numMaskBytes, int resMaskBytes, int numColumnShift, int endRow,
            byte[] subMask, DataBuffer packetMask)
        {
            // The column shift is split into whole bytes and bits; 10 gives byteShift 1 and shift
            // 2.
            int shift = numColumnShift % 8;
            int byteShift = numColumnShift >> 3;
            for (int i = numColumnShift; i < endRow; i++)
            {
                var newMaskIndex = i * numMaskBytes + resMaskBytes - 1 + byteShift;
                var oldMaskIndex = (i - numColumnShift) * resMaskBytes + resMaskBytes - 1;

                int tmpLeft = 0;
                int tmpRight = 0;
                int newByte = 0;
                if (numMaskBytes > resMaskBytes)
                {
                    tmpRight = (sbyte)BitAssistant.leftShift(subMask[oldMaskIndex], 8 - shift);
                    packetMask.set((byte)tmpRight, newMaskIndex + 1, 1);
                }
                for (var j = resMaskBytes - 1; j > 0; j--)
                {
                    tmpLeft = (sbyte)BitAssistant.rightShift(subMask[oldMaskIndex], shift);
                    tmpRight = (sbyte)BitAssistant.leftShift(subMask[oldMaskIndex - 1], 8 - shift);
                    newByte = tmpLeft | tmpRight;
                    packetMask.set((byte)newByte, newMaskIndex, 1);
                    newMaskIndex--;
                    oldMaskIndex--;
                }
                tmpLeft = (sbyte)BitAssistant.rightShift(subMask[oldMaskIndex], shift);
                packetMask.set((byte)tmpLeft, newMaskIndex, 1);
            }
        }

        private void unequalProtectionMask(int numMediaPackets, int numFecPackets, int numImpPackets, int numMaskBytes,
            DataBuffer packetMask, FecPacketMaskTable maskTable)
        {
            // The mode is fixed to Overlap here, so the allocation step always runs and the
            // remaining rows cover all media packets.
            FecProtectionMode fecProtectionMode = FecProtectionMode.Overlap;
            int numFecForImpPackets = 0;
            if (!Global.equals(fecProtectionMode, FecProtectionMode.BiasFirstPacket))
            {
                numFecForImpPackets = setProtectionAllocation(numMediaPackets, numFecPackets, numImpPackets);
            }
            int numFecRemaining = numFecPackets - numFecForImpPackets;
            if (numFecForImpPackets > 0)
            {
                importantPacketProtection(numFecForImpPackets, numImpPackets,
                    numMaskBytes, packetMask, maskTable);
            }
            if (numFecRemaining > 0)
            {
                remainingPacketProtection(numMediaPackets, numFecRemaining, numFecForImpPackets, numMaskBytes, fecProtectionMode,
                    packetMask, maskTable);
            }
        }
        private int setProtectionAllocation(int numMediaPackets, int numFecPackets, int numImpPackets)
        {
            double fecRatioImp = 0.5;
            // Half of the FEC packets, rounded down, go to important packets, capped at
            // numImpPackets: 5 FEC and 3 important give 2.
            int numFecForImpData = (int)(fecRatioImp * numFecPackets);
            int numFecForImpPackets = (numImpPackets >= numFecForImpData) ? numFecForImpData : numImpPackets;

            // A single FEC packet is not spent on important packets when they are under half of
            // the media; 10 media with 3 important get 0.
            if (numFecPackets == 1 && numMediaPackets > 2 * numImpPackets)
            {
                numFecForImpPackets = 0;
            }
            return numFecForImpPackets;
        }
        private void importantPacketProtection(int numFecForImpPackets, int numImpPackets,
            int numMaskBytes, DataBuffer packetMask, FecPacketMaskTable maskTable)
        {
            int numImpMaskBytes = (numImpPackets <= 16) ? 0 : 1;
            int numSubMaskBytes = (numImpMaskBytes == 0) ? 2 : 6;
            var subMask = maskTable.getTable()[numImpPackets - 1][numFecForImpPackets - 1];
            // Important rows occupy the first numFecForImpPackets rows; a 2-byte submask is copied
            // into the start of wider rows.
            fitSubMask(numMaskBytes, numSubMaskBytes, numFecForImpPackets, subMask, packetMask);
        }

        private void remainingPacketProtection(int numMediaPackets,
            int numFecRemaining, int numFecForImpPackets, int numMaskBytes, FecProtectionMode mode,
            DataBuffer packetMask, FecPacketMaskTable maskTable)
        {
            if (Global.equals(mode, FecProtectionMode.NoOverlap))
            {
                int numRemainingMaskBytes = (numMediaPackets - numFecForImpPackets) <= 16 ? 0 : 1;
                int numRemainingSubMaskBytes = (numRemainingMaskBytes == 0) ? 2 : 6;
                var subMask = maskTable.getTable()[numMediaPackets - numFecForImpPackets - 1]
                    [numFecRemaining - 1];

                shiftFitSubMask(numMaskBytes, numRemainingSubMaskBytes, numFecForImpPackets,
                    numFecForImpPackets + numFecRemaining, subMask, packetMask);
            }
            else if (Global.equals(mode, FecProtectionMode.Overlap) || Global.equals(mode, FecProtectionMode.BiasFirstPacket))
            {
                var subMask = maskTable.getTable()[numMediaPackets - 1][numFecRemaining - 1];

                // Rows for the rest start right after the important rows and use the table entry
                // for the full group.
                fitSubMask(numMaskBytes, numMaskBytes, numFecRemaining, subMask, packetMask, numFecForImpPackets * numMaskBytes);

                if (Global.equals(mode, FecProtectionMode.BiasFirstPacket))
                {
                    for (int i = 0; i < numFecRemaining; i++)
                    {
                        var offset = i * numMaskBytes;
                        packetMask.set((byte)(packetMask.read8(offset) | 0x80), offset, 1);
                    }
                }
            }
            else
            {
                verify(false);
            }
        }

        /// <summary>
        /// Adapter so the sort and search helpers can call sortablePacketLessThan through
        /// IFunction2.
        /// </summary>
        internal sealed class SortablePacketLessThanFunction : java.lang.Object, IFunctionDelegate2, IFunction2
        {
            public CompareResult invoke(FecSortablePacket first, FecSortablePacket second)
            {
                return sortablePacketLessThan(first, second);
            }

            public string getId()
            {
                return "valmebex.mitavik.FecContext.sortablePacketLessThan";
            }

            public object invoke(object obj1, object obj2)
            {
                return invoke((FecSortablePacket)obj1, (FecSortablePacket)obj2);
            }
        }

        internal sealed class RecoveredPacketLessThanFunction : java.lang.Object, IFunctionDelegate2, IFunction2
        {
            public CompareResult invoke(FecRecoveredPacket first, FecRecoveredPacket second)
            {
                return recoveredPacketLessThan(first, second);
            }

            public string getId()
            {
                return "valmebex.mitavik.FecContext.recoveredPacketLessThan";
            }

            public object invoke(object obj1, object obj2)
            {
                return invoke((FecRecoveredPacket)obj1, (FecRecoveredPacket)obj2);
            }
        }

        internal sealed class PacketLessThanFunction : java.lang.Object, IFunctionDelegate2, IFunction2
        {
            public CompareResult invoke(FecPacket first, FecPacket second)
            {
                return packetLessThan(first, second);
            }

            public string getId()
            {
                return "valmebex.mitavik.FecContext.packetLessThan";
            }

            public object invoke(object obj1, object obj2)
            {
                return invoke((FecPacket)obj1, (FecPacket)obj2);
            }
        }
    }
}
