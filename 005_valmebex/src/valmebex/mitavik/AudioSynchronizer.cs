namespace valmebex.mitavik
{
    using System;

    /// <summary>
    /// Defines an audio synchronizer.
    /// </summary>
    public partial class AudioSynchronizer : AudioPipe, ISynchronizer
    {
		internal AudioSynchronizeQueue __queue;

        /// <summary>
        /// Processes a frame.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="inputBuffer">The input buffer.</param>
        protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
        {
            // The frame is only queued here; it reaches the output later, when the queue releases
            // it through RaiseFrameDelegate.
            __queue.processFrame(frame);
        }

        /// <summary>
        /// Processes a media frame as an audio frame.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="inputBuffer">The input buffer.</param>
        protected internal override void doProcessFrame(MediaFrame frame, MediaBuffer inputBuffer)
        {
            // Casting through object makes the compiler accept the conversion; a non-audio frame
            // throws InvalidCastException at run time, and a null frame passes through as null.
            doProcessFrame((AudioFrame)(object)frame, (AudioBuffer)(object)inputBuffer);
        }

        /// <summary>
        /// Constructs an AudioSynchronizer instance.
        /// </summary>
        /// <param name="format">The format.</param>
        public AudioSynchronizer(AudioFormat format) : base(format.clone(), format.clone())
        {
            // The queue owns all buffering and timing state, and it raises released frames back
            // into this pipe through the delegate.
            this.__queue = new AudioSynchronizeQueue(new RaiseFrameDelegate(this));
        }

        /// <summary>
        /// Destroys this instance.
        /// </summary>
        protected internal override void doDestroy()
        {
            // Teardown is left entirely to the queue, which holds the queued frames and the slave
            // links.
            __queue.destroy();
        }

        /// <summary>
        /// Gets the label of this instance.
        /// </summary>
        /// <returns>The label.</returns>
        public override System.String getLabel()
        {
            return "Audio Synchronizer";
        }

        /// <summary>
        /// Gets if this instance is the master.
        /// </summary>
        /// <returns>The master boolean.</returns>
        public virtual bool getMaster()
        {
            return __queue.getMaster();
        }

        /// <summary>
        /// Gets the master clock.
        /// </summary>
        /// <returns>The master clock system timestamp.</returns>
        public virtual long getMasterSystemTimestamp()
        {
            return __queue.getMasterSystemTimestamp();
        }

        /// <summary>
        /// Gets the max queued data.
        /// </summary>
        /// <returns>The max queued data.</returns>
        public virtual long getMaxData()
        {
            return __queue.getMaxData();
        }

        /// <summary>
        /// Gets the max queued delay.
        /// </summary>
        /// <returns>The max queued delay.</returns>
        public virtual int getMaxDelay()
        {
            return __queue.getMaxDelay();
        }

        /// <summary>
        /// Gets the queue count.
        /// </summary>
        /// <returns>The queue count.</returns>
        public virtual int getQueueCount()
        {
            return __queue.getCount();
        }

        /// <summary>
        /// Gets the synchronized slaves.
        /// </summary>
        /// <returns>The synchronized slaves.</returns>
        public virtual ISynchronizer[] getSlaves()
        {
            return __queue.getSlaves();
        }

        /// <summary>
        /// Sets the master clock.
        /// </summary>
        /// <param name="value">The master clock system timestamp.</param>
        public virtual void setMasterSystemTimestamp(long value)
        {
            __queue.setMasterSystemTimestamp(value);
        }

        /// <summary>
        /// Sets the max queued data.
        /// </summary>
        /// <param name="value">The max queued data.</param>
        public virtual void setMaxData(long value)
        {
            __queue.setMaxData(value);
        }

        /// <summary>
        /// Sets the max queued delay.
        /// </summary>
        /// <param name="value">The max queued delay.</param>
        public virtual void setMaxDelay(int value)
        {
            __queue.setMaxDelay(value);
        }

        /// <summary>
        /// Synchronizes this instance with the specified slaves.
        /// </summary>
        /// <param name="slaves">The synchronized slaves.</param>
        public virtual void synchronize(ISynchronizer[] slaves) {
            // The slave array goes straight to the queue, and getSlaves reads it back from there.
            __queue.synchronize(slaves);
        }

        /// <summary>
        /// Forwards released frames to the synchronizer's output.
        /// </summary>
        internal class RaiseFrameDelegate : java.lang.Object, IActionDelegate1, IAction1
        {
            /// <summary>
            /// The queue holds this delegate and the delegate holds the synchronizer, so the queue
            /// keeps the synchronizer reachable.
            /// </summary>
            private AudioSynchronizer synchronizer;

            internal RaiseFrameDelegate(AudioSynchronizer synchronizer)
            {
                this.synchronizer = synchronizer;
            }

            public virtual void invoke(AudioFrame frame)
            {
                synchronizer.raiseFrame(frame);
            }

            public virtual string getId()
            {
                // The id names the generic MediaPipe raiseFrame method that frames are forwarded
                // to, not this nested class.
                return "fm.mitavik.MediaPipe<fm.mitavik.IAudioOutput,fm.mitavik.IAudioOutputCollection,fm.mitavik.IAudioInput,fm.mitavik.IAudioInputCollection,fm.mitavik.AudioPipe,fm.mitavik.AudioFrame,fm.mitavik.AudioBuffer,fm.mitavik.AudioBufferCollection,fm.mitavik.AudioFormat>.raiseFrame";
            }

            public virtual void invoke(object obj)
            {
                // The untyped entry point casts to AudioFrame, so any other object type throws
                // InvalidCastException.
                invoke((AudioFrame)obj);
            }
        }
    }
}
