/*
 * Writes one audio stream into an Ogg container, one page per buffer. The constructor sets exactly
 * one codec flag (Opus, PCMU, PCMA or PCM) from the input format and throws for any other codec.
 * doWriteHeader then writes two header pages for that codec. Each doWrite wraps one buffer's bytes
 * in a page whose granule position is the running sample count. Every page passes through
 * writePage, which stamps the shared serial number and a sequence number that rises by one per
 * page, and writes bytes only when the base recorder has a file.
 */
using valmebex.mitavik;
using System;

namespace valmebex.mitavik.ogg
{
	public partial class AudioRecorder :  global::valmebex.mitavik.AudioRecorder
	{
		/// <summary>
		/// The input format is kept from the constructor. Its clock rate and channel count feed
		/// both the header pages and the duration math in doWrite.
		/// </summary>
		private global::valmebex.mitavik.AudioFormat __inputFormat;

		internal string __artist;
		internal bool __isOpus;
		internal bool __isPcm;
		internal bool __isPcma;
		internal bool __isPcmu;
		internal string __title;
		internal string __vendor;
		/// <summary>
		/// Running end position of the stream. For Opus it counts in 48 kHz units; for the other
		/// codecs it counts input samples per channel.
		/// </summary>
		internal int _absoluteGranulePosition;
		/// <summary>
		/// Frame duration in milliseconds for each of the 32 Opus config values, indexed by the top
		/// five bits of the packet's first byte.
		/// </summary>
		internal double[] _opusFrameSizes;
		internal int _sequenceNumber;
		internal int _streamSerialNumber;

		private void writePage (global::valmebex.mitavik.ogg.Page page)
		{
			// Because of the post-increment, the first page gets sequence number 0. The counter
			// also advances when no file is open, so numbering always follows the order of
			// writePage calls.
			page.setSequenceNumber (this._sequenceNumber++);
			page.setStreamSerialNumber (_streamSerialNumber);

			if (base.getFile () != null)
				base.getFileStream ().write (page.getBytes ());
		}

		private void writeStreamHeaderOpus ()
		{
			// 19 bytes: the 8-byte tag, then a byte of 1, the channel count, a 16-bit zero, the
			// 32-bit clock rate, another 16-bit zero and a zero byte (8+1+1+2+4+2+1).
			global::valmebex.mitavik.DataBufferStream idHeaderDataBuffer = new global::valmebex.mitavik.DataBufferStream (19, true);
			idHeaderDataBuffer.writeBytes (global::valmebex.Encoding.getUTF8 ().getBytes ("OpusHead"));
			idHeaderDataBuffer.write8 (1);
			idHeaderDataBuffer.write8 (__inputFormat.getChannelCount ());
			idHeaderDataBuffer.write16 (0);
			idHeaderDataBuffer.write32 (__inputFormat.getClockRate ());
			idHeaderDataBuffer.write16 (0);
			idHeaderDataBuffer.write8 (0);

			global::valmebex.mitavik.ogg.Page idHeaderPage = new global::valmebex.mitavik.ogg.Page ();
			// The identification page has granule 0 and is flagged as the beginning of the stream,
			// because no audio comes before it.
			idHeaderPage.setAbsoluteGranulePosition (0);
			idHeaderPage.setBeginningOfStream (true);
			idHeaderPage.setPayload (idHeaderDataBuffer.getBuffer ().toArray ());
			this.writePage (idHeaderPage);

			var encodedVendorString = global::valmebex.Encoding.getUTF8 ().getBytes (getVendor ());

			// The getters are read here, so values set with setTitle or setArtist reach the file
			// only if they are set before doWriteHeader runs.
			var comments = new string[] { "title=" + getTitle (), "artist=" + getArtist () };
			// The 16 covers the 8-byte tag, the 32-bit vendor length and the 32-bit comment count.
			// Each comment then adds a 4-byte length prefix plus its length. Example: a 10-byte
			// vendor with comments "title=ab" and "artist=c" (8 characters each) gives 16+10+12+12
			// = 50.
			var commentsLength = 16 + global::valmebex.mitavik.ArrayExtensions.getLength (encodedVendorString);
			foreach (var comment in comments)
				commentsLength += 4 + global::valmebex.StringExtensions.getLength (comment);

			var commentHeaderDataBuffer = new global::valmebex.mitavik.DataBufferStream (commentsLength, true);
			commentHeaderDataBuffer.writeBytes (global::valmebex.Encoding.getUTF8 ().getBytes ("OpusTags"));
			commentHeaderDataBuffer.write32 (global::valmebex.mitavik.ArrayExtensions.getLength (encodedVendorString));
			commentHeaderDataBuffer.writeBytes (encodedVendorString);
			commentHeaderDataBuffer.write32 (global::valmebex.mitavik.ArrayExtensions.getLength ((object[])comments));
			foreach (var comment in comments)
			{
				commentHeaderDataBuffer.write32 (global::valmebex.StringExtensions.getLength (comment));
				commentHeaderDataBuffer.writeBytes (global::valmebex.Encoding.getUTF8 ().getBytes (comment));
			}

			var commentHeaderPage = new global::valmebex.mitavik.ogg.Page ();
			commentHeaderPage.setAbsoluteGranulePosition (0);
			commentHeaderPage.setPayload (commentHeaderDataBuffer.getBuffer ().toArray ());
			this.writePage (commentHeaderPage);
		}

