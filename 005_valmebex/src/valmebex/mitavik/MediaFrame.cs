/*
 * Holds one media frame: a collection of media buffers plus RTP and timing metadata such as source
 * identifiers, timestamps and sequence numbers. The subclass supplies the buffer collection
 * through createMediaBufferCollection during construction, and every buffer query, addition and
 * removal goes through that collection. The getBuffer overloads take the array from getBuffers,
 * scan it from the last index down and return the first match. clone builds a sibling through
 * createInstance and copies the metadata and a clone of each buffer into it. free and keep pass
 * the call to each buffer and return the frame for chaining, and two static helpers convert
 * between system-clock ticks and media-clock units.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	/// <summary>
	/// Subclasses supply the concrete frame and collection types through createInstance and
	/// createMediaBufferCollection. The numeric metadata starts at -1 and _synchronized starts at
	/// false.
	/// </summary>
	[global::IKVM.Attributes.Signature("<TBuffer:Lfm/mitavik/MediaBuffer<TTFormat;TTBuffer;>;TBufferCollection:Lfm/mitavik/MediaBufferCollection<TTBuffer;TTBufferCollection;TTFormat;>;TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;TFrame:Lfm/mitavik/MediaFrame<TTBuffer;TTBufferCollection;TTFormat;TTFrame;>;>Lfm/mitavik/Dynamic;")]

	public abstract class MediaFrame : valmebex.mitavik.Dynamic
	{
		/// <summary>
		/// Created once in the parameterless constructor, which every other constructor chains to;
		/// all buffer operations in this class delegate to it.
		/// </summary>
		[global::IKVM.Attributes.Signature("TTBufferCollection;")]
		private valmebex.mitavik.MediaBufferCollection __buffers;
		/// <summary>
		/// Stored and returned by reference, and clone passes this same array to the copy, so
		/// changing its elements affects both frames. The constructor does not set it, so it stays
		/// null until a setter runs.
		/// </summary>
		private long[] _contributingSources;
		private long _ntpTimestampTicks;
		/// <summary>
		/// The only int among the counters; the constructor still starts it at -1 like the long
		/// fields.
		/// </summary>
		private int _rtpSequenceNumber;
		private long _rtpTimestamp;
		private long _sequenceNumber;
		private long _synchronizationSource;
		/// <summary>
		/// Not set by the constructor, so it starts false.
		/// </summary>
		private bool _synchronized;
		private long _systemTimestamp;
		private long _timestamp;

		/// <summary>
		/// Must return a new frame of the concrete type. clone relies on it and then overwrites
		/// every metadata field, so the instance's own defaults do not matter there.
		/// </summary>
		[global::IKVM.Attributes.Signature("()TTFrame;")]
		public abstract valmebex.mitavik.MediaFrame createInstance
            ();

		/// <summary>
		/// Called from the base constructor before any subclass constructor body runs, so an
		/// override must not rely on fields that body assigns.
		/// </summary>
		[global::IKVM.Attributes.Signature("()TTBufferCollection;")]
		protected internal abstract valmebex.mitavik.MediaBufferCollection createMediaBufferCollection
            ();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()[TTBuffer;")]

		[global::IKVM.Attributes.LineNumberTable(241)]
		public virtual valmebex.mitavik.MediaBuffer[] getBuffers
            ()
		{
			return (valmebex.mitavik.MediaBuffer[])(global::System.Object)__buffers.getValues();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTFormat;)TTBuffer;")]

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 90, 66, 104, 110, 101, 111, 227, 61, 231, 70 })]
		public virtual valmebex.mitavik.MediaBuffer getBuffer(valmebex.mitavik.MediaFormat
            format)
		{
			valmebex.mitavik.MediaBuffer[] buffers =
				getBuffers
					();
			for (int i = ArrayExtensions.getLength((object[])buffers) - 1; i >= 0; i += -1)
			{
				valmebex.mitavik.MediaBuffer buffer =
					buffers[i];
				if (buffer.getFormat().isEquivalent(format))
				{
					return buffer;
				}
			}
			return null;
		}

		/// <summary>
		/// Builds the copy through createInstance, so the copy keeps the concrete subclass type
		/// rather than being a bare MediaFrame.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()TTFrame;")]

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 119, 66, 104, 109, 113, 52, 167, 109, 109, 109, 109, 109, 109, 109, 109, 109 })]
		public virtual valmebex.mitavik.MediaFrame clone
            ()
		{
			valmebex.mitavik.MediaFrame mediaFrame =
				createInstance
					();
			mediaFrame.setDynamicProperties(base.getDynamicProperties
					());
			{
				// getBuffers is read again for each bound check and each pass. The copy receives
				// each buffer's clone() result, not the original buffer.
				for (int i =
					0; i <
						ArrayExtensions.getLength
							((
							object[]
							)getBuffers
								()); i++)
				{
					mediaFrame.addBuffer(getBuffers
						()[i].clone
							()
						);
				}
			}
			// Every metadata field is copied, including values still at -1, so the copy matches
			// the source field for field. The contributing-sources array is handed over by
			// reference.
			mediaFrame.setSynchronizationSource(getSynchronizationSource
					());
			mediaFrame.setContributingSources(getContributingSources
					());
			mediaFrame.setSystemTimestamp(getSystemTimestamp
					());
			mediaFrame.setNtpTimestampTicks(getNtpTimestampTicks
					());
			mediaFrame.setTimestamp(getTimestamp
					());
			mediaFrame.setRtpTimestamp(getRtpTimestamp
					());
			mediaFrame.setSequenceNumber(getSequenceNumber
					());
			mediaFrame.setRtpSequenceNumber(getRtpSequenceNumber
					());
			mediaFrame.setSynchronized(getSynchronized
					());
			return
				mediaFrame;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)TTBuffer;")]

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 86, 98, 104, 110, 101, 121, 227, 61, 231, 70 })]
		public virtual valmebex.mitavik.MediaBuffer getBuffer(string
            formatName)
		{
			valmebex.mitavik.MediaBuffer[] buffers =
				getBuffers
					();
			for (int i = ArrayExtensions.getLength((object[])buffers) - 1; i >= 0; i += -1)
			{
				valmebex.mitavik.MediaBuffer buffer =
					buffers[i];
				if (StringExtensions.isEqual(buffer.getFormat().getName(), formatName,
						StringComparison.OrdinalIgnoreCase))
				{
					return buffer;
				}
			}
			return null;
		}

		[global::IKVM.Attributes.LineNumberTable(354)]
		public virtual long getTimestamp
            ()
		{
			return _timestamp;
		}

		/// <summary>
		/// Empties the collection through removeAll and leaves all metadata as it was.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 25, 98, 110 })]
		public virtual void removeBuffers
            ()
		{
			__buffers.removeAll();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTBuffer;)V")]

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 162, 110 })]
		public virtual void addBuffer(valmebex.mitavik.MediaBuffer
            buffer)
		{
			__buffers.add(buffer);
		}

		/// <summary>
		/// Converts elapsed system time into media-clock units and adds it to baseTimestamp:
		/// (systemTimestamp - baseSystemTimestamp) * clockRate / ticksPerSecond. Multiplying before
		/// dividing means truncation happens only once, at the end. Example: with 1000 ticks per
		/// second, base system time 5000, system time 7000, clock rate 90000 and baseTimestamp 100,
		/// the gap is 2000, 2000 * 90000 / 1000 = 180000, and the result is 180100.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.LineNumberTable(68)]
		public static long calculateTimestamp(long baseSystemTimestamp, long
            systemTimestamp, int clockRate, long baseTimestamp)
		{
			long startTimestamp =
				baseTimestamp;
			// The product is formed before the division, so a large time gap multiplied by
			// clockRate can exceed the range of long.
			long systemDiff =
				(systemTimestamp - baseSystemTimestamp) * clockRate;
			long ticks =
				Constants.getTicksPerSecond();
			// A divisor of -1 is written as negation, which gives the same value as dividing. Any
			// other divisor uses integer division, which truncates toward zero, so -2500 / 1000
			// gives -2, not -3.
			long systemRtcDiff =
				ticks == -1L ? -systemDiff : systemDiff /
					ticks;
			long timestamp =
				startTimestamp + systemRtcDiff;
			return
				timestamp;
		}

		[global::IKVM.Attributes.LineNumberTable(320)]
		public virtual long getSynchronizationSource
            ()
		{
			return _synchronizationSource;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 7, 162, 104 })]
		public virtual void setSynchronizationSource
            (long value)
		{
			_synchronizationSource = value;
		}

		[global::IKVM.Attributes.LineNumberTable(250)]
		public virtual long[] getContributingSources
            ()
		{
			return _contributingSources;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 18, 66, 104 })]
		public virtual void setContributingSources
            (long[] value)
		{
			_contributingSources = value;
		}

		[global::IKVM.Attributes.LineNumberTable(344)]
		public virtual long getSystemTimestamp
            ()
		{
			return _systemTimestamp;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 1, 162, 104 })]
		public virtual void setSystemTimestamp
            (long value)
		{
			_systemTimestamp = value;
		}

		[global::IKVM.Attributes.LineNumberTable(284)]
		public virtual long getNtpTimestampTicks
            ()
		{
			return _ntpTimestampTicks;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 16, 162, 104 })]
		public virtual void setNtpTimestampTicks
            (long value)
		{
			_ntpTimestampTicks = value;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 254, 98, 104 })]
		public virtual void setTimestamp
            (long value)
		{
			_timestamp = value;
		}

		[global::IKVM.Attributes.LineNumberTable(302)]
		public virtual long getRtpTimestamp
            ()
		{
			return _rtpTimestamp;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 11, 98, 104 })]
		public virtual void setRtpTimestamp
            (long value)
		{
			_rtpTimestamp = value;
		}

		[global::IKVM.Attributes.LineNumberTable(311)]
		public virtual long getSequenceNumber
            ()
		{
			return _sequenceNumber;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 9, 130, 104 })]
		public virtual void setSequenceNumber
            (long value)
		{
			_sequenceNumber = value;
		}

		[global::IKVM.Attributes.LineNumberTable(293)]
		public virtual int getRtpSequenceNumber
            ()
		{
			return _rtpSequenceNumber;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 13, 66, 104 })]
		public virtual void setRtpSequenceNumber
            (int value)
		{
			_rtpSequenceNumber = value;
		}

		[global::IKVM.Attributes.LineNumberTable(331)]
		public virtual bool getSynchronized
            ()
		{
			return _synchronized;
		}

		/// <summary>
		/// The round trip through an int stores exactly the given flag.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 4, 129, 67, 104 })]
		public virtual void setSynchronized
            (bool value)
		{
			int synchronizedValue =
				value ? 1 : 0;
			_synchronized = synchronizedValue !=
				0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTFormat;Ljava/lang/String;)TTBuffer;")]

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 95, 162, 104, 110, 101, 125, 227, 61, 231, 70 })]
		public virtual valmebex.mitavik.MediaBuffer getBuffer(valmebex.mitavik.MediaFormat
            format, string sourceId)
		{
			valmebex.mitavik.MediaBuffer[] buffers =
				getBuffers
					();
			for (int i = ArrayExtensions.getLength((object[])buffers) - 1; i >= 0; i += -1)
			{
				valmebex.mitavik.MediaBuffer buffer =
					buffers[i];
				if (Global.equals(buffer.getSourceId(), sourceId) &&
					buffer.getFormat().isEquivalent(format))
				{
					return buffer;
				}
			}
			return null;
		}

		/// <summary>
		/// Each metadata setter is called with -1, and because the setters are virtual, subclass
		/// overrides run here too. The collection is created last, so any such override still sees
		/// __buffers as null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 40, 130, 105, 105, 105, 105, 105, 105, 105, 104, 109 })]
		public MediaFrame()
		{
			setSynchronizationSource
				(-1L);
			setSystemTimestamp
				(-1L);
			setNtpTimestampTicks
				(-1L);
			setTimestamp
				(-1L);
			setRtpTimestamp
				(-1L);
			setSequenceNumber
				(-1L);
			setRtpSequenceNumber
				(-1);
			__buffers = createMediaBufferCollection();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("([TTBuffer;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 98, 111 })]
		public virtual void addBuffers
            (valmebex.mitavik.MediaBuffer[] buffers)
		{
			__buffers.addMany(buffers);
		}

		/// <summary>
		/// Inverse of calculateTimestamp: (timestamp - baseTimestamp) * ticksPerSecond / clockRate,
		/// added to baseSystemTimestamp. Example: with 1000 ticks per second, timestamp 180100,
		/// base timestamp 100, clock rate 90000 and base system time 5000, the result is 5000 +
		/// 180000 * 1000 / 90000 = 7000. A clockRate of 0 makes the long division throw
		/// DivideByZeroException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(52)]
		public static long calculateSystemTimestamp(long baseSystemTimestamp, long
            timestamp, int clockRate, long baseTimestamp)
		{
			long startSystemTimestamp =
				baseSystemTimestamp;
			long timestampDiff =
				(timestamp - baseTimestamp) *
					Constants.getTicksPerSecond();
			long rate =
				clockRate;
			// A rate of -1 is handled by negation, as in calculateTimestamp; any other nonzero
			// rate divides with truncation toward zero.
			long timestampRtcDiff =
				rate == -1L ? -timestampDiff :
					timestampDiff / rate;
			long systemTimestamp =
				startSystemTimestamp + timestampRtcDiff;
			return
				systemTimestamp;
		}

		/// <summary>
		/// Performs the same conversion with baseTimestamp fixed at 0, so the result is only the
		/// elapsed system time expressed in clock units.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(83)]
		public static long calculateTimestamp(long baseSystemTimestamp, long
            systemTimestamp, int clockRate)
		{
			return
				calculateTimestamp
					(baseSystemTimestamp, systemTimestamp, clockRate, 0L);
		}

		/// <summary>
		/// Calls free on each buffer in array order and returns this. The buffers stay in the
		/// collection and the metadata is untouched.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()TTFrame;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 110, 162, 117, 40, 167 })]
		public virtual valmebex.mitavik.MediaFrame free
            ()
		{
			valmebex.mitavik.MediaBuffer[] buffers =
				getBuffers
					();
			int length =
				buffers.Length;
			for (int i = 0; i <
					length; i += 1)
			{
				valmebex.mitavik.MediaBuffer buffer =
					buffers[i];
				buffer.free();
			}
			return
				this;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Z)TTBuffer;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 106, 65, 67, 104, 110, 101, 126, 227, 61, 231, 70 })]
		public virtual valmebex.mitavik.MediaBuffer getBuffer(bool
            isPacketized)
		{
			int packetized =
				isPacketized ? 1 : 0;
			valmebex.mitavik.MediaBuffer[] buffers =
				getBuffers
					();
			for (int i = ArrayExtensions.getLength((object[])buffers) - 1; i >= 0; i += -1)
			{
				valmebex.mitavik.MediaBuffer buffer =
					buffers[i];
				if (Global.equals(java.lang.Boolean.valueOf(
						buffer.getFormat().getIsPacketized()),
						java.lang.Boolean.valueOf(packetized !=
						0)))
				{
					return buffer;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns whatever the collection's getValue yields, with no filtering. It is the only
		/// getBuffer overload that does not scan getBuffers.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()TTBuffer;")]
		[global::IKVM.Attributes.LineNumberTable(160)]
		public virtual valmebex.mitavik.MediaBuffer getBuffer
            ()
		{
			return (valmebex.mitavik.MediaBuffer)__buffers.getValue();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(ZZ)TTBuffer;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 99, 65, 69, 104, 110, 102, 127, 30, 228, 61, 231, 70 })]
		public virtual valmebex.mitavik.MediaBuffer getBuffer(bool
            isPacketized, bool isEncrypted)
		{
			int packetized =
				isPacketized ? 1 : 0;
			int encrypted =
				isEncrypted ? 1 : 0;
			valmebex.mitavik.MediaBuffer[] buffers =
				getBuffers
					();
			for (int i = ArrayExtensions.getLength((object[])buffers) - 1; i >= 0; i += -1)
			{
				valmebex.mitavik.MediaBuffer buffer =
					buffers[i];
				if (Global.equals(java.lang.Boolean.valueOf(
						buffer.getFormat().getIsPacketized()),
						java.lang.Boolean.valueOf(packetized !=
						0)) &&
					Global.equals(java.lang.Boolean.valueOf(
						buffer.getFormat().getIsEncrypted()),
						java.lang.Boolean.valueOf(encrypted != 0)))
				{
					return buffer;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds up each buffer's footprint as an int. An empty frame gives 0, and the metadata
		/// fields contribute nothing.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 77, 66, 99, 118, 43, 167 })]
		public virtual int getFootprint
            ()
		{
			int footprint =
				0;
			valmebex.mitavik.MediaBuffer[] buffers =
				getBuffers
					();
			int length =
				buffers.Length;
			for (int i = 0; i <
					length; i += 1)
			{
				valmebex.mitavik.MediaBuffer buffer =
					buffers[i];
				footprint += buffer.getFootprint
					();
			}
			return
				footprint;
		}

		/// <summary>
		/// Indexes the getValues array at its length minus one and calls getValues twice to do so.
		/// When getLength reports zero, the index is -1 and the array access throws
		/// IndexOutOfRangeException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()TTBuffer;")]
		[global::IKVM.Attributes.LineNumberTable(273)]
		public virtual valmebex.mitavik.MediaBuffer getLastBuffer
            ()
		{
			return
				((valmebex.mitavik.MediaBuffer[])(global::System.Object)__buffers.getValues
					())[
					ArrayExtensions.getLength
						(__buffers.getValues()) - 1];
		}

		/// <summary>
		/// True exactly when getBuffer(format) finds a buffer, using the same isEquivalent test.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTFormat;)Z")]
		[global::IKVM.Attributes.LineNumberTable(370)]
		public virtual bool hasBuffer
            (valmebex.mitavik.MediaFormat format)
		{
			return getBuffer
				(format) != null;
		}

		/// <summary>
		/// True exactly when getBuffer(format, sourceId) finds a buffer that matches on both source
		/// id and format.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTFormat;Ljava/lang/String;)Z")]
		[global::IKVM.Attributes.LineNumberTable(387)]
		public virtual bool hasBuffer
            (valmebex.mitavik.MediaFormat format, string sourceId)
		{
			return getBuffer
				(format, sourceId) != null;
		}

		/// <summary>
		/// Mirrors free: calls keep on each buffer in array order and returns this for chaining.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()TTFrame;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 43, 130, 117, 40, 167 })]
		public virtual valmebex.mitavik.MediaFrame keep
            ()
		{
			valmebex.mitavik.MediaBuffer[] buffers =
				getBuffers
					();
			int length =
				buffers.Length;
			for (int i = 0; i <
					length; i += 1)
			{
				valmebex.mitavik.MediaBuffer buffer =
					buffers[i];
				buffer.keep();
			}
			return
				this;
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the defaults and the collection exist
		/// before addBuffers runs.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("([TTBuffer;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 35, 66, 105, 106 })]
		public MediaFrame(valmebex.mitavik.MediaBuffer[]
            buffers) : this()
		{
			addBuffers
				(buffers);
		}

		/// <summary>
		/// Also chains to the parameterless constructor, so __buffers exists before addBuffer uses
		/// it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTBuffer;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 33, 162, 105, 106 })]
		public MediaFrame(valmebex.mitavik.MediaBuffer buffer) : this()
		{
			addBuffer
				(buffer);
		}

		/// <summary>
		/// Delegates to the collection's remove and changes nothing else about the frame.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTBuffer;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 30, 130, 110 })]
		public virtual void removeBuffer
            (valmebex.mitavik.MediaBuffer buffer)
		{
			__buffers.remove(buffer);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("([TTBuffer;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 27, 66, 111 })]
		public virtual void removeBuffers
            (valmebex.mitavik.MediaBuffer[] buffers)
		{
			__buffers.removeMany(buffers);
		}

		/// <summary>
		/// Passes the buffer to the collection's setValue, the counterpart of the parameterless
		/// getBuffer.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTBuffer;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 23, 130, 111 })]
		public virtual void setBuffer
            (valmebex.mitavik.MediaBuffer value)
		{
			__buffers.setValue(value);
		}

		/// <summary>
		/// Hands the whole array to the collection's replace.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("([TTBuffer;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 21, 162, 111 })]
		public virtual void setBuffers
            (valmebex.mitavik.MediaBuffer[] value)
		{
			__buffers.replace(value);
		}

		/// <summary>
		/// Exposes clone under an object return type for callers that use the general
		/// object-returning clone signature. It is hidden from editor completion and simply returns
		/// clone().
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.CloneNotSupportedException" })]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]

		[global::IKVM.Attributes.LineNumberTable(8)]
		public virtual object __n5a29863c39811c002e3c2751()
		{
			return
				clone();
		}
	}
}
