/*
 * Views a 24-byte report block held in a DataBuffer; each getter and setter reads or writes one
 * field at a fixed byte offset, and no copies are kept in fields. Bytes 0, 8, 12, 16 and 20 each
 * start a 32-bit value: synchronization source, extended highest sequence number, jitter, last
 * sender report timestamp and the delay since it. Byte 4 holds the 8-bit fraction lost, and bytes
 * 5 to 7 hold the 24-bit cumulative loss count. The constructors either wrap an existing buffer
 * after checking it, or allocate a fresh 24-byte buffer and fill it through the setters.
 */
#pragma warning disable 109

using System;

using java.lang;

using System.Runtime.CompilerServices;

namespace valmebex.mitavik {
	public class ReportBlock: global::java.lang.Object {
		
		/// <summary>
		/// The only state: every field value lives in this buffer, so two blocks sharing one buffer
		/// see each other's writes.
		/// </summary>
		private global::valmebex.mitavik.DataBuffer _dataBuffer = null;
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(91)]
		public virtual double getPercentLost() {
			// Divides the 8-bit fraction by 255.0, so a byte of 255 gives 1.0 and a byte of 64
			// gives about 0.251.
			return this.getFractionLost() / 255.0;
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(17)]
		public virtual int getCumulativeNumberOfPacketsLost() {
			// Reads the three bytes at offsets 5 to 7 that setCumulativeNumberOfPacketsLost
			// writes.
			return this.getDataBuffer().read24Signed(5);
		}
		
		[global::IKVM.Attributes.LineNumberTable(26)]
		public virtual global::valmebex.mitavik.DataBuffer getDataBuffer() {
			return this._dataBuffer;
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(63)]
		public virtual int getFractionLost() {
			return this.getDataBuffer().read8(4);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 110, 162, 112, 104, 104, 104, 105, 105, 105, 107 })]
		public ReportBlock(long synchronizationSource, int fractionLost, int cumulativeNumberOfPacketsLost, long extendedHighestSequenceNumberReceived, long interarrivalJitter, long lastSenderReportTimestamp, long delaySinceLastSenderReport) : this(global::valmebex.mitavik.DataBuffer.allocate(24)) {
			setSynchronizationSource(synchronizationSource);
			setFractionLost(fractionLost);
			setCumulativeNumberOfPacketsLost(cumulativeNumberOfPacketsLost);
			setExtendedHighestSequenceNumberReceived(extendedHighestSequenceNumberReceived);
			setInterarrivalJitter(interarrivalJitter);
			setLastSenderReportTimestamp(lastSenderReportTimestamp);
			setDelaySinceLastSenderReport(delaySinceLastSenderReport);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 103, 98, 105, 100, 150, 110, 159, 16, 106 })]
		public ReportBlock(global::valmebex.mitavik.DataBuffer dataBuffer) {
			// Rejects a null buffer by wrapping an Exception in a RuntimeException; the length
			// check below does the same for buffers shorter than 24 bytes.
			if (dataBuffer == null) {
				global::java.lang.Exception ex = new global::java.lang.Exception("DataBuffer cannot be null.");
				throw new global::java.lang.RuntimeException(ex);
			}
			// Longer buffers are accepted, and only their first 24 bytes are read or written.
			if (dataBuffer.getLength() < getFixedPayloadLength()) {
				global::java.lang.Exception ex2 = new global::java.lang.Exception(StringExtensions.concat("ReportBlock DataBuffer must be at least ", IntegerExtensions.toString(global::java.lang.Integer.valueOf(getFixedPayloadLength())), " bytes."));
				throw new global::java.lang.RuntimeException(ex2);
			}
			setDataBuffer(dataBuffer);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 83, 98, 111 })]
		public virtual void setSynchronizationSource(long value) {
			getDataBuffer().write32(value, 0);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 90, 130, 111 })]
		public virtual void setFractionLost(int value) {
			// Writes the single byte at offset 4, directly before the three-byte cumulative loss
			// field.
			getDataBuffer().write8(value, 4);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 99, 98, 111 })]
		public virtual void setCumulativeNumberOfPacketsLost(int value) {
			// Fills bytes 5 to 7; getCumulativeNumberOfPacketsLost reads them back with
			// read24Signed.
			getDataBuffer().write24(value, 5);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 92, 66, 111 })]
		public virtual void setExtendedHighestSequenceNumberReceived(long value) {
			getDataBuffer().write32(value, 8);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 88, 162, 112 })]
		public virtual void setInterarrivalJitter(long value) {
			getDataBuffer().write32(value, 12);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 85, 66, 112 })]
		public virtual void setLastSenderReportTimestamp(long value) {
			getDataBuffer().write32(value, 16);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 95, 162, 112 })]
		public virtual void setDelaySinceLastSenderReport(long value) {
			getDataBuffer().write32(value, 20);
		}
		
		[global::IKVM.Attributes.LineNumberTable(53)]
		public static int getFixedPayloadLength() {
			// Size of the layout: 4 + 1 + 3 bytes, then four 4-byte fields, so 8 + 16 = 24.
			return 24;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 97, 130, 104 })]
		public virtual void setDataBuffer(global::valmebex.mitavik.DataBuffer value) {
			// Unlike the DataBuffer constructor, this assigns without checking for null or length,
			// so callers must supply a buffer of at least 24 bytes.
			this._dataBuffer = value;
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(100)]
		public virtual long getSynchronizationSource() {
			return getDataBuffer().read32(0);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(44)]
		public virtual long getExtendedHighestSequenceNumberReceived() {
			return getDataBuffer().read32(8);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(72)]
		public virtual long getInterarrivalJitter() {
			return getDataBuffer().read32(12);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(81)]
		public virtual long getLastSenderReportTimestamp() {
			return getDataBuffer().read32(16);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(35)]
		public virtual long getDelaySinceLastSenderReport() {
			return getDataBuffer().read32(20);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 114, 162, 116 })]
		public ReportBlock(int fractionLost, int cumulativeNumberOfPacketsLost, long extendedHighestSequenceNumberReceived, long interarrivalJitter, long lastSenderReportTimestamp, long delaySinceLastSenderReport) : this(0L, fractionLost, cumulativeNumberOfPacketsLost, extendedHighestSequenceNumberReceived, interarrivalJitter, lastSenderReportTimestamp, delaySinceLastSenderReport) {
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 106, 162, 115 })]
		public ReportBlock() : this(global::valmebex.mitavik.DataBuffer.allocate(getFixedPayloadLength())) {
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(246)]
		public override string toString() {
			// Reads every field from the buffer at call time and fills the seven numbered
			// placeholders in layout order.
			return StringExtensions.format("SSRC: {0}, Fraction Lost: {1}, Cumulative Packets Lost: {2}, EHSN Received: {3}, Jitter: {4}, Last SR: {5}, Delay Since Last SR: {6}", new object[] { LongExtensions.toString(global::java.lang.Long.valueOf(getSynchronizationSource())), IntegerExtensions.toString(global::java.lang.Integer.valueOf(getFractionLost())), IntegerExtensions.toString(global::java.lang.Integer.valueOf(getCumulativeNumberOfPacketsLost())), LongExtensions.toString(global::java.lang.Long.valueOf(getExtendedHighestSequenceNumberReceived())), LongExtensions.toString(global::java.lang.Long.valueOf(getInterarrivalJitter())), LongExtensions.toString(global::java.lang.Long.valueOf(getLastSenderReportTimestamp())), LongExtensions.toString(global::java.lang.Long.valueOf(getDelaySinceLastSenderReport())) });
		}
	}
}
