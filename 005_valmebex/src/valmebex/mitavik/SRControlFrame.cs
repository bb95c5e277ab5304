/*
 * Reads and writes the sender information of a report control frame directly in its data buffer,
 * at fixed byte offsets. The fields are a 64-bit NTP timestamp at offset 8, then a 32-bit RTP
 * timestamp, packet count and octet count at offsets 16, 20 and 24. Report blocks start at
 * getReportBlockOffset, after the frame header, the payload header and the 20-byte sender info.
 * Each constructor either wraps a given buffer or gets a freshly allocated one, and then fills the
 * fields through the setters.
 */
namespace valmebex.mitavik
{
	public class SRControlFrame : ReportControlFrame
	{
		public virtual long getNtpTimestamp()
		{
			return getDataBuffer().read64(8);
		}

		public static int getRegisteredPayloadType()
		{
			return 200;
		}

		public virtual long getRtpTimestamp()
		{
			return getDataBuffer().read32(16);
		}

		/// <summary>
		/// The base constructor is given the report block offset so the block is placed after the
		/// sender info; the sender fields are then written by the setters.
		/// </summary>
		public SRControlFrame(long synchronizationSource, long ntpTimestamp, long rtpTimestamp, long packetCount, long octetCount, ReportBlock reportBlock) : base(getRegisteredPayloadType(), synchronizationSource, reportBlock, getReportBlockOffset())
		{
			setNtpTimestamp(ntpTimestamp);
			setRtpTimestamp(rtpTimestamp);
			setPacketCount(packetCount);
			setOctetCount(octetCount);
		}

		public SRControlFrame(DataBuffer buffer) : base(getRegisteredPayloadType(), getReportBlockOffset(), buffer)
		{
			// The payload type is written again after wrapping, so the frame reports type 200
			// whatever the buffer held before.
			setPayloadType(getRegisteredPayloadType());
		}

		public SRControlFrame() : base(getRegisteredPayloadType(), getReportBlockOffset(), DataBuffer.allocate(getReportBlockOffset()))
		{
			// With no report blocks, the payload length covers only the payload header plus the 20
			// bytes of sender info.
			setPayloadLengthWithPadding(ReportControlFrame.getFixedPayloadHeaderLength() + SRControlFrame.getFixedSenderInfoPayloadLength());
		}

		public virtual void setRtpTimestamp(long value)
		{
			getDataBuffer().write32(value, 16);
		}

		public virtual void setNtpTimestamp(long value)
		{
			getDataBuffer().write64(value, 8);
		}

		public virtual long getPacketCount()
		{
			return getDataBuffer().read32(20);
		}

		public virtual void setPacketCount(long value)
		{
			getDataBuffer().write32(value, 20);
		}

		public virtual long getOctetCount()
		{
			return getDataBuffer().read32(24);
		}

		public virtual void setOctetCount(long value)
		{
			getDataBuffer().write32(value, 24);
		}

		/// <summary>
		/// Eight bytes of NTP timestamp plus three 4-byte fields: 8 + 4 + 4 + 4 = 20.
		/// </summary>
		public static int getFixedSenderInfoPayloadLength()
		{
			return 20;
		}

		public static int getReportBlockOffset()
		{
			return MediaControlFrame.getFixedHeaderLength() + ReportControlFrame.getFixedPayloadHeaderLength() + SRControlFrame.getFixedSenderInfoPayloadLength();
		}

		public SRControlFrame(long synchronizationSource, long ntpTimestamp, long rtpTimestamp, long packetCount, long octetCount, ReportBlock[] reportBlocks) : base(getRegisteredPayloadType(), synchronizationSource, reportBlocks, getReportBlockOffset())
		{
			setNtpTimestamp(ntpTimestamp);
			setRtpTimestamp(rtpTimestamp);
			setPacketCount(packetCount);
			setOctetCount(octetCount);
		}

		/// <summary>
		/// Chains to the buffer constructor with a buffer exactly as long as the report block
		/// offset, leaving room for no report blocks.
		/// </summary>
		public SRControlFrame(long synchronizationSource, long ntpTimestamp, long rtpTimestamp, long packetCount, long octetCount) : this(DataBuffer.allocate(getReportBlockOffset()))
		{
			setPayloadType(getRegisteredPayloadType());
			setSynchronizationSource(synchronizationSource);
			setNtpTimestamp(ntpTimestamp);
			setRtpTimestamp(rtpTimestamp);
			setPacketCount(packetCount);
			setOctetCount(octetCount);
			// The payload length is set last, sized for the sender info with no report blocks.
			setPayloadLengthWithPadding(ReportControlFrame.getFixedPayloadHeaderLength() + getFixedSenderInfoPayloadLength());
		}
	}
}