		private void writeStreamHeaderPcm (System.Int64 pcmFormat)
		{
			// Stream Header

			// OggPCM Stream Header
			global::valmebex.mitavik.DataBufferStream idHeaderDataBuffer = new global::valmebex.mitavik.DataBufferStream (28, false);
			// The header is the 8-byte tag, two 16-bit zeros, the 32-bit format code passed in,
			// the clock rate, a zero byte, the channel count, a 16-bit zero and a 32-bit zero, for
			// 8+2+2+4+4+1+1+2+4 = 28 bytes.
			idHeaderDataBuffer.writeBytes (global::valmebex.Encoding.getUTF8 ().getBytes ("PCM     "));
			idHeaderDataBuffer.write16 (0);
			idHeaderDataBuffer.write16 (0);
			idHeaderDataBuffer.write32 (pcmFormat);
			idHeaderDataBuffer.write32 (__inputFormat.getClockRate ());
			idHeaderDataBuffer.write8 (0);
			idHeaderDataBuffer.write8 (__inputFormat.getChannelCount ());
			idHeaderDataBuffer.write16 (0);
			idHeaderDataBuffer.write32 (0);
			global::valmebex.mitavik.ogg.Page idHeaderPage = new global::valmebex.mitavik.ogg.Page ();
			idHeaderPage.setAbsoluteGranulePosition (0);
			idHeaderPage.setBeginningOfStream (true);
			idHeaderPage.setPayload (idHeaderDataBuffer.getBuffer ().toArray ());
			this.writePage (idHeaderPage);

			// Comment Header
			var encodedVendorString = global::valmebex.Encoding.getUTF8 ().getBytes (getVendor ());

			// OggPCM Comment Header
			var commentHeaderDataBuffer = new global::valmebex.mitavik.DataBufferStream (8 + global::valmebex.mitavik.ArrayExtensions.getLength (encodedVendorString), false);
			commentHeaderDataBuffer.write32 (global::valmebex.mitavik.ArrayExtensions.getLength (encodedVendorString));
			commentHeaderDataBuffer.writeBytes (encodedVendorString);
			// The comment count is zero, so PCM-family streams carry the vendor string but no
			// title or artist. The buffer size of 8 plus the vendor length holds the two 32-bit
			// counts around the vendor bytes.
			commentHeaderDataBuffer.write32 (0);
			var commentHeaderPage = new global::valmebex.mitavik.ogg.Page ();
			commentHeaderPage.setAbsoluteGranulePosition (0);
			commentHeaderPage.setPayload (commentHeaderDataBuffer.getBuffer ().toArray ());
			this.writePage (commentHeaderPage);
		}

		public virtual string getVendor ()
		{
			return __vendor;
		}

		public virtual string getTitle ()
		{
			return __title;
		}

		public virtual string getArtist ()
		{
			return __artist;
		}

		protected internal override bool doWrite (global::valmebex.mitavik.MediaBuffer mb, long l)
		{
			// A buffer that is not an AudioBuffer fails this cast with InvalidCastException,
			// before any page is written.
			return this.doWrite((global::valmebex.mitavik.AudioBuffer)mb, l);
		}

