/*
 * Lays out an abstract control frame as a fixed header, a 4-byte synchronization source written at
 * byte offset 4, and then a run of report blocks starting at a chosen offset (by default the fixed
 * header length plus 4). One set of constructors builds a new buffer and copies the given blocks'
 * bytes into it one after another. Another parses an existing buffer by slicing it into
 * fixed-length blocks. The report count in the header is rewritten whenever the block array is
 * replaced.
 */
namespace valmebex.mitavik
{
    using System;

    public abstract class ReportControlFrame : MediaControlFrame
    {
        /// <summary>
        /// Null until a block array is set; readers go through getReportBlocks, which turns null
        /// into an empty array.
        /// </summary>
        private ReportBlock[] __reportBlocks;

        public virtual ReportBlock[] getReportBlocks()
        {
            return __reportBlocks == null ? new ReportBlock[0] : __reportBlocks;
        }

        public static int getFixedPayloadHeaderLength()
        {
            return 4;
        }

        /// <summary>
        /// The buffer is sized for fixed-length blocks, but each copy below advances by the source
        /// block's own buffer length.
        /// </summary>
        public ReportControlFrame(int payloadType, long synchronizationSource, ReportBlock[] reportBlocks, int reportBlockOffset) : base(DataBuffer.allocate(reportBlockOffset + ArrayExtensions.getLength((object[])reportBlocks) * ReportBlock.getFixedPayloadLength()))
        {
            base.setPayloadType(payloadType);
            setSynchronizationSource(synchronizationSource);
            // Creates an array of empty slots; the loop fills them through getReportBlocks(),
            // which returns this same stored array rather than a new one.
            setReportBlocks(new ReportBlock[ArrayExtensions.getLength((object[])reportBlocks)]);
            setReceptionReportCount(ArrayExtensions.getLength((object[])reportBlocks));
            int offset = reportBlockOffset;
            int length = 0;
            for (int i = 0; i < ArrayExtensions.getLength((object[])reportBlocks); i++)
            {
                length = reportBlocks[i].getDataBuffer().getLength();
                getReportBlocks()[i] = new ReportBlock(base.getDataBuffer().subset(offset, length));
                getReportBlocks()[i].getDataBuffer().write(reportBlocks[i].getDataBuffer(), 0);
                offset += length;
            }
            // The payload length counts everything after the fixed header, i.e. the end offset of
            // the last copied block minus the header length.
            base.setPayloadLengthWithPadding(offset - MediaControlFrame.getFixedHeaderLength());
        }

        public ReportControlFrame(int payloadType, long synchronizationSource, ReportBlock[] reportBlocks) : this(payloadType, synchronizationSource, reportBlocks, MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength())
        {
        }

        /// <summary>
        /// Writes only the header bytes at offset 4 and leaves the block array alone.
        /// </summary>
        public virtual void setSynchronizationSource(long value)
        {
            base.getDataBuffer().write32(value, getFixedPayloadHeaderLength());
        }

        /// <summary>
        /// Only replaces the stored array and the count in the header; no block bytes are written
        /// into the frame's buffer.
        /// </summary>
        public virtual void setReportBlocks(ReportBlock[] value)
        {
            if (value == null)
            {
                value = new ReportBlock[0];
            }
            setReceptionReportCount(ArrayExtensions.getLength((object[])value));
            __reportBlocks = value;
        }

        private void setReceptionReportCount(int value)
        {
            base.setByte1Last5Bits(value);
        }

        public virtual int getReceptionReportCount()
        {
            return base.getByte1Last5Bits();
        }

        /// <summary>
        /// Returns the first block, as chosen by Utility.firstOrDefault on the current array.
        /// </summary>
        public virtual ReportBlock getReportBlock()
        {
            return (ReportBlock)Utility.firstOrDefault((object[])getReportBlocks());
        }

        /// <summary>
        /// Linear scan that returns the first block whose source matches, or null when none does or
        /// the array is empty.
        /// </summary>
        public virtual ReportBlock getReportBlock(long synchronizationSource)
        {
            ReportBlock[] reportBlocks = getReportBlocks();
            for (int i = 0; i < reportBlocks.Length; i++)
            {
                ReportBlock block = reportBlocks[i];
                if (block.getSynchronizationSource() == synchronizationSource)
                {
                    return block;
                }
            }
            return null;
        }

        public virtual long getSynchronizationSource()
        {
            return base.getDataBuffer().read32(getFixedPayloadHeaderLength());
        }

        public ReportControlFrame(int payloadType, long synchronizationSource, ReportBlock reportBlock) : this(payloadType, synchronizationSource, (object)reportBlock != null ? new ReportBlock[] { reportBlock } : null)
        {
        }

        public ReportControlFrame(int payloadType, long synchronizationSource, ReportBlock reportBlock, int reportBlockOffset) : this(payloadType, synchronizationSource, (object)reportBlock != null ? new ReportBlock[] { reportBlock } : null, reportBlockOffset)
        {
        }

        /// <summary>
        /// Parses blocks from an existing buffer, starting at reportBlockOffset.
        /// </summary>
        public ReportControlFrame(int payloadType, int reportBlockOffset, DataBuffer buffer) : base(buffer)
        {
            int minLength;
            base.setPayloadType(payloadType);
            // Rejects buffers too short to hold the fixed header and the 4-byte source, wrapping
            // the message in a RuntimeException.
            if (buffer.getLength() < (MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength()))
            {
                minLength = MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength();
                java.lang.Exception exception = new java.lang.Exception(StringExtensions.concat("DataBuffer must be at least ", IntegerExtensions.toString(java.lang.Integer.valueOf(minLength)), " bytes"));
                throw new java.lang.RuntimeException((Exception)exception);
            }
            int length = base.getDataBuffer().getLength() - reportBlockOffset;
            int fixedPayloadLength = ReportBlock.getFixedPayloadLength();
            // Integer division drops any tail shorter than one block; e.g. 2 full blocks plus 5
            // spare bytes gives a count of 2.
            int blockCount = (fixedPayloadLength == -1) ? -length : (length / fixedPayloadLength);
            int value = blockCount;
            setReceptionReportCount(value);
            setReportBlocks(new ReportBlock[blockCount]);
            int offset = reportBlockOffset;
            for (int i = 0; i < blockCount; i++)
            {
                // Each block is a fixed-length subset of the given buffer, taken at the running
                // offset.
                getReportBlocks()[i] = new ReportBlock(buffer.subset(offset, ReportBlock.getFixedPayloadLength()));
                offset += ReportBlock.getFixedPayloadLength();
            }
            base.setPayloadLengthWithPadding(offset - MediaControlFrame.getFixedHeaderLength());
        }

        /// <summary>
        /// A null value ends up, through setReportBlocks, as an empty array and a count of zero.
        /// </summary>
        public virtual void setReportBlock(ReportBlock value)
        {
            setReportBlocks((object)value != null ? new ReportBlock[] { value } : null);
        }
    }
}
