/*
 * Writes incoming audio frames to the given path through an AudioRecorder. The recorder is created
 * and opened on the first frame that arrives while the sink is enabled. It is closed and dropped
 * when the sink becomes disabled or is destroyed, so a later enabled frame opens a new recorder on
 * the same path. Frame writing, the disable handler and destruction all lock on __locker, so a
 * recorder is never written to while it is being closed. The constructor creates the lock before
 * it registers the disable handler, which the handler needs.
 */
using valmebex.mitavik;

using System;
using System.ComponentModel;

namespace valmebex.mitavik.ogg
{
	public partial class AudioSink : valmebex.mitavik.AudioSink
	{
		/// <summary>
		/// Null until the first enabled frame arrives and again after a disable or destroy; it is
		/// read and changed only while __locker is held.
		/// </summary>
		internal AudioRecorder __recorder;

		/// <summary>
		/// Lets the nested handler object reach the private disable handler of the sink it was
		/// built for.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTable(8)]
		internal static void invokeOnDisabledChange(AudioSink x0)
		{
			x0.audioSink_OnDisabledChange();
			return;
		}

		/// <summary>
		/// Shared by frame writing, the disable handler and doDestroy, so that creating, writing
		/// and closing the recorder never overlap.
		/// </summary>
		private object __locker;

		private string _path;

		/// <summary>
		/// Stores the path and registers the handler that closes the recorder when the sink is
		/// disabled; the path is not checked here, so a bad path only shows up when the recorder is
		/// first created.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 117, 98, 104, 239, 72 })]
		private void initialize(string path)
		{
			this.setPath(path);
			addOnDisabledChange(new AudioSink.OnDisabledChangeAction(this));
		}

		/// <summary>
		/// The lock object has to exist before initialize registers the handler, because that
		/// handler locks on it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 98, 106, 108, 106 })]
		public AudioSink(string path, AudioFormat format) : base(format)
		{
			this.__locker = new java.lang.Object();
			this.initialize(path);
			return;
		}

		[IKVM.Attributes.LineNumberTable(97)]
		public virtual string getPath()
		{
			return this._path;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 114, 98, 104 })]
		private void setPath(string value)
		{
			this._path = value;
		}

		/// <summary>
		/// While the sink is disabled, frames are dropped; otherwise the first frame creates and
		/// opens the recorder with the current input format, and each frame's buffer is written
		/// with that frame's timestamp.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 125, 162, 110, 105, 105, 125, 140, 148, 112 })]
		protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
		{
			lock (this.__locker)
			{
				if (!this.getDisabled())
				{
					if (this.__recorder == null)
					{
						this.__recorder = new AudioRecorder(this.getPath(), (AudioFormat)(object)this.getInputFormat());
						this.__recorder.open();
					}
					this.__recorder.write(inputBuffer, frame.getTimestamp());
				}
			}
		}

		/// <summary>
		/// Reacts only to a change to disabled; becoming enabled again opens nothing here, since
		/// the next enabled frame does that. Taking the lock makes any write already in progress
		/// finish before the recorder is closed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 162, 105, 110, 105, 108, 136, 144 })]
		private void audioSink_OnDisabledChange()
		{
			if (this.getDisabled())
			{
				lock (this.__locker)
				{
					if (this.__recorder != null)
					{
						this.__recorder.close();
						this.__recorder = null;
					}
				}
			}
		}

		/// <summary>
		/// Takes the input's output format as the recording format and then attaches the input; the
		/// input has to be a GardaRaOutput, or the cast throws InvalidCastException once
		/// construction has already finished.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 130, 117, 106 })]
		public AudioSink(string path, valmebex.mitavik.IAudioOutput input) : this(path, (AudioFormat)(object)input.getOutputFormat())
		{
			addInput((GardaRaOutput)input);
			return;
		}

		/// <summary>
		/// Closes any open recorder under the lock, so that a frame being written at the same time
		/// finishes first; a later enabled frame would open a new recorder.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 162, 110, 105, 108, 136, 112 })]
		protected internal override void doDestroy()
		{
			lock (this.__locker)
			{
				if (this.__recorder != null)
				{
					this.__recorder.close();
					this.__recorder = null;
				}
			}
		}

		[IKVM.Attributes.LineNumberTable(88)]
		public override string getLabel()
		{
			return "Ogg Audio Sink";
		}

		/// <summary>
		/// Casts the frame and buffer to their audio types before forwarding them; a frame or
		/// buffer of any other type throws InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTable(8)]
		protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
		{
			this.doProcessFrame((AudioFrame)(object)mf, (AudioBuffer)(object)mb);
		}

		/// <summary>
		/// Handler registered with addOnDisabledChange; it holds the sink and calls that sink's
		/// disable handler when invoked.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[IKVM.Attributes.EnclosingMethod(null, "initialize", "(Ljava.lang.String;)V")]
		[IKVM.Attributes.Implements(new string[] { "fm.mitavik.IActionDelegate0" })]
		internal class OnDisabledChangeAction : java.lang.Object, IActionDelegate0, IAction0
		{
			[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal AudioSink sink;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable(102)]
			internal OnDisabledChangeAction(AudioSink sink)
			{
				this.sink = sink;
			}

			// Returns a fixed id string for this handler.
			[IKVM.Attributes.LineNumberTable(104)]
			public virtual string getId()
			{
				return "fm.mitavik.ogg.AudioSink.audioSink_OnDisabledChange";
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable(new byte[] { 159, 116, 162, 110 })]
			public virtual void invoke()
			{
				AudioSink.invokeOnDisabledChange(this.sink);
			}
		}
	}
}
