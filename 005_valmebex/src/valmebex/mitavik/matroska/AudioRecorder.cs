/*
 * Writes one audio track (Opus, PCMU or PCMA) into a Matroska file. doWriteHeader writes the EBML
 * header and a Segment holding a single track entry whose codec private data is built from the
 * input format, then opens an empty cluster at timecode 0. Each doWrite derives a sample count to
 * decide whether the buffer holds audio, and writeFrame appends it as a SimpleBlock, starting a
 * new cluster once the block is more than _clusterInterval past the cluster's timecode.
 * flushCluster serializes pending blocks and adds their bytes to _segmentSize, which
 * doUpdateHeader patches into the Segment's 8-byte size field.
 */
using System;


namespace valmebex.mitavik.matroska { 
	public partial class AudioRecorder : valmebex.mitavik.AudioRecorder {
		/// <summary>
		/// Per-frame durations indexed by the 5-bit config from an Opus TOC byte; doWrite scales an
		/// entry by clock rate / 1000 to get a sample count.
		/// </summary>
		private double[] _opusFrameSizes;
		private global::valmebex.mitavik.AudioFormat __inputFormat;
		/// <summary>
		/// Cluster that receives new blocks; it is null until doWriteHeader runs, so doWrite cannot
		/// precede the header.
		/// </summary>
		private global::valmebex.mitavik.matroska.Cluster _currentCluster;
		/// <summary>
		/// Blocks for _currentCluster that are not yet written; flushCluster empties it.
		/// </summary>
		private java.util.ArrayList _currentClusterBlocks;
		/// <summary>
		/// Byte position of the Segment size field, equal to the EBML header length plus the
		/// Segment ID length.
		/// </summary>
		private int _segmentSizeOffset;

		/// <summary>
		/// The constructor sets exactly one of these three flags, or throws.
		/// </summary>
		internal bool __isOpus;
		internal bool __isPcma;
		internal bool __isPcmu;
		/// <summary>
		/// Largest gap, in writeFrame's timestamp units, between a cluster's timecode and a block
		/// it still accepts.
		/// </summary>
		internal int _clusterInterval;
		/// <summary>
		/// Starts at segment.getSize() from the header and grows by each flushed cluster's byte
		/// length.
		/// </summary>
		internal int _segmentSize;






		/// <summary>
		/// Does nothing when no blocks are pending, so a flush from writeFrame followed by one from
		/// doUpdateHeader writes no empty cluster.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 100, 130, 111, 127, 3, 108, 109, 117, 148})]
		private void flushCluster() {

			if (global::valmebex.mitavik.ArrayListExtensions.getCount(_currentClusterBlocks) > 0) {

				_currentCluster.setSimpleBlocks((global::valmebex.mitavik.matroska.SimpleBlock[]) _currentClusterBlocks.toArray(new global::valmebex.mitavik.matroska.SimpleBlock[0]));
				_currentClusterBlocks.clear();

				byte[] currentClusterBytes = _currentCluster.getBytes();
				getFile().write(currentClusterBytes, 0, global::valmebex.mitavik.ArrayExtensions.getLength(currentClusterBytes));
				_segmentSize += global::valmebex.mitavik.ArrayExtensions.getLength(currentClusterBytes);
			}


		}





