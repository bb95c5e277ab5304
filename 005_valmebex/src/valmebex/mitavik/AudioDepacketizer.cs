/*
 * Base for audio pipes that turn packetized audio into unpacketized output. It counts the frames
 * it raises and adds that count to input-side stats. The input format is the given format marked
 * packetized and big-endian, and the output keeps the given endianness but is marked unpacketized.
 */
using java.lang;
using java.util;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	using Runtime = java.lang.Runtime;

	public abstract class AudioDepacketizer : AudioPipe
	{
		internal AtomicLong __framesReceived;

		private static AudioFormat cloneFormat(AudioFormat format, bool isPacketized, bool littleEndian)
		{
			int num = isPacketized ? 1 : 0;
			int num2 = littleEndian ? 1 : 0;
			AudioFormat audioFormat = format.clone();
			audioFormat.setIsPacketized(num != 0);
			audioFormat.setLittleEndian(num2 != 0);
			return audioFormat;
		}

		/// <summary>
		/// Both formats are clones, so the caller's format object is left unchanged.
		/// </summary>
		public AudioDepacketizer(AudioFormat format) : base(AudioDepacketizer.cloneFormat(format, true, false), cloneFormat(format, false, format.getLittleEndian()))
		{
			__framesReceived = new AtomicLong();
		}

		public virtual long getFramesReceived() => __framesReceived.getValue();

		protected internal override void raiseFrame(AudioFrame frame)
		{
			__framesReceived.increment();
			base.raiseFrame(frame);
		}

		/// <summary>
		/// Derives both formats from the upstream pipe's output format, then connects to that pipe.
		/// </summary>
		public AudioDepacketizer(IAudioOutput input) : this((AudioFormat) input.getOutputFormat())
		{
			addInput(input);
		}

		protected internal override void doProcessStatsFromInput(MediaTrackStats stats)
		{
			base.doProcessStatsFromInput(stats);
			stats.setFramesReceived(getFramesReceived());
		}

		protected internal override bool getAllowDiagnosticTimer() => false;

		protected internal override void raiseFrame(MediaFrame mf)
		{
			raiseFrame((AudioFrame)mf);
		}
	}
}
