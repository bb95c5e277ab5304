/*
 * Builds and owns an AEC processor's output chain: a subclass supplies the processor and the sink,
 * and the context links them through an output mixer. The constructor creates processor, sink and
 * mixer in that order, since the sink and the mixer are built from the processor's config. It then
 * joins mixer to sink in a persistent track and hands that sink to the processor as its speaker.
 * destroy tears down the processor and the track on its first call only.
 */
using ikvm.@internal;
using java.lang;

namespace valmebex.mitavik
{
	/// <summary>
	/// Provides low-level access to the AEC processor.
	/// </summary>
	public abstract partial class AecContext : Object
	{
		internal AudioPipe _outputMixer;
		internal AudioTrack _outputTrack;
		internal AecPipe _processor;

		private bool _destroyed;

		private object _destroyLock;

		private AudioSink _outputMixerSink;

		protected internal abstract AudioSink createOutputMixerSink(AudioConfig ac);

		protected internal abstract AecPipe createProcessor();

		private void setProcessor(AecPipe value)
		{
			this._processor = value;
		}

		public virtual AecPipe getProcessor()
		{
			return this._processor;
		}

		private void setOutputMixerSink(AudioSink value)
		{
			this._outputMixerSink = value;
		}

		public virtual AudioSink getOutputMixerSink()
		{
			return this._outputMixerSink;
		}

		protected internal virtual AudioPipe createOutputMixer(AudioConfig config)
		{
			return new AudioMixer(config);
		}

		private void setOutputMixer(AudioPipe value)
		{
			this._outputMixer = value;
		}

		public virtual AudioPipe getOutputMixer()
		{
			return this._outputMixer;
		}

		private void setOutputTrack(AudioTrack value)
		{
			this._outputTrack = value;
		}

		internal virtual AudioTrack getOutputTrack()
		{
			return this._outputTrack;
		}

		/// <summary>
		/// The abstract and virtual factory methods run from the base constructor, so a subclass's
		/// constructor body has not yet run when they are called; a null result from any of them
		/// throws RuntimeException.
		/// </summary>
		public AecContext()
		{
			this._destroyed = false;
			this._destroyLock = new Object();
			this.setProcessor(this.createProcessor());
			if (this.getProcessor() == null)
			{
				Exception ex = new Exception("AEC processor cannot be null.");
				throw new RuntimeException(ex);
			}
			this.setOutputMixerSink(this.createOutputMixerSink(this.getProcessor().getConfig()));
			if (this.getOutputMixerSink() == null)
			{
				Exception ex2 = new Exception("AEC output mixer sink cannot be null.");
				throw new RuntimeException(ex2);
			}
			this.setOutputMixer(this.createOutputMixer(this.getProcessor().getConfig()));
			if (this.getOutputMixer() == null)
			{
				Exception ex3 = new Exception("AEC output mixer cannot be null.");
				throw new RuntimeException(ex3);
			}
			// The track runs from the mixer into the sink and is made persistent, and the
			// processor then gets that same sink as its speaker.
			this.setOutputTrack((AudioTrack)new AudioTrack((IAudioElement)this.getOutputMixer()).next(this.getOutputMixerSink()));
			this.getOutputTrack().setPersistent(true);
			this.getProcessor().setSpeaker(this.getOutputMixerSink());
		}

		/// <summary>
		/// Destroys the instance.
		/// </summary>
		public virtual bool destroy()
		{
			// The lock guards only the flag, so just the first caller goes on and every later call
			// returns false; the processor and the track are destroyed outside the lock.
			object obj = this._destroyLock;
			bool result;
			lock (obj)
			{
				bool destroyed = this._destroyed;
				if (destroyed)
				{
					result = false;
					return result;
				}
				this._destroyed = true;
			}
			this.getProcessor().destroy();
			((MediaTrack)this.getOutputTrack()).destroy();
			return true;
		}

		/// <summary>
		/// Gets the audio config used by this context.
		/// </summary>
		/// <return>
		/// The audio config.
		/// </return>
		public virtual AudioConfig getConfig()
		{
			return this.getProcessor().getConfig();
		}
	}
}
