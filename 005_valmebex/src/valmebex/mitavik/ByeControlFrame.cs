/*
 * Builds and parses a control frame with payload type 203 whose payload is a list of 32-bit source
 * identifiers followed by an optional reason: one length byte and then UTF-8 text. The sources
 * start right after the MediaControlFrame fixed header, and their count is kept in the last five
 * bits of byte 1. The reason's offset is derived from that count, so the sources must be written
 * before the reason. Whether a reason exists is inferred only from the buffer extending past the
 * end of the source list.
 */
namespace valmebex.mitavik {
	using global::java.lang;
	public class ByeControlFrame : MediaControlFrame {
		#region Methods
		
		public static int getRegisteredPayloadType() {
			return 203;
		}
		
		public ByeControlFrame(DataBuffer buffer) : base(buffer) {
			// The fixed payload header length is 0, so the minimum is just the base fixed header.
			if (buffer.getLength() < MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength()) {
				int minimumLength = MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength();
				Exception exception = new Exception("ByeControlFrame requires a Databuffer of minimum length " + IntegerExtensions.toString(Integer.valueOf(minimumLength)));
				throw new RuntimeException(exception);
			}
		}
		
		public ByeControlFrame(long[] synchronizationSources, long[] contributingSources, string reasonForLeaving) {
			if (synchronizationSources == null) {
				synchronizationSources = new long[0];
			}
			if (contributingSources == null) {
				contributingSources = new long[0];
			}
			int ssrcCount = ArrayExtensions.getLength(synchronizationSources);
			int csrcCount = ArrayExtensions.getLength(contributingSources);
			int reasonLength = 0;
			byte[] reasonBytes = null;
			if (reasonForLeaving != null) {
				reasonBytes = Utf8.encode(reasonForLeaving);
				// The one extra byte is the reason's length prefix, so an empty string still gives
				// a reasonLength of 1 and counts as a reason.
				reasonLength = ArrayExtensions.getLength(reasonBytes) + getFixedReasonForLeavingPayloadHeaderLength();
			}
			// The buffer is sized exactly, which is what lets getReason detect a reason from the
			// length alone. For example, with 2 synchronization sources, 1 contributing source and
			// the reason "bye", the size is the fixed header + 12 + 4.
			base.setDataBuffer(DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + (ssrcCount + csrcCount) * 4 + reasonLength));
			// The payload length excludes the base fixed header but counts the same sources and
			// reason bytes as the allocation.
			base.setPayloadLengthWithPadding(getFixedPayloadHeaderLength() + (ssrcCount + csrcCount) * 4 + reasonLength);
			base.setPayloadType(getRegisteredPayloadType());
			int sourceIndex = 0;
			// Synchronization sources come first, then contributing ones, in one merged list;
			// getSources returns them merged and cannot tell them apart.
			long[] sources = new long[ssrcCount + csrcCount];
			for (int i = 0; i < ArrayExtensions.getLength(synchronizationSources); i++) {
				sources[sourceIndex++] = synchronizationSources[i];
			}
			for (int j = 0; j < ArrayExtensions.getLength(contributingSources); j++) {
				sources[sourceIndex++] = contributingSources[j];
			}
			// This must precede the reason write, because getReasonForLeavingOffset reads the
			// source count that setSources stores.
			setSources(sources);
			// This is true exactly when reasonForLeaving was non-null, since only then does the
			// buffer extend past the sources.
			if (getReason()) {
				setReasonForLeavingPayload(DataBuffer.wrap(reasonBytes));
			}
		}
		
		public ByeControlFrame(long[] synchronizationSources, long[] contributingSources) : this(synchronizationSources, contributingSources, null) {
		}
		
		public ByeControlFrame(long[] synchronizationSources, string reasonForLeaving) : this(synchronizationSources, new long[0], reasonForLeaving) {
		}
		
		public ByeControlFrame(long synchronizationSource, string reasonForLeaving) : this(new long[]
		{
			synchronizationSource
		}, reasonForLeaving) {
		}
		
