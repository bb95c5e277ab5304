/*
 * Base for audio encoding pipes that counts each frame it raises and adds that count to
 * output-side stats.
 */
using java.lang;
using java.util;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	using Runtime = java.lang.Runtime;

	public abstract class AudioEncoder : AudioPipe
	{
		internal AtomicLong __framesEncoded;

		public virtual long getFramesEncoded() => __framesEncoded.getValue();

		/// <summary>
		/// Frames arriving through the MediaFrame overload below also land here, so every raised
		/// frame is counted once.
		/// </summary>
		protected internal override void raiseFrame(AudioFrame frame)
		{
			__framesEncoded.increment();
			base.raiseFrame(frame);
		}

		public AudioEncoder(AudioFormat inputFormat, AudioFormat outputFormat) : base(inputFormat, outputFormat)
		{
			__framesEncoded = new AtomicLong();
		}

		protected internal override void doProcessStatsFromOutput(MediaTrackStats stats)
		{
			base.doProcessStatsFromOutput(stats);
			stats.setFramesEncoded(getFramesEncoded());
		}

		/// <summary>
		/// Reports -1 as the maximum input bitrate whatever the formats.
		/// </summary>
		public override int getMaxInputBitrate() => -1;

		protected internal override void raiseFrame(MediaFrame mf)
		{
			raiseFrame((AudioFrame)mf);
		}
	}
}
