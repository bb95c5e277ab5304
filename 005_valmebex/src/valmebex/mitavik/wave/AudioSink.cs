/*
 * Records incoming audio frames to a file at the given path through a wave AudioRecorder, opened
 * on the first frame processed while the sink is enabled. The recorder is closed and dropped on
 * destroy or when the sink becomes disabled. A single lock keeps these paths from racing with a
 * write.
 */
namespace valmebex.mitavik.wave
{
    public partial class AudioSink : valmebex.mitavik.AudioSink
    {
		/// <summary>
		/// Null until a frame arrives while the sink is enabled, and reset to null on close, so the
		/// next enabled frame opens a fresh recorder.
		/// </summary>
		internal valmebex.mitavik.wave.AudioRecorder __recorder;

        private object __locker;
        private string _path;

        /// <summary>
        /// Takes the sink's format from the input's output format before connecting the input.
        /// </summary>
        public AudioSink(string path, valmebex.mitavik.IAudioOutput input) : this(path, (valmebex.mitavik.AudioFormat) input.getOutputFormat())
        {
            this.addInput(input);
        }

        public AudioSink(string path, valmebex.mitavik.AudioFormat format) : base(format)
        {
            // Created before initialize registers the disabled-change action, which locks on it.
            this.__locker = new object();
            this.initialize(path);
        }

        protected internal virtual void doProcessFrame(valmebex.mitavik.AudioFrame frame, valmebex.mitavik.AudioBuffer inputBuffer)
        {
            lock (this.__locker)
            {
                if (!this.getDisabled())
                {
                    // The recorder uses the input format as it stands when the first frame is
                    // written.
                    if (this.__recorder == null)
                    {
                        this.__recorder = new valmebex.mitavik.wave.AudioRecorder(this.getPath(), (valmebex.mitavik.AudioFormat) this.getInputFormat());
                        this.__recorder.open();
                    }
                    this.__recorder.write(inputBuffer, frame.getTimestamp());
                }
            }
        }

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

        public override string getLabel()
        {
            return "WAVE Audio Sink";
        }

        public virtual string getPath()
        {
            return this._path;
        }

        private void initialize(string path)
        {
            this.setPath(path);
            this.addOnDisabledChange(new DisabledChangeAction(this));
        }

        /// <summary>
        /// Casts the general frame and buffer to audio types; any other type throws
        /// InvalidCastException.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected internal override void doProcessFrame(valmebex.mitavik.MediaFrame mf, valmebex.mitavik.MediaBuffer mb)
        {
            this.doProcessFrame((valmebex.mitavik.AudioFrame) mf, (valmebex.mitavik.AudioBuffer) mb);
        }

        private void setPath(string value)
        {
            this._path = value;
        }

        /// <summary>
        /// Gives the nested action a way to reach the private handler.
        /// </summary>
        internal static void handleDisabledChange(AudioSink sink)
        {
            sink.audioSink_OnDisabledChange();
        }

        private void audioSink_OnDisabledChange()
        {
            // Only disabling does anything here; re-enabling leaves the recorder null for
            // doProcessFrame to reopen.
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
        /// Registered by initialize; invoke forwards to the sink's disabled-change handler.
        /// </summary>
        internal class DisabledChangeAction : valmebex.mitavik.IActionDelegate0, valmebex.mitavik.IAction0
        {
            internal AudioSink sink;

            internal DisabledChangeAction(AudioSink sink)
            {
                this.sink = sink;
            }

            public virtual string getId()
            {
                return "fm.mitavik.wave.AudioSink.audioSink_OnDisabledChange";
            }

            public virtual void invoke()
            {
                AudioSink.handleDisabledChange(this.sink);
            }
        }
    }
}
