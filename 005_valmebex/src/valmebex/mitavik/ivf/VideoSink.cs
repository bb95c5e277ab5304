/*
 * Records incoming VP8 video to a file through a recorder that opens on first use. Also holds a
 * jitter buffer that orders media frames by sequence number and releases them after a fixed
 * wall-clock delay, plus a small buffering config and a static JSON facade. In the sink, one lock
 * guards the recorder. Frame processing opens it, while disabling or destroying the sink closes it
 * and clears the reference, so a later frame processed while enabled opens a new one. Json
 * resolves its provider lazily and falls back to a default whenever none or null is set.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using valmebex.mitavik.ivf;
using valmebex.mitavik;
using j = ikvm.@internal;
using ju = java.util;
using jnc = java.util.concurrent;
using jnct = java.util.concurrent.atomic;

namespace valmebex.mitavik.ivf {
    /// <summary>
    /// Writes each processed frame to the file at the given path. The base is built with a VP8
    /// format, so frames reach doProcessFrame as VP8 video.
    /// </summary>
    public class VideoSink : valmebex.mitavik.VideoSink {
        
        /// <summary>
        /// Every read and write of __recorder happens under this lock, so a write never overlaps
        /// the close from the disabled handler or from destroy.
        /// </summary>
        private object __locker = new java.lang.Object();
        /// <summary>
        /// Null until the first frame arrives while enabled, and set back to null every time the
        /// recorder is closed.
        /// </summary>
        private VideoRecorder __recorder;
        private string _path;
        
        public virtual string getPath() {
            return _path;
        }
        
        private void setPath(string value) {
            _path = value;
        }
        
        public VideoSink(string path) : 
                base(new valmebex.mitavik.vp8.Format()) {
            this.setPath(path);
            // Turning the sink disabled closes the open file at that moment, rather than leaving
            // it open until destroy.
            this.addOnDisabledChange(new OnDisabledChangeAction(this));
        }
        
        /// <summary>
        /// Reacts only to becoming disabled. Re-enabling does nothing here; the next enabled frame
        /// opens a fresh recorder at the same path.
        /// </summary>
        private void videoSink_OnDisabledChange() {
            if (this.getDisabled()) {
                object locker = __locker;
                System.Threading.Monitor.Enter(locker);
                try {
                    if (this.__recorder != null) {
                        this.__recorder.close();
                        this.__recorder = null;
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(locker);
                }
            }
        }
        
        /// <summary>
        /// Wraps the private handler in the delegate interface the disabled-change event accepts.
        /// getId returns a fixed string naming the target handler.
        /// </summary>
        internal class OnDisabledChangeAction : java.lang.Object, valmebex.mitavik.IActionDelegate0, valmebex.mitavik.IAction0 {
            
            internal VideoSink _owner;
            
            internal OnDisabledChangeAction(valmebex.mitavik.ivf.VideoSink owner) {
                _owner = owner;
            }
            
            public virtual string getId() => "fm.mitavik.ivf.VideoSink.videoSink_OnDisabledChange";
            
            #pragma warning disable 109
            public virtual void invoke() {
                _owner.videoSink_OnDisabledChange();
            }
            #pragma warning restore 109
        }
        
        public override string getLabel() => "IVF Video Sink";
        
        /// <summary>
        /// The recorder is created and opened only when a frame arrives while enabled, so a sink
        /// that never gets a frame never touches the file. Frames arriving while disabled are
        /// dropped without being written.
        /// </summary>
        protected internal virtual void doProcessFrame(valmebex.mitavik.VideoFrame frame, valmebex.mitavik.VideoBuffer inputBuffer) {
            object locker = __locker;
            System.Threading.Monitor.Enter(locker);
            try {
                if (!this.getDisabled()) {
                    if (this.__recorder == null) {
                        this.__recorder = new VideoRecorder(this.getPath());
                        this.__recorder.open();
                    }
                    // When write reports false, a PLI control frame is raised through the base
                    // instead of throwing, and processing continues with the next frame.
                    if (!this.__recorder.write(inputBuffer, frame.getTimestamp())) {
                        base.raiseControlFrame(new PliControlFrame());
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(locker);
            }
        }
        
        /// <summary>
        /// Takes the same lock as frame processing, so an in-progress write finishes before the
        /// recorder is closed and cleared.
        /// </summary>
        protected internal override void doDestroy() {
            object locker = __locker;
            System.Threading.Monitor.Enter(locker);
            try {
                if (this.__recorder != null) {
                    this.__recorder.close();
                    this.__recorder = null;
                }
            }
            finally {
                System.Threading.Monitor.Exit(locker);
            }
        }
        
        public VideoSink(string path, valmebex.mitavik.IVideoOutput input) : 
                this(path) {
            this.addInput(input);
        }
        
        /// <summary>
        /// Untyped entry from the base pipeline. It casts and forwards to the typed overload, so a
        /// non-video frame or buffer throws InvalidCastException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override void doProcessFrame(valmebex.mitavik.MediaFrame mf, valmebex.mitavik.MediaBuffer mb) {
            this.doProcessFrame((valmebex.mitavik.VideoFrame) mf, (valmebex.mitavik.VideoBuffer) mb);
        }
    }
}
namespace valmebex.mitavik {
    /// <summary>
    /// Holds frames for getLength milliseconds of wall time, measured from the first accepted push.
    /// It releases a frame once its media time, counted from that first frame, falls at or behind
    /// the delayed wall clock.
    /// </summary>
    internal class JitterBuffer : java.lang.Object {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void ensureInitialized() {
        }

        
        private object __frameQueueLock;
        
        /// <summary>
        /// Ordered by SequenceNumberComparer, and guarded by __frameQueueLock for every enqueue,
        /// peek and dequeue.
        /// </summary>
        private valmebex.mitavik.PriorityQueue __frameQueue;
        
        private static valmebex.mitavik.ILog __log;
        
        /// <summary>
        /// -1 means nothing has been raised yet. Afterwards only frames with a higher sequence
        /// number are passed to onFrame.
        /// </summary>
        private long __lastRaisedSequenceNumber;
        
        /// <summary>
        /// -1 until the first raise. push rejects frames with a timestamp older than this.
        /// </summary>
        private long __lastRaisedTimestamp;
        
        /// <summary>
        /// Anchor pair set together on the first accepted push: the system clock then, and that
        /// frame's media timestamp. All release times are measured from these two values.
        /// </summary>
        private long __startSystemTimestamp;
        
        private long __startTimestamp;
        
        /// <summary>
        /// Media clock ticks per second, used to turn timestamp differences into milliseconds.
        /// </summary>
        private int _clockRate;
        
        private valmebex.mitavik.IFunction0 _getSystemTimestamp;
        
        private int _length;
        
        private valmebex.mitavik.IAction1 _onFrame;
        
        /// <summary>
        /// A null callback throws at once. The length defaults to 100, and the clock defaults to
        /// ManagedStopwatch; setGetSystemTimestamp can replace it.
        /// </summary>
        public JitterBuffer(int clockRate, valmebex.mitavik.IAction1 onFrame) {
            if (onFrame == null) {
                throw new java.lang.RuntimeException(new java.lang.Exception("Frame callback cannot be null."));
            }
            this.setClockRate(clockRate);
            this.setOnFrame(onFrame);
            this.setLength(100);
            this.setGetSystemTimestamp(new SystemTimestampFunction(this));
            this.__frameQueue = new PriorityQueue(new SequenceNumberComparer(this));
            this.__frameQueueLock = new java.lang.Object();
            this.__startSystemTimestamp = -1;
            this.__startTimestamp = -1;
            this.__lastRaisedTimestamp = -1;
            this.__lastRaisedSequenceNumber = -1;
        }
        
        internal class SystemTimestampFunction : java.lang.Object, valmebex.mitavik.IFunctionDelegate0, valmebex.mitavik.IFunction0 {
            
            internal JitterBuffer _owner;
            
            public virtual java.lang.Long invoke() {
                return java.lang.Long.valueOf(valmebex.mitavik.ManagedStopwatch.getTimestamp());
            }
            
            internal SystemTimestampFunction(valmebex.mitavik.JitterBuffer owner) {
                _owner = owner;
            }
            
            public virtual string getId() => "fm.mitavik.ManagedStopwatch.getTimestamp";
            
            #pragma warning disable 109
            object valmebex.mitavik.IFunction0.invoke() {
                return this.invoke();
            }
            #pragma warning restore 109
        }
        
        internal class SequenceNumberComparer : java.lang.Object, valmebex.mitavik.IFunctionDelegate2, valmebex.mitavik.IFunction2 {
            
            internal JitterBuffer _owner;
            
            internal SequenceNumberComparer(valmebex.mitavik.JitterBuffer owner) {
                _owner = owner;
            }
            
            /// <summary>
            /// Both frames go through compareBySeqeunceNumber, so frames without their own sequence
            /// number are ranked by their last buffer's number.
            /// </summary>
            public virtual valmebex.mitavik.CompareResult invoke(valmebex.mitavik.MediaFrame frame1, valmebex.mitavik.MediaFrame frame2) {
                return _owner.compareBySeqeunceNumber(frame1, frame2);
            }
            
            public virtual string getId() => "fm.mitavik.JitterBuffer<TFrame,TBuffer,TBufferCollection,TFormat>.compareBySeqeunceNumber";
            
            #pragma warning disable 109
            object valmebex.mitavik.IFunction2.invoke(object obj1, object obj2) {
                return this.invoke((valmebex.mitavik.MediaFrame) obj1, (valmebex.mitavik.MediaFrame) obj2);
            }
            #pragma warning restore 109
        }
        
        /// <summary>
        /// Frames are released only from here. A frame that is not yet due waits until a later push
        /// finds it due. If no more frames are pushed, queued frames stay queued.
        /// </summary>
        public virtual bool push(valmebex.mitavik.MediaFrame frame) {
            // A frame older than the last raised one returns false before keep is called, so
            // nothing is retained for it.
            if (this.__lastRaisedTimestamp != -1 && frame.getTimestamp() < this.__lastRaisedTimestamp) {
                return false;
            }
            // keep is called before queuing. The frame's data buffers are freed in raiseFrames
            // after the callback has had its chance to run.
            frame.keep();
            object queueLock = __frameQueueLock;
            System.Threading.Monitor.Enter(queueLock);
            try {
                // Only the first accepted frame sets the anchors. Later frames are timed relative
                // to it, even if their timestamps are earlier.
                if (this.__startSystemTimestamp == -1) {
                    this.__startSystemTimestamp = ((java.lang.Long) this.getGetSystemTimestamp().invoke()).longValue();
                    this.__startTimestamp = frame.getTimestamp();
                }
                this.__frameQueue.enqueue(frame);
            }
            finally {
                System.Threading.Monitor.Exit(queueLock);
            }
            this.raiseFrames();
            return true;
        }
        
        private void setClockRate(int value) {
            this._clockRate = value;
        }
        
        private void setOnFrame(valmebex.mitavik.IAction1 value) {
            this._onFrame = value;
        }
        
        public virtual void setLength(int value) {
            this._length = value;
        }
        
        public virtual int getClockRate() {
            return this._clockRate;
        }
        
        public virtual valmebex.mitavik.IAction1 getOnFrame() {
            return this._onFrame;
        }
        
        internal virtual void setGetSystemTimestamp(valmebex.mitavik.IFunction0 value) {
            this._getSystemTimestamp = value;
        }
        
        internal virtual valmebex.mitavik.IFunction0 getGetSystemTimestamp() {
            return this._getSystemTimestamp;
        }
        
        public virtual int getLength() {
            return this._length;
        }
        
        /// <summary>
        /// A sequence number of -1 falls back to the last buffer's number. Example: 10 against 7
        /// gives a difference of 3, so the result is Positive.
        /// </summary>
        private valmebex.mitavik.CompareResult compareBySeqeunceNumber(valmebex.mitavik.MediaFrame frame1, valmebex.mitavik.MediaFrame frame2) {
            long v1 = frame1.getSequenceNumber();
            if (v1 == -1) {
                v1 = frame1.getLastBuffer().getSequenceNumber();
            }
            long v2 = frame2.getSequenceNumber();
            if (v2 == -1) {
                v2 = frame2.getLastBuffer().getSequenceNumber();
            }
            long dif = v1 - v2;
            if (dif > 0) {
                return valmebex.mitavik.CompareResult.Positive;
            }
            else if (dif < 0) {
                return valmebex.mitavik.CompareResult.Negative;
            }
            return valmebex.mitavik.CompareResult.Equal;
        }
        
        static JitterBuffer() {
            __log = valmebex.mitavik.Log.getLogger(j.ClassLiteral<JitterBuffer>.Value);
        }
        
        private void raiseFrames() {
            // Elapsed system ticks since the first push, turned into milliseconds by dividing by
            // ticks per millisecond. The -1 branch negates instead of dividing.
            long dif = ((java.lang.Long) this.getGetSystemTimestamp().invoke()).longValue() - this.__startSystemTimestamp;
            long unit = valmebex.mitavik.Constants.getTicksPerMillisecond();
            long d;
            if (unit == -1) {
                d = -dif;
            } else {
                d = dif / unit;
            }
            long wallClockTime = d;
            // Media time up to which frames are due. Example: clock rate 90000, length 100, and
            // 250 ms elapsed give 150. A head frame 9000 ticks past the start maps to
            // 9000*1000/90000 = 100 ms and is dequeued. One 18000 ticks past maps to 200 ms and
            // stops the loop.
            long jitterTime = wallClockTime - this.getLength();
            ju.ArrayList framesToRaise = new ju.ArrayList();
            object queueLock = __frameQueueLock;
            System.Threading.Monitor.Enter(queueLock);
            try {
                for (;;) {
                    if (!(__frameQueue.getCount() > 0)) {
                        break;
                    }
                    long dif1 = (((valmebex.mitavik.MediaFrame) __frameQueue.peek()).getTimestamp() - this.__startTimestamp) * valmebex.mitavik.Constants.getMillisecondsPerSecond();
                    long unit1 = this.getClockRate();
                    long d1;
                    if (unit1 == -1) {
                        d1 = -dif1;
                    } else {
                        d1 = dif1 / unit1;
                    }
                    long ms = d1;
                    // The loop stops at the first head frame that is not yet due, even if a frame
                    // behind it in sequence order already is.
                    if (ms > jitterTime) {
                        break;
                    }
                    framesToRaise.add(__frameQueue.dequeue());
                }
            }
            finally {
                System.Threading.Monitor.Exit(queueLock);
            }
            // Callbacks run after the queue lock is released, so other threads can push while
            // onFrame executes.
            ju.Iterator frameIterator = framesToRaise.iterator();
            while (frameIterator.hasNext()) {
                valmebex.mitavik.MediaFrame frameToRaise = (valmebex.mitavik.MediaFrame) frameIterator.next();
                // The data buffers are gathered up front so they can be freed after the frame is
                // handled, whether it was raised or skipped.
                ju.ArrayList dataBuffers = new ju.ArrayList();
                valmebex.mitavik.MediaBuffer[] buffers = frameToRaise.getBuffers();
                int bufferCount = buffers.Length;
                int bufferIndex = 0;
                while (bufferIndex < bufferCount) {
                    valmebex.mitavik.MediaBuffer buffer = buffers[bufferIndex];
                    valmebex.mitavik.DataBuffer[] bufferDataBuffers = buffer.getDataBuffers();
                    int dataBufferCount = bufferDataBuffers.Length;
                    int dataBufferIndex = 0;
                    while (dataBufferIndex < dataBufferCount) {
                        valmebex.mitavik.DataBuffer dataBuffer = bufferDataBuffers[dataBufferIndex];
                        dataBuffers.add(dataBuffer);
                        dataBufferIndex++;
                    }
                    bufferIndex++;
                }
                long frameSequenceNumber = frameToRaise.getSequenceNumber();
                if (frameSequenceNumber == -1) {
                    frameSequenceNumber = frameToRaise.getLastBuffer().getSequenceNumber();
                }
                // A frame whose sequence number is not above the last raised one is skipped; a
                // duplicate, for example, is never raised. The last raised timestamp and sequence
                // number are updated before invoking, so pushes made during the callback are
                // already checked against this frame.
                if (frameSequenceNumber > this.__lastRaisedSequenceNumber) {
                    this.__lastRaisedTimestamp = frameToRaise.getTimestamp();
                    this.__lastRaisedSequenceNumber = frameSequenceNumber;
                    this.getOnFrame().invoke(frameToRaise);
                }
                ju.Iterator dataBufferIterator = dataBuffers.iterator();
                while (dataBufferIterator.hasNext()) {
                    valmebex.mitavik.DataBuffer dataBuffer = (valmebex.mitavik.DataBuffer) dataBufferIterator.next();
                    dataBuffer.free();
                }
            }
        }
    }

    /// <summary>
    /// The buffer length defaults to 100 and is clamped to at least 0. For example,
    /// setBufferLength(-5) stores 0.
    /// </summary>
    public class JitterConfig : java.lang.Object {
        
        private int __bufferLength;
        
        private bool _disableBuffering;
        
        public JitterConfig() {
            this.__bufferLength = 100;
        }
        
        /// <summary>
        /// The field is set to the default first, then passed through the clamping setter.
        /// </summary>
        public JitterConfig(int bufferLength) {
            this.__bufferLength = 100;
            this.setBufferLength(bufferLength);
        }
        
        public virtual int getBufferLength() {
            return this.__bufferLength;
        }
        
        public virtual void setBufferLength(int value) {
            this.__bufferLength = MathAssistant.max(value, 0);
        }
        
        public virtual bool getDisableBuffering() {
            return this._disableBuffering;
        }
        
        public virtual void setDisableBuffering(bool value) {
            this._disableBuffering = value;
        }
    }

    public class Json : java.lang.Object {
        
        private static valmebex.mitavik.JsonProvider __provider;
        
        public static object deserialize(string valueJson) {
            return global::valmebex.mitavik.Json.getProvider().deserialize(valueJson);
        }
        
        public static string serialize(object value) {
            return global::valmebex.mitavik.Json.getProvider().serialize(value);
        }
        
        /// <summary>
        /// When no provider has been set, a default NullJsonProvider is created on the first call
        /// and reused afterwards.
        /// </summary>
        public static valmebex.mitavik.JsonProvider getProvider() {
            if (global::valmebex.mitavik.Json.__provider == null) {
                global::valmebex.mitavik.Json.__provider = getDefault();
            }
            return global::valmebex.mitavik.Json.__provider;
        }
        
        /// <summary>
        /// Passing null installs the default rather than clearing the provider, so getProvider
        /// never returns null and serialize and deserialize always have a provider.
        /// </summary>
        public static void setProvider(valmebex.mitavik.JsonProvider value) {
            if (value == null) {
                value = getDefault();
            }
            global::valmebex.mitavik.Json.__provider = value;
        }
        
        private static valmebex.mitavik.JsonProvider getDefault() {
            return new valmebex.mitavik.NullJsonProvider();
        }
    }
}
