using System;
using System.ComponentModel;
using System.Linq;
using ikvm.runtime;
using java.lang;
using Object = java.lang.Object;
using StringBuilder = java.lang.StringBuilder;
using String = java.lang.String;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents a media buffer.
	/// </summary>
	/// <typeparam name="TFormat">The media format type.</typeparam>
	/// <typeparam name="TBuffer">The media buffer type.</typeparam>
	[global::IKVM.Attributes.Signature("<TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;TBuffer:Lfm/mitavik/MediaBuffer<TTFormat;TTBuffer;>;>Lfm/mitavik/Dynamic;")]
	public abstract class MediaBuffer : valmebex.mitavik.Dynamic {

		/// <summary>
		/// Gets the format.
		/// </summary>
		/// <returns>The format.</returns>
		[global::IKVM.Attributes.Signature("()TTFormat;")]
		[global::IKVM.Attributes.LineNumberTable(96)]
		public virtual valmebex.mitavik.MediaFormat getFormat() {
			return __format;
		}

		/// <summary>
		/// Keeps all buffered data.
		/// </summary>
		/// <returns>The media buffer.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()TTBuffer;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 86, 98, 117, 40, 167 })]
		public virtual valmebex.mitavik.MediaBuffer keep() {
			// keep is forwarded to every data buffer in order, and this is returned so calls can
			// be chained.
			var a = this.getDataBuffers();
			var b = a.Length;
			var c = 0;
			while (true)
			{
				if (c >= b) {
					break;;
				}
				var d = a[c];
				d.keep();
				c++;
			}
			return this;
		}

		/// <summary>
		/// Gets the sender id of the media. This is normally SSRC in RTP sessions.
		/// </summary>
		/// <returns>The sender id of the media.</returns>
		[global::IKVM.Attributes.LineNumberTable(214)]
		public virtual string getSourceId() {
			// The source id is held as a string, while MediaComponentStats keeps the SSRC as a
			// long.
			return _sourceId;
		}

		/// <summary>
		/// Sets the sender id of the media. This is normally SSRC in RTP sessions.
		/// </summary>
		/// <param name="value">The sender id of the media.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 51, 98, 104 })]
		public virtual void setSourceId(string value) {
			_sourceId = value;
		}

		/// <summary>
		/// Gets the underlying data buffers. This collection comprises the data as well as the metadata for this instance. Each item in the collection is expected to hold either data or metadata for this instance only (not some for one instance and some for another).
		/// </summary>
		/// <returns>The data buffers.</returns>
		[global::IKVM.Attributes.LineNumberTable(73)]
		public virtual valmebex.mitavik.DataBuffer[] getDataBuffers() {
			return __dataBuffers;
		}

		/// <summary>
		/// Sets the underlying data buffer. This collection comprises the data as well as the metadata for this instance. Each item in the collection is expected to hold either data or metadata for this instance only (not some for one instance and some for another).
		/// </summary>
		/// <param name="value">The data buffers.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 69, 162, 100, 150, 104 })]
		public virtual void setDataBuffers(valmebex.mitavik.DataBuffer[] value) {
			// Null is rejected so that keep, free and getFootprint can walk the array directly. An
			// empty array is accepted.
			if (value == null) {
				var a = new global::java.lang.Exception("Data buffers cannot be null.");
				throw new global::java.lang.RuntimeException((global::System.Exception) a);
			}
			__dataBuffers = value;
		}

		/// <summary>
		/// Gets the RTP packet sequence numbers this media packet has been created from. This normally applies to RTP media which consists of RTP packets.
		/// </summary>
		/// <returns>The previously applied RTP packet sequence numbers.</returns>
		[global::IKVM.Attributes.LineNumberTable(205)]
		public virtual long[] getSequenceNumbers() {
			return _sequenceNumbers;
		}

		/// <summary>
		/// Sets the RTP packet sequence numbers this media packet has been created from. This normally applies to RTP media which consists of RTP packets.
		/// </summary>
		/// <param name="value">The RTP packet sequence numbers.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 53, 66, 104 })]
		public virtual void setSequenceNumbers(long[] value) {
			_sequenceNumbers = value;
		}

		/// <summary>
		/// Gets the RTP packet headers this media packet has been created from. This normally applies to RTP media which consists of RTP packets.
		/// </summary>
		/// <returns>The previously applied RTP packet headers.</returns>
		[global::IKVM.Attributes.LineNumberTable(148)]
		public virtual valmebex.mitavik.RtpPacketHeader[] getRtpHeaders() {
			return _rtpHeaders;
		}

		/// <summary>
		/// Sets the RTP packet headers this media packet has been created from. This normally applies to RTP media which consists of RTP packets.
		/// </summary>
		/// <param name="value">The RTP packet headers.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 58, 130, 104 })]
		public virtual void setRtpHeaders(valmebex.mitavik.RtpPacketHeader[] value) {
			_rtpHeaders = value;
		}

		/// <summary>
		/// Sets the format of this media buffer.
		/// </summary>
		/// <param name="value">The format.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTFormat;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 66, 162, 100, 150, 104 })]
		public virtual void setFormat(valmebex.mitavik.MediaFormat value) {
			// Null is rejected because toString and clone call methods on the format directly.
			if (value == null) {
				var a = new global::java.lang.Exception("Format cannot be null.");
				throw new global::java.lang.RuntimeException((global::System.Exception) a);
			}
			__format = value;
		}

		/// <summary>
		/// Gets all RTP sequence numbers of all RTP packets used to generate this media buffer. There may be more than one if multiple packets were used to generate this media buffer.
		/// </summary>
		/// <returns>The RTP sequence number(s).</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 100, 130, 104, 100, 131, 109, 108, 101, 100, 135, 236, 59, 231, 72 })]
		public virtual int[] getRtpSequenceNumbers() {
			var a = this.getRtpHeaders();
			// Having no headers yields null, not an empty array. getRtpSequenceNumber turns that
			// into -1.
			if (a == null) {
				return null;
			}
			// The result has one slot per header in the same order, so index i always refers to
			// header i.
			var b = new int[ArrayExtensions.getLength((object[]) a)];
			var c = 0;
			while (true)
			{
				if (c >= ArrayExtensions.getLength(b)) {
					break;;
				}
				var d = a[c];
				// A null header is reported as -1 rather than skipped, so positions stay aligned;
				// headers numbered 5, null, 7 give {5, -1, 7}.
				if (d == null) {
					b[c] = -1;
				} else {
					b[c] = a[c].getSequenceNumber();
				}
				c++;
			}
			return b;
		}

		/// <summary>
		/// Sets this media buffer as a bundle of a single underlying data buffer.
		/// </summary>
		/// <param name="value">The data buffer.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 72, 162, 100, 150, 113 })]
		public virtual void setDataBuffer(valmebex.mitavik.DataBuffer value) {
			if (value == null) {
				var a = new global::java.lang.Exception("Data buffer cannot be null.");
				throw new global::java.lang.RuntimeException((global::System.Exception) a);
			}
			// The whole collection is replaced with a one-element array; earlier buffers are
			// dropped without free being called on them.
			__dataBuffers = new valmebex.mitavik.DataBuffer[] {
								value};
		}

		/// <summary>
		/// Clones this object. Use with extreme caution, and ensure your platform can handle clones (e.g. Unity).
		/// </summary>
		/// <returns>The clone.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()TTBuffer;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 130, 104, 109, 109, 105, 119, 113, 107, 22, 231, 70, 114 })]
		public virtual valmebex.mitavik.MediaBuffer clone() {
			// The clone shares the data buffer array and the sequence number array with this
			// instance, so changes to their contents show in both. Only the RTP headers and the
			// format are copied. createInstance supplies the concrete subtype.
			var a = this.createInstance();
			a.setDataBuffers(this.getDataBuffers());
			a.setSequenceNumbers(this.getSequenceNumbers());
			if (this.getRtpHeaders() != null) {
				// A fresh header array of the same length is built, so the clone never writes into
				// this instance's array.
				a.setRtpHeaders(new valmebex.mitavik.RtpPacketHeader[ArrayExtensions.getLength((object[]) this.getRtpHeaders())]);
				var b = 0;
				while (true)
				{
					if (b >= ArrayExtensions.getLength((object[]) a.getRtpHeaders())) {
						break;;
					}
					// Null header slots stay null in the clone, which keeps positions aligned;
					// {h1, null, h3} becomes {copy of h1, null, copy of h3}.
					if (this.getRtpHeaders()[b] != null) {
						a.getRtpHeaders()[b] = this.getRtpHeaders()[b].clone();
					}
					b++;
				}
			}
			// The format is set last. setFormat throws if the cloned format is null, so a clone is
			// never returned without a format.
			a.setFormat(this.getFormat().clone());
			return a;
		}

		/// <summary>
		/// Frees the underlying buffer. This is necessary on some platforms that support a concept of memory management, such as Unity.
		/// </summary>
		/// <returns>The media buffer.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()TTBuffer;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 66, 117, 40, 167 })]
		public virtual valmebex.mitavik.MediaBuffer free() {
			// Each data buffer is released in turn. A clone made earlier holds these same
			// DataBuffer objects, so it is affected as well.
			var a = this.getDataBuffers();
			var b = a.Length;
			var c = 0;
			while (true)
			{
				if (c >= b) {
					break;;
				}
				var d = a[c];
				d.free();
				c++;
			}
			return this;
		}

		/// <summary>
		/// Gets the first underlying data buffer, without regard for semantics. In practice, this will normally represent the data portion of the buffer. This method is to be used in simple scenarios or where it is known the buffer is in a particular form (e.g. it has been depacketized) such that it represents only the data portion of the buffer.
		/// </summary>
		/// <returns>The first data buffer.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(64)]
		public virtual valmebex.mitavik.DataBuffer getDataBuffer() {
			// This takes the first entry whether it holds data or metadata.
			return (valmebex.mitavik.DataBuffer) valmebex.mitavik.Utility.firstOrDefault((object[]) this.getDataBuffers());
		}

		/// <summary>
		/// Gets the footprint of this media buffer (bytes in memory).
		/// </summary>
		/// <returns>The footprint.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 122, 162, 99, 118, 43, 167 })]
		public virtual int getFootprint() {
			// This is the sum of the lengths of all data buffers as an int; buffers of 1200 and 12
			// bytes give 1212. Headers, sequence numbers and format are not counted.
			var a = 0;
			var b = this.getDataBuffers();
			var c = b.Length;
			var d = 0;
			while (true)
			{
				if (d >= c) {
					break;;
				}
				var e = b[d];
				a = a + e.getLength();
				d++;
			}
			return a;
		}

		/// <summary>
		/// Base buffers report themselves as not packetized; subclasses may override this.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(107)]
		internal virtual bool getIsPacketized() {
			return false;
		}

		/// <summary>
		/// Gets the last sequence number, if this is a media buffer which has been packetized (includes sequence numbers).
		/// </summary>
		/// <returns>The last sequence number.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 113, 66, 104, 100, 132 })]
		public virtual long getLastSequenceNumber() {
			var a = this.getSequenceNumbers();
			// -1 marks that no sequence numbers were set; it is a sentinel, not a real sequence
			// number.
			if (a == null) {
				return -1L;
			}
			// A non-null array is expected to hold at least one entry; for {10, 11, 12} this
			// returns 12, while getSequenceNumber returns 10.
			return a[ArrayExtensions.getLength(a) - 1];
		}

		/// <summary>
		/// Indicates whether associated media packet has previously been used to recover a frame for FEC.
		/// </summary>
		/// <returns>Whether associated media packet has previously been used to recover a frame for FEC.</returns>
		[global::IKVM.Attributes.LineNumberTable(130)]
		public virtual bool getRecoveredByFec() {
			return _recoveredByFec;
		}

		/// <summary>
		/// Gets the first associated RTP packet header, if any. This method is strictly for applications that will not have an associated RTP packet header (e.g. if they have been generated off-protocol).
		/// </summary>
		/// <returns>The RTP packet header.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(139)]
		public virtual valmebex.mitavik.RtpPacketHeader getRtpHeader() {
			return (valmebex.mitavik.RtpPacketHeader) valmebex.mitavik.Utility.firstOrDefault((object[]) this.getRtpHeaders());
		}

		/// <summary>
		/// Gets the first RTP sequence number of the first RTP packet used to generate this media buffer. This method is strictly for applications that will not have a sequence number (e.g. if they have been generated off-protocol).
		/// </summary>
		/// <returns>The RTP sequence number.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 103, 98, 104, 100, 131 })]
		public virtual int getRtpSequenceNumber() {
			// This reads the RTP headers, not the values from setSequenceNumbers. The two are
			// stored separately and need not agree.
			var a = this.getRtpSequenceNumbers();
			if (a == null) {
				return -1;
			}
			return a[0];
		}

		/// <summary>
		/// Gets the first sequence number, if this is a media buffer which has been (or represents) a packetized frame. This method is strictly for applications that will not have a sequence number (e.g. if they have been generated off-protocol).
		/// </summary>
		/// <returns>The sequence number.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 94, 66, 104, 100, 132 })]
		public virtual long getSequenceNumber() {
			// This reads the same array as getLastSequenceNumber but takes the first entry, and
			// gives -1 when none were set.
			var a = this.getSequenceNumbers();
			if (a == null) {
				return -1L;
			}
			return a[0];
		}

		/// <summary>
		/// Mutes this media buffer in place.
		/// </summary>
		public abstract bool mute();

		/// <summary>
		/// Creates an instance of this media buffer.
		/// </summary>
		/// <returns>The instance.</returns>
		[global::IKVM.Attributes.Signature("()TTBuffer;")]
		protected internal abstract valmebex.mitavik.MediaBuffer createInstance();

		/// <summary>
		/// Gets whether this media buffer is muted.
		/// </summary>
		public abstract bool getIsMuted();

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 83, 98, 105 })]
		protected internal MediaBuffer() {
		}

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		/// <param name="dataBuffer">The underlying data buffer.</param>
		/// <param name="format">The media format.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Lfm/mitavik/DataBuffer;TTFormat;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 80, 66, 105, 104, 106 })]
		protected internal MediaBuffer(valmebex.mitavik.DataBuffer dataBuffer, valmebex.mitavik.MediaFormat format) {
			// Both constructors set the buffers before the format. Either null argument makes the
			// matching setter throw a RuntimeException.
			this.setDataBuffer(dataBuffer);
			this.setFormat(format);
		}

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		/// <param name="dataBuffers">The underlying data buffers.</param>
		/// <param name="format">The media format.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("([Lfm/mitavik/DataBuffer;TTFormat;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 77, 98, 105, 104, 106 })]
		protected internal MediaBuffer(valmebex.mitavik.DataBuffer[] dataBuffers, valmebex.mitavik.MediaFormat format) {
			this.setDataBuffers(dataBuffers);
			this.setFormat(format);
		}

		/// <summary>
		/// Sets whether this is an associated media packet has previously been used to recover a frame for FEC.
		/// </summary>
		/// <param name="value">Whether this is an associated media packet has previously been used to recover a frame for FEC.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 62, 65, 67, 104 })]
		public virtual void setRecoveredByFec(bool value) {
			var a = value ? 1 : 0;
			_recoveredByFec = a != 0;
		}

		/// <summary>
		/// Sets the first associated RTP packet header. This method is strictly for applications that will not have an associated RTP packet header (e.g. if they have been generated off-protocol).
		/// </summary>
		/// <param name="value">The RTP packet header.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 60, 98, 121 })]
		public virtual void setRtpHeader(valmebex.mitavik.RtpPacketHeader value) {
			// A null header clears the array to null instead of storing a one-element array
			// holding null. That way getRtpSequenceNumbers returns null rather than {-1}.
			this.setRtpHeaders((value != null) ? new valmebex.mitavik.RtpPacketHeader[] {
															value} : null);
		}

		/// <summary>
		/// Sets the first RTP packet used to generate this media buffer. This method is strictly for applications that will not have a sequence number (e.g. if they have been generated off-protocol).
		/// </summary>
		/// <param name="value">The RTP sequence number.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 56, 162, 115 })]
		public virtual void setSequenceNumber(long value) {
			// Any existing sequence numbers are replaced with a single-entry array.
			this.setSequenceNumbers(new long[] {
									value});
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(374)]
		public override string toString() {
			// The buffer is described by its format alone; data contents are not included.
			return this.getFormat().toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.CloneNotSupportedException" })]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		public virtual object cloneAsObject() {
			// This bridge exposes clone as an object-returning method and is hidden from editor
			// browsing.
			return this.clone();
		}

		private global::valmebex.mitavik.DataBuffer[] __dataBuffers;

		[global::IKVM.Attributes.Signature("TTFormat;")]
		private global::valmebex.mitavik.MediaFormat __format;

		private bool _recoveredByFec;

		private global::valmebex.mitavik.RtpPacketHeader[] _rtpHeaders;

		private long[] _sequenceNumbers;

		private string _sourceId;
	}
}