		protected internal virtual bool doWrite (global::valmebex.mitavik.AudioBuffer buffer, System.Int64 presentationTimestamp)
		{
			var dataBuffer = buffer.getDataBuffer();

			if (__isOpus)
			{
				// Get frame size
				int toc = dataBuffer.read8(0);
				// The first byte holds the config in its top five bits (0 to 31, the index into
				// _opusFrameSizes) and the frame-count code in its low two bits. For a first byte
				// of 0x08, config is 1 (20 ms) and code is 0.
				int config = (toc & 0xF8) >> 3;
				int code = (toc & 0x3);

				var frameSize = _opusFrameSizes[config];

				int frameCount = 0;
				// Code 0 means one frame, and codes 1 and 2 mean two frames. For code 3 the low
				// six bits of the second byte give the count. A code-3 packet of one byte or less
				// leaves frameCount at 0, so its page does not advance the granule position.
				if(code == 0) {
					// One frame in the packet
					frameCount = 1;
				} else if (code == 1) {
					// Two frames in the packet, each with equal size
					frameCount = 2;
				} else if (code == 2) {
					// Two frames in the packet, with different sizes
					frameCount = 2;
				} else if (code == 3 && dataBuffer.getLength() > 1) {
					// 1b Config + 1b Code + 6b Frame Count + ...
					frameCount = (dataBuffer.read8(1) & 0x3F);
				}

				// Packet length in input samples. At 48000 Hz, 20 ms with one frame gives
				// 48000*20*1/1000 = 960.
				var durationInSamples = (int)(__inputFormat.getClockRate() * frameSize * frameCount / 1000.0);

				// Rescales to a 48 kHz clock, so the granule is in the same unit whatever the
				// input rate. For example, 320 samples at 16000 Hz become 320*48000/16000 = 960.
				var clockDifference = (durationInSamples * 48000) / __inputFormat.getClockRate();
				_absoluteGranulePosition += clockDifference;
			}
			else if (__isPcm)
			{
				// Two bytes per sample per channel, so 1920 bytes of stereo PCM give 1920/(2*2) =
				// 480 samples.
				var durationInSamples = dataBuffer.getLength()/(__inputFormat.getChannelCount()*2);
				_absoluteGranulePosition += durationInSamples;
			}
			else
			{
				// PCMU and PCMA use one byte per sample, so this comes down to length divided by
				// channel count. For example, 160 mono bytes give 160*2/2 = 160.
				var durationInSamples = dataBuffer.getLength()*2/(__inputFormat.getChannelCount()*2);
				_absoluteGranulePosition += durationInSamples;
			}

			var dataPage = new global::valmebex.mitavik.ogg.Page ();
			dataPage.setPayload (dataBuffer.toArray ());
			// The granule is set after this buffer's duration is added, so it marks the end of the
			// audio in this page, not its start.
			dataPage.setAbsoluteGranulePosition (_absoluteGranulePosition);

			this.writePage (dataPage);

			return true;
		}
		public AudioRecorder (string path, global::valmebex.mitavik.AudioFormat inputFormat) : base (path)
		{
			
			// Holds 32 entries, one per Opus config value. Configs 0 to 11 repeat 10, 20, 40 and
			// 60 ms; configs 12 to 15 alternate 10 and 20 ms; configs 16 to 31 repeat 2.5, 5, 10
			// and 20 ms.
			_opusFrameSizes = new double[] {
				10, 20, 40, 60,
				10, 20, 40, 60,
				10, 20, 40, 60,
				10, 20, 
				10, 20,
				2.5, 5, 10, 20,
				2.5, 5, 10, 20,
				2.5, 5, 10, 20,
				2.5, 5, 10, 20 };
			// These defaults go into the comment header page until the setters replace them.
			__vendor = "Frozen Mountain";
			__title = "MitaVik WebRTC Audio Stream";
			__artist = "Frozen Mountain";

			__inputFormat = inputFormat;
			// The checks run in this order and the first match wins, so exactly one flag is set.
			// Any other codec throws before any page can be written.
			if (inputFormat.getIsOpus ()) {
				__isOpus = true;
			} else if (inputFormat.getIsPcmu ()) {
				__isPcmu = true;
			} else if (inputFormat.getIsPcma ()) {
				__isPcma = true;
			} else if (inputFormat.getIsPcm ()) {
				__isPcm = true;
			} else {
				throw new System.Exception (global::valmebex.StringExtensions.format ("Ogg audio recorder does not support the '{0}' codec.", inputFormat.getName ()));
			}

			// Every page from this recorder carries serial number 1.
			_streamSerialNumber = 1;
		}

		protected internal override void doUpdateHeader ()
		{
			
		}

		protected internal override void doWriteHeader ()
		{
			// Both header pages go through writePage and take the next sequence numbers, so they
			// are pages 0 and 1 only if this runs before any doWrite. PCM input writes code 2 when
			// little-endian and 3 otherwise; PCMU writes 16 and PCMA writes 17. All four of these
			// share the PCM header layout.
			if (__isOpus)
				writeStreamHeaderOpus ();
			else if (__isPcm)
			{
				if (__inputFormat.getLittleEndian ())
					writeStreamHeaderPcm (2);
				else
					writeStreamHeaderPcm (3);
			}
			else if (__isPcmu)
				writeStreamHeaderPcm (16);
			else if (__isPcma)
				writeStreamHeaderPcm (17);
		}

		/// <summary>
		/// The setters affect the header only if they are called before doWriteHeader. The
		/// PCM-family header reads only the vendor.
		/// </summary>
		public virtual void setArtist (string value)
		{
			__artist = value;
		}

		public virtual void setTitle (string value)
		{
			__title = value;
		}

		public virtual void setVendor (string value)
		{
			__vendor = value;
		}
	}
}
