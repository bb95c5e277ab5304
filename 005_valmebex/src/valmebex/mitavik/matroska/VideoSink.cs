/*
 * Records video frames through a VideoRecorder created for the sink's path. The recorder is
 * created on the first frame that arrives while the sink is enabled and is then given each frame's
 * buffer and timestamp. One lock object guards the recorder across frame processing, destroy and
 * the disabled-change handler. Disabling or destroying closes the recorder and clears it, so a
 * later enabled frame opens a fresh one on the same path.
 */
using System;
using ikvm.runtime;
using java.lang;
namespace valmebex.mitavik.matroska
{
    using System.ComponentModel;

    public partial class VideoSink : valmebex.mitavik.VideoSink
    {
		/// <summary>
		/// Stays null until an enabled frame arrives, and is set back to null whenever it is
		/// closed.
		/// </summary>
		internal VideoRecorder __recorder;

        public VideoSink(string path, VideoFormat format)
            : base(format)
        {
            this.__locker = new java.lang.Object();
            initialize(path);
        }

        public VideoSink(string path)
        {
            this.__locker = new java.lang.Object();
            initialize(path);
        }

        /// <summary>
        /// The input's output format becomes this sink's format before the input is attached.
        /// </summary>
        public VideoSink(string path, IVideoOutput input)
            : this(path, (VideoFormat)input.getOutputFormat())
        {
            this.addInput((GardaRaOutput)input);
        }

        protected internal override void doDestroy()
        {
            lock (this.__locker)
            {
                // The null check lets destroy run after the recorder was already closed by
                // disabling, or when no frame ever arrived.
                if (this.__recorder != null)
                {
                    this.__recorder.close();
                    this.__recorder = null;
                }
            }
        }

        protected internal virtual void doProcessFrame(VideoFrame frame, VideoBuffer inputBuffer)
        {
            lock (this.__locker)
            {
                // Frames that arrive while disabled are dropped without touching the recorder.
                if (!this.getDisabled())
                {
                    if (this.__recorder == null)
                    {
                        // Uses the input format current at the first frame. If open fails, the
                        // recorder is kept but not opened, so each later frame logs the warning
                        // below instead of retrying.
                        this.__recorder = new VideoRecorder(this.getPath(), (VideoFormat)this.getInputFormat());
                        this.__recorder.open();
                    }
                    if (this.__recorder.getOpened())
                    {
                        if (!this.__recorder.write(inputBuffer, frame.getTimestamp()))
                        {
                            // When a write fails, this raises a PliControlFrame and does not
                            // throw.
                            this.raiseControlFrame(new PliControlFrame());
                        }
                    }
                    else
                    {
                        Log.warn("Cannot record. Recorder is not ready.");
                    }
                }
            }
        }

        public override string getLabel()
        {
            return "Matroska Video Sink";
        }

        public virtual string getPath()
        {
            return this._path;
        }

        private void setPath(string value)
        {
            this._path = value;
        }

        private void initialize(string path)
        {
            this.setPath(path);
            // Both public constructor paths run this, so every instance closes its recorder when
            // it becomes disabled.
            this.addOnDisabledChange(new VideoSink.DisabledChangeAction(this));
        }

        private void videoSink_OnDisabledChange()
        {
            // Only the switch to disabled does work here; re-enabling relies on the lazy creation
            // in doProcessFrame.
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
        /// Casts and forwards to the typed overload; a non-video frame or buffer would throw
        /// InvalidCastException here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
        {
            this.doProcessFrame((VideoFrame)mf, (VideoBuffer)mb);
        }

        internal static void invokeOnDisabledChange(VideoSink sink)
        {
            sink.videoSink_OnDisabledChange();
        }

        private object __locker;
        private string _path;

        internal class DisabledChangeAction : java.lang.Object, IActionDelegate0, IAction0
        {
            internal DisabledChangeAction(VideoSink owner)
            {
                this._owner = owner;
            }

            public virtual string getId()
            {
                return "fm.mitavik.matroska.VideoSink.videoSink_OnDisabledChange";
            }

            /// <summary>
            /// Forwards to the owner's private handler through the internal static bridge.
            /// </summary>
            public virtual void invoke()
            {
                VideoSink.invokeOnDisabledChange(this._owner);
            }

            internal VideoSink _owner;
        }
    }

}