		/// <summary>
		/// Timestamps become presentationTimestamp * 1000 / clock rate; for example 96000 at 48000
		/// Hz gives 2000.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 97, 66, 127, 1, 119, 103, 103, 104, 136, 103, 117, 105,
			109, 110})]
		private void writeFrame(global::valmebex.mitavik.DataBuffer encodedFrame, long presentationTimestamp) {

			long timestampNs = presentationTimestamp*1000;
			long clockRate = this.__inputFormat.getClockRate();
			long num;
			if (clockRate == (long) -1) {
				num = -timestampNs;
			} else {
				num = timestampNs/clockRate;
			}

			long timestamp = num;

			// The comparison is strict: with a cluster at 0, a block at 30000 joins it and one at
			// 30001 opens a new cluster. Pending blocks are flushed first so they are written with
			// their own cluster.
			if (timestamp - _currentCluster.getTimecode() > _clusterInterval) {
				flushCluster();

				global::valmebex.mitavik.matroska.Cluster newCluster = new global::valmebex.mitavik.matroska.Cluster();
				newCluster.setTimecode(timestamp);
				_currentCluster = newCluster;
			}

			global::valmebex.mitavik.matroska.SimpleBlock simpleBlock = new global::valmebex.mitavik.matroska.SimpleBlock();
			// Block timecodes are relative to their cluster and narrowed to int; the interval
			// check above keeps them at most _clusterInterval.
			simpleBlock.setTimecode((int) (timestamp - _currentCluster.getTimecode()));
			// Track number 1 matches the only track entry written by doWriteHeader.
			simpleBlock.setTrackNumber((long) 1);
			simpleBlock.setData(encodedFrame.toArray());
			_currentClusterBlocks.add(simpleBlock);
		}

		/// <summary>
		/// Returns true and writes the frame only when the derived sample count is positive.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 125, 130, 104, 99, 108, 109, 105, 107, 102, 107, 100, 101,
			134, 102, 134, 102, 134, 111, 237, 69, 127, 5, 131, 159, 1, 101, 110,
			131})]
		protected internal virtual bool doWrite(global::valmebex.mitavik.AudioBuffer buffer, long presentationTimestamp) {

			global::valmebex.mitavik.DataBuffer encodedFrame = buffer.getDataBuffer();
			int sampleCount = 0;
			if (this.__isOpus) {
				if (encodedFrame.getLength() > 0) {
					// In the TOC byte the top five bits select the config (frame duration) and the
					// low two bits give the frame-count code.
					int toc = encodedFrame.read8(0);
					int config = (toc & 248) >> 3;
					int frameCountCode = toc & 3;
					double frameSize = this._opusFrameSizes[config];
					int frameCount = 0;
					// Codes 1 and 2 mean two frames; code 3 takes the count from the low six bits
					// of the second byte and stays 0 if that byte is missing, so the packet is
					// dropped. Example: config 1 (20.0), code 0 at 48000 Hz gives 48000*20*1/1000
					// = 960 samples.
					if (frameCountCode == 0)
						frameCount = 1;
					else if (frameCountCode == 1)
						frameCount = 2;
					else if (frameCountCode == 2)
						frameCount = 2;
					else if (frameCountCode == 3 && encodedFrame.getLength() > 1)
						frameCount = (int) encodedFrame.read8(1) & 63;
					sampleCount = (int) ((double) this.__inputFormat.getClockRate() * frameSize * (double) frameCount / 1000.0);
				}
			} else {
				// For PCM, the byte length is doubled and divided by channels times 2, so any
				// non-empty buffer with a positive channel count is written and an empty one is
				// not.
				int pcmLength = encodedFrame.getLength()*2;
					int bytesPerSample = this.__inputFormat.getChannelCount()*2;
					int samples;
					if (bytesPerSample == -1)
						samples = -pcmLength;
					else
						samples = pcmLength / bytesPerSample;
					sampleCount = samples;
			}

			if (sampleCount > 0) {
				writeFrame(buffer.getDataBuffer(), presentationTimestamp);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adapts the MediaBuffer signature to the audio overload; a buffer that is not an
		/// AudioBuffer makes the cast throw.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected internal override bool doWrite(global::valmebex.mitavik.MediaBuffer mb, long l) {
			return doWrite((global::valmebex.mitavik.AudioBuffer) mb, l);
		}

		/// <summary>
		/// Checks Opus, then PCMU, then PCMA on the input format; any other codec raises a
		/// RuntimeException wrapping a message with the codec name.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 135, 66, 106, 108, 127, 161, 70, 104, 105, 138, 105, 138, 105, 159, 7, 
			168})]
		public AudioRecorder(string path, global::valmebex.mitavik.AudioFormat inputFormat)
			: base(path) {

			this._clusterInterval = 30000;
			this._opusFrameSizes = new double[32]
				{
					10.0,
					20.0,
					40.0,
					60.0,
					10.0,
					20.0,
					40.0,
					60.0,
					10.0,
					20.0,
					40.0,
					60.0,
					10.0,
					20.0,
					10.0,
					20.0,
					2.5,
					5.0,
					10.0,
					20.0,
					2.5,
					5.0,
					10.0,
					20.0,
					2.5,
					5.0,
					10.0,
					20.0,
					2.5,
					5.0,
					10.0,
					20.0
				};

			this.__inputFormat = inputFormat;
			if (inputFormat.getIsOpus()) {
				__isOpus = true;
			} else if (inputFormat.getIsPcmu()) {
				__isPcmu = true;
			} else if (inputFormat.getIsPcma()) {
				__isPcma = true;
			} else {
				global::java.lang.Exception exception =
					new global::java.lang.Exception(("Matroska audio recorder does not support the \'" + inputFormat.getName()) + "\' codec.");
				throw new global::java.lang.RuntimeException(exception);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 129, 66, 103, 111, 123})]
		protected internal override void doUpdateHeader() {

			// Flushing first makes pending blocks count in _segmentSize before it is written.
			flushCluster();
			// Encoded in 8 bytes to match setSizeLength(8) in the header, so the patch overwrites
			// the field exactly without shifting later bytes.
			byte[] segmentSizeBytes = global::valmebex.mitavik.matroska.Element.serializeVariableInteger(this._segmentSize, 8);
			this.getFile().writeTo(_segmentSizeOffset, segmentSizeBytes, 0, global::valmebex.mitavik.ArrayExtensions.getLength(segmentSizeBytes));
		}

		/// <summary>
		/// Must run before any doWrite, since it creates _currentCluster and _currentClusterBlocks.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 114, 66, 103, 104, 105, 105, 104, 116, 103, 99, 108, 103, 106, 119, 105, 
			115, 105, 116, 105, 142, 116, 103, 106, 119, 106, 115, 116, 106, 105, 105, 169,
			104, 106, 109, 105, 105, 115, 101, 104, 115, 101, 104, 105, 109, 115, 101, 106,
			118, 110, 122, 104, 106, 105, 108})]
		protected internal override void doWriteHeader() {

			global::valmebex.mitavik.matroska.Ebml ebml = new global::valmebex.mitavik.matroska.Ebml();
			ebml.setWriteDefaultValues(true);
			ebml.setDocTypeVersion((long) 4);
			ebml.setDocTypeReadVersion((long) 2);

			byte[] ebmlBytes = ebml.getBytes();
			this.getFileStream().write(ebmlBytes, 0, global::valmebex.mitavik.ArrayExtensions.getLength(ebmlBytes));

			string codecId = "";
			global::valmebex.mitavik.DataBufferStream codecPrivateWriter = null;
			if (__isOpus) {
				codecId = global::valmebex.mitavik.matroska.TrackEntry.getOpusCodecId();
				// 19-byte OpusHead: magic (8), version 1, channel count, pre-skip 0 (16-bit),
				// input sample rate (32-bit), output gain 0 (16-bit), mapping family 0.
				codecPrivateWriter = new global::valmebex.mitavik.DataBufferStream(19, true);
				codecPrivateWriter.writeBytes(global::valmebex.Encoding.getUTF8().getBytes("OpusHead"));
				codecPrivateWriter.write8(1);
				codecPrivateWriter.write8(this.__inputFormat.getChannelCount());
				codecPrivateWriter.write16(0);
				codecPrivateWriter.write32(this.__inputFormat.getClockRate());
				codecPrivateWriter.write16(0);
				codecPrivateWriter.write8(0);
			} else if (this.__isPcmu || this.__isPcma) {
				codecId = global::valmebex.mitavik.matroska.TrackEntry.getPcmCodecId();
				// 18-byte WAVEFORMATEX-style block: format tag, channels, sample rate, bytes per
				// second (rate times channels, one byte per sample), block align equal to
				// channels, 8 bits per sample, extra size 0.
				codecPrivateWriter = new global::valmebex.mitavik.DataBufferStream(18, true);
				int formatTag = !this.__isPcmu
					                ? global::valmebex.mitavik.matroska.TrackEntry.getPcmaFormatTag()
					                : global::valmebex.mitavik.matroska.TrackEntry.getPcmuFormatTag();
				codecPrivateWriter.write16(formatTag);
				codecPrivateWriter.write16(this.__inputFormat.getChannelCount());
				codecPrivateWriter.write32(this.__inputFormat.getClockRate());
				codecPrivateWriter.write32((long) this.__inputFormat.getClockRate() * this.__inputFormat.getChannelCount());
				codecPrivateWriter.write16(this.__inputFormat.getChannelCount());
				codecPrivateWriter.write16(8);
				codecPrivateWriter.write16(0);
			}

			global::valmebex.mitavik.matroska.TrackEntry trackEntry = new global::valmebex.mitavik.matroska.TrackEntry();
			trackEntry.setTrackNumber((long) 1);
			trackEntry.setTrackType(global::valmebex.mitavik.matroska.TrackType.getAudio());
			trackEntry.setCodecId(codecId);
			trackEntry.setFlagLacing(false);
			// codecPrivateWriter is set here because the constructor admits only the codecs
			// handled above.
			trackEntry.setCodecPrivate(codecPrivateWriter.getBuffer().toArray());

			global::valmebex.mitavik.matroska.Track track = new global::valmebex.mitavik.matroska.Track();
			track.setTrackEntries(new global::valmebex.mitavik.matroska.TrackEntry[1] {trackEntry});

			global::valmebex.mitavik.matroska.Segment segment = new global::valmebex.mitavik.matroska.Segment();
			segment.setSizeLength(8);
			segment.setSegmentInfo(new global::valmebex.mitavik.matroska.SegmentInfo());
			segment.setTracks(new global::valmebex.mitavik.matroska.Track[1] {track});

			byte[] segmentBytes = segment.getBytes();
			this.getFileStream().write(segmentBytes, 0, global::valmebex.mitavik.ArrayExtensions.getLength(segmentBytes));
			this._segmentSize = segment.getSize();
			// The size field follows the EBML header and the Segment ID directly; doUpdateHeader
			// rewrites it at this offset.
			this._segmentSizeOffset = global::valmebex.mitavik.ArrayExtensions.getLength(ebmlBytes) + global::valmebex.mitavik.ArrayExtensions.getLength(segment.getId());

			// The first cluster starts at timecode 0, so early block timecodes are measured from
			// 0.
			global::valmebex.mitavik.matroska.Cluster cluster = new global::valmebex.mitavik.matroska.Cluster();
			cluster.setTimecode((long) 0);
			this._currentCluster = cluster;
			this._currentClusterBlocks = new global::java.util.ArrayList();
		}

	} 
} 
