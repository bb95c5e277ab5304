/*
 * Base for audio decoding pipes. It counts decoded frames, reports the first decode once as a stat
 * control frame, and can fill timestamp gaps with generated audio. processFrame measures how far
 * an incoming frame starts past the end of the last raised frame. raiseFrame records the new end,
 * and when a gap is set and _disablePlc is off, it first raises a clone carrying a buffer sized
 * for that gap. Gap filling starts disabled when the output format is not PCM.
 */
using java.lang;
using java.util;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	using Runtime = java.lang.Runtime;

	public abstract class AudioDecoder : AudioPipe
	{
		internal bool _disablePlc;

		internal int __decoderLastDuration;
		internal long __decoderLastTimestamp;
		internal bool __firstFrameDecoded;
		internal AtomicLong __framesDecoded;
		internal int _missingDuration;

		public virtual void setDisablePlc(bool value)
		{
			int num = value ? 1 : 0;
			_disablePlc = num != 0;
		}

		public virtual long getFramesDecoded() => __framesDecoded.getValue();

		protected internal virtual void setMissingDuration(int value)
		{
			_missingDuration = value;
		}

		public virtual bool getDisablePlc() => _disablePlc;

		protected internal virtual int getMissingDuration() => _missingDuration;

		protected internal virtual AudioBuffer generatePlc(int duration) => new AudioBuffer(DataBufferPool.getInstance().take(SoundUtility.calculateDataLength(duration, this.getConfig()), ((AudioFormat) this.getOutputFormat()).getLittleEndian()), (AudioFormat) this.getOutputFormat());

		public override bool processFrame(AudioFrame frame)
		{
			// The -1 sentinels mean no PCM frame has been raised yet, so the first frame never
			// sets a missing duration.
			if (((AudioFormat) getOutputFormat()).getIsPcm() && this.__decoderLastTimestamp != -1L && this.__decoderLastDuration != -1)
			{
				var timestampDelta = (frame.getTimestamp() - __decoderLastTimestamp) * 1000L;
				var clockRate = getConfig().getClockRate();
				// Converts the timestamp gap to milliseconds, for example a 1920-tick gap at 48000
				// Hz gives 1920000 / 48000 = 40 ms, and with a 20 ms last frame the missing
				// duration becomes 20.
				var num = clockRate == -1L ? -timestampDelta : timestampDelta / clockRate;
				setMissingDuration((int) num - this.__decoderLastDuration);
			}
			return base.processFrame(frame);
		}

		protected internal override void raiseFrame(AudioFrame frame)
		{
			__framesDecoded.increment();

			if (!__firstFrameDecoded)
			{
				__firstFrameDecoded = true;
				StatControlFrame statControlFrame = new StatControlFrame();
				statControlFrame.setType(StatControlFrameType.FrameDecoded);
				statControlFrame.setTimestamp(ManagedStopwatch.getTimestamp());
				raiseControlFrame(statControlFrame);
			}

			if (((AudioFormat) getOutputFormat()).getIsPcm())
			{
				__decoderLastTimestamp = frame.getTimestamp();
				__decoderLastDuration = frame.getDuration();
			}

			// The filler frame is raised before the real one so the gap is covered in timestamp
			// order, and the clone keeps the frame's metadata while its buffers are replaced by
			// the generated one.
			if (!getDisablePlc() && getMissingDuration() > 0)
			{
				AudioFrame b = frame.clone();
				b.removeBuffers();
				AudioBuffer audioBuffer = generatePlc(getMissingDuration());
				b.addBuffer(audioBuffer);
				base.raiseFrame(b);
				audioBuffer.free();
			}

			base.raiseFrame(frame);
		}

		public AudioDecoder(AudioFormat inputFormat, AudioFormat outputFormat) : base(inputFormat, outputFormat)
		{
			// These sentinels hold until raiseFrame records a PCM frame, and processFrame skips
			// gap measurement while they are -1.
			__decoderLastTimestamp = -1L;
			__decoderLastDuration = -1;
			__firstFrameDecoded = false;
			__framesDecoded = new AtomicLong();
			setDisablePlc(!outputFormat.getIsPcm());
		}

		protected internal override void doProcessStatsFromInput(MediaTrackStats stats)
		{
			base.doProcessStatsFromInput(stats);
			stats.setFramesDecoded(getFramesDecoded());
		}

		public override bool processFrame(MediaFrame mf) => processFrame((AudioFrame)mf);

		protected internal override void raiseFrame(MediaFrame mf)
		{
			raiseFrame((AudioFrame)mf);
		}
	}
}