		public ByeControlFrame(long synchronizationSource) : this(new long[]
		{
			synchronizationSource
		}) {
		}
		
		public ByeControlFrame(long[] synchronizationSources) : this(synchronizationSources, new long[0]) {
		}
		
		/// <summary>
		/// Builds a frame with only the fixed header, no sources and no reason; the payload type is
		/// not set here.
		/// </summary>
		public ByeControlFrame() : base(DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength())) {
			base.setPayloadLengthWithPadding(getFixedPayloadHeaderLength());
		}
		
		public static int getFixedPayloadHeaderLength() {
			return 0;
		}
		
		public static int getFixedReasonForLeavingPayloadHeaderLength() {
			return 1;
		}
		
		/// <summary>
		/// Reads getSourceCount values of 4 bytes each from the sources offset, and returns null if
		/// the buffer is shorter than the count claims.
		/// </summary>
		public virtual long[] getSources() {
			int offset = getSourcesPayloadOffset();
			long[] sources = new long[getSourceCount()];
			for (int i = 0; i < ArrayExtensions.getLength(sources); i++) {
				LongHolder longHolder = new LongHolder(0L);
				if (base.getDataBuffer().tryRead32(offset, longHolder)) {
					offset += 4;
					sources[i] = longHolder.getValue();
				}
				else {
					return null;
				}
			}
			return sources;
		}
		
		/// <summary>
		/// Writes each value in turn; if a write fails, it logs and returns without updating the
		/// stored count.
		/// </summary>
		public virtual void setSources(long[] value) {
			if (value == null) {
				value = new long[0];
			}
			int written = 0;
			int offset = getSourcesPayloadOffset();
			for (int i = 0; i < ArrayExtensions.getLength(value); i++) {
				if (base.getDataBuffer().write32(value[i], offset)) {
					offset += 4;
					written++;
				}
				else {
					Log.error("Could not write source to buffer.");
					return;
				}
			}
			setSourceCount(written);
		}
		
		public virtual string getReasonForLeaving() {
			return !getReason() ? null : Utf8.decode(getReasonForLeavingPayload().toArray());
		}
		
		/// <summary>
		/// Despite its name, this reports whether a reason is present, by checking that the reason
		/// offset lies inside the buffer.
		/// </summary>
		public virtual bool getReason() {
			return getReasonForLeavingOffset() < base.getDataBuffer().getLength();
		}
		
		private void setSourceCount(int value) {
			base.setByte1Last5Bits(value);
		}
		
		public virtual int getReasonForLeavingLength() {
			return !getReason() ? 0 : base.getDataBuffer().read8(getReasonForLeavingOffset());
		}
		
		private void setReasonForLeavingLength(int value) {
			base.getDataBuffer().write8(value, getReasonForLeavingOffset());
		}
		
		public virtual int getReasonForLeavingOffset() {
			return getSourcesPayloadOffset() + getSourcesLength();
		}
		
		/// <summary>
		/// The text goes after the one-byte prefix, and its length is then written into that
		/// prefix.
		/// </summary>
		private void setReasonForLeavingPayload(DataBuffer value) {
			base.getDataBuffer().write(value, getReasonForLeavingOffset() + getFixedReasonForLeavingPayloadHeaderLength());
			setReasonForLeavingLength(value.getLength());
		}
		
		public virtual DataBuffer getReasonForLeavingPayload() {
			// Returns a view starting just past the length byte and spanning the length that byte
			// records.
			return (!getReason()) ? null : base.getDataBuffer().subset(getReasonForLeavingOffset() + getFixedReasonForLeavingPayloadHeaderLength(), getReasonForLeavingLength());
		}
		
		public virtual int getSourceCount() {
			return base.getByte1Last5Bits();
		}
		
		public virtual int getSourcesLength() {
			return getSourceCount() * 4;
		}
		
		public virtual int getSourcesPayloadOffset() {
			return MediaControlFrame.getFixedHeaderLength();
		}
		#endregion


	}
}
