/*
 * Holds back the frames of one stream until a master stream catches up with them. A queue made
 * master by synchronize raises each frame at once and pushes that frame's system timestamp to each
 * slave. A slave raises its frames at once unless they are synchronized and later than the last
 * master timestamp, in which case it queues them. Each new master timestamp drains queued frames
 * up to that time, size and delay limits can force older frames out early, and destroy frees
 * whatever is still queued without raising it.
 */
namespace valmebex.mitavik {

    internal class SynchronizeQueue : java.lang.Object, ISynchronizer {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void ensureInitialized() {
        }


        /// <summary>
        /// Defaults are a 3000 ms delay limit and no data limit (0 disables it); the warning window
        /// starts at -1, meaning none has begun.
        /// </summary>
        public SynchronizeQueue(StreamType type, IAction1 raiseFrame) {
            setType(type);
            __raiseFrame = raiseFrame;
            setMaxDelay(3000);
            setMaxData(0);
            __frameDequeueNumberSinceLastWarningMaxData = 0;
            __frameDequeueNumberSinceLastWarningMaxDelay = 0;
            __lastDequeueWarningTimestamp = new AtomicLong(-1);
        }

        private StreamType _type;
        public virtual StreamType getType() {
            return _type;
        }
        private void setType(StreamType value) {
            _type = value;
        }

        /// <summary>
        /// Sum of the footprints of queued frames, raised on enqueue and lowered on each dequeue
        /// and in destroy; the max-data check compares against it.
        /// </summary>
        private AtomicLong __queueFootprint = new AtomicLong();

        private int _maxDelay;
        public virtual int getMaxDelay() {
            return _maxDelay;
        }
        public virtual void setMaxDelay(int value) {
            _maxDelay = value;
        }

        private long _maxData;
        public virtual long getMaxData() {
            return _maxData;
        }
        public virtual void setMaxData(long value) {
            _maxData = value;
        }

        private bool _master;
        public virtual bool getMaster() {
            return _master;
        }
        private void setMaster(bool value) {
            _master = value;
        }

        private ISynchronizer[] _slaves;
        public virtual ISynchronizer[] getSlaves() {
            return _slaves;
        }
        private void setSlaves(ISynchronizer[] value) {
            _slaves = value;
        }

        /// <summary>
        /// A dequeue sets __releasing while it may raise a frame, and destroy sets __destroying and
        /// then waits for __releasing to clear before freeing the rest.
        /// </summary>
        private volatile bool __destroying;
        private volatile bool __releasing;
        /// <summary>
        /// -1 means no master frame has been seen, and while it stays -1 a slave raises every frame
        /// at once.
        /// </summary>
        private long __masterSystemTimestamp = -1;
        public virtual long getMasterSystemTimestamp() {
            return __masterSystemTimestamp;
        }

        private ManagedConcurrentQueue __queue = new ManagedConcurrentQueue();

        private IAction1 __raiseFrame;

        /// <summary>
        /// Frames evicted under each limit since the last logged warning; reset only when a warning
        /// is written.
        /// </summary>
        private int __frameDequeueNumberSinceLastWarningMaxData;
        private int __frameDequeueNumberSinceLastWarningMaxDelay;
        private AtomicLong __lastDequeueWarningTimestamp;
        private static ILog __log = Log.getLogger(ikvm.@internal.ClassLiteral<SynchronizeQueue>.Value);

        public virtual int getCount() {
            return __queue.getCount();
        }

        public virtual void processFrame(MediaFrame frame) {
            if (getMaster()) {
                if (__log.getIsVerboseEnabled()) __log.verbose(StringExtensions.format("Master {0} frame with system timestamp {1} is being raised.", StringExtensions.toLower(getType().toString()), LongExtensions.toString(java.lang.Long.valueOf(frame.getSystemTimestamp()))));
                __raiseFrame.invoke(frame);
                __masterSystemTimestamp = frame.getSystemTimestamp();
                foreach (ISynchronizer slave in getSlaves()) {
                    slave.setMasterSystemTimestamp(getMasterSystemTimestamp());
                }
            }
            else {
                long masterSystemTimestamp = getMasterSystemTimestamp();
                // A frame whose timestamp equals or precedes the master's passes straight through;
                // only a strictly later one is queued.
                if (frame.getSynchronized() && frame.getSystemTimestamp() != -1 && masterSystemTimestamp != -1 && frame.getSystemTimestamp() > masterSystemTimestamp) {
                    if (getMaxData() > 0) {
                        // Evicted frames are raised rather than dropped, because tryDequeue(false)
                        // ignores the master timestamp; the loop ends when the new frame fits or
                        // nothing more can be dequeued.
                        while (dataAfterAddingFrame(frame) > getMaxData()) {
                            if (tryDequeue(false)) __frameDequeueNumberSinceLastWarningMaxData++;
                            else break;
                        }
                    }
                    if (getMaxDelay() > 0) {
                        // Delay is measured from the oldest queued frame to the new one: with
                        // timestamps 1000 ms and 4000 ms apart the result is 3000, which meets the
                        // default and pushes that head out before the next head is checked.
                        while (delayAfterAddingFrame(frame) >= getMaxDelay()) {
                            if (tryDequeue(false)) __frameDequeueNumberSinceLastWarningMaxDelay++;
                            else break;
                        }
                    }
                    if (__frameDequeueNumberSinceLastWarningMaxData > 0 || __frameDequeueNumberSinceLastWarningMaxDelay > 0) {
                        maybeLogDequeueWarning();
                    }
                    if (__log.getIsVerboseEnabled()) __log.verbose(StringExtensions.format("Synchronized {0} frame with system timestamp {1} is being delayed to match master system timestamp {2}.", getType().toString(), LongExtensions.toString(java.lang.Long.valueOf(frame.getSystemTimestamp())), LongExtensions.toString(java.lang.Long.valueOf(masterSystemTimestamp))));
                    // The queue holds what keep() returns, and tryDequeue or destroy frees it
                    // later.
                    __queueFootprint.add(frame.getFootprint());
                    __queue.enqueue(frame.keep());
                }
                else {
                    if (__log.getIsVerboseEnabled()) __log.verbose(StringExtensions.format("Synchronized {0} frame with system timestamp {1} is being raised without delay.", StringExtensions.toLower(getType().toString()), LongExtensions.toString(java.lang.Long.valueOf(frame.getSystemTimestamp()))));
                    __raiseFrame.invoke(frame);
                }
            }
        }

        private long dataAfterAddingFrame(MediaFrame frame) {
            return __queueFootprint.getValue() + frame.getFootprint();
        }

        /// <summary>
        /// Peeks without removing and returns -1 for an empty queue; with checkTimestamp, -1 is not
        /// greater than the master timestamp, so the dequeue itself then reports failure.
        /// </summary>
        private long getNextFrameSystemTimestamp() {
            MediaFrame frame = null;
            Holder frameHolder = new Holder(null);
            bool frameExists = __queue.tryPeek(frameHolder);
            frame = (MediaFrame)frameHolder.getValue();
            return frameExists ? frame.getSystemTimestamp() : -1;
        }

        /// <summary>
        /// Raises the head frame, frees it and returns true; returns false on an empty queue,
        /// during destroy, or when checkTimestamp is set and the head is later than the master.
        /// </summary>
        private bool tryDequeue(bool checkTimestamp) {
            if (__queue == null) return false;
            if (__destroying) return false;
            // Setting __releasing before rechecking __destroying, with a barrier between, means
            // either destroy sees the flag and waits or this call sees __destroying and backs out.
            __releasing = true;
            System.Threading.Thread.MemoryBarrier();
            try {
                if (__destroying) return false;
                if (checkTimestamp && getNextFrameSystemTimestamp() > getMasterSystemTimestamp()) return false;
                MediaFrame frame = null;
                Holder frameHolder = new Holder(null);
                bool frameExists = __queue.tryDequeue(frameHolder);
                frame = (MediaFrame)frameHolder.getValue();
                if (!frameExists) return false;
                try {
                    __queueFootprint.subtract(frame.getFootprint());
                    __raiseFrame.invoke(frame);
                    frame.free();
                }
                finally {
                    __releasing = false;
                    System.Threading.Thread.MemoryBarrier();
                }
                return true;
            }
            finally {
                __releasing = false;
                System.Threading.Thread.MemoryBarrier();
            }
        }

        private int delayAfterAddingFrame(MediaFrame frame) {
            long alignment = getNextFrameSystemTimestamp();
            if (alignment == -1) return 0;
            // Integer division truncates toward zero; an empty queue gives 0, so the delay loop
            // stops.
            long alignmentMs = (frame.getSystemTimestamp() - alignment) / Constants.getTicksPerMillisecond();
            return (int)alignmentMs;
        }

        private void maybeLogDequeueWarning() {
            long milliseconds = ManagedStopwatch.getTimestamp() / Constants.getTicksPerMillisecond();
            long lastWarningTimestamp = __lastDequeueWarningTimestamp.getValue();
            // The first call only opens the window: its compareAndSwap replaces -1 and returns -1,
            // so nothing is logged.
            if (__lastDequeueWarningTimestamp.compareAndSwap(-1, milliseconds) != -1) {
                long timeSinceLastWarning = milliseconds - lastWarningTimestamp;
                // Logs once more than 15000 ms have passed, e.g. a window opened at 10000 ms and
                // now 26000 ms gives 16000; the second compareAndSwap lets one caller claim that
                // window.
                if (timeSinceLastWarning > 15000 && __lastDequeueWarningTimestamp.compareAndSwap(lastWarningTimestamp, milliseconds) == lastWarningTimestamp) {
                    if (__frameDequeueNumberSinceLastWarningMaxData > 0) __log.verbose(StringExtensions.format("Forcefully dequeued {0} unsynchronized {1} frames to avoid exceeding max data threshold ({2} bytes) over the past {3} ms.", new object[] { IntegerExtensions.toString(java.lang.Integer.valueOf(__frameDequeueNumberSinceLastWarningMaxData)), StringExtensions.toLower(getType().toString()), LongExtensions.toString(java.lang.Long.valueOf(getMaxData())), LongExtensions.toString(java.lang.Long.valueOf(timeSinceLastWarning)) }));
                    if (__frameDequeueNumberSinceLastWarningMaxDelay > 0) __log.verbose(StringExtensions.format("Forcefully dequeued {0} unsynchronized {1} frames to avoid exceeding max delay threshold ({2} milliseconds) over the past {3} ms.", new object[] { IntegerExtensions.toString(java.lang.Integer.valueOf(__frameDequeueNumberSinceLastWarningMaxDelay)), StringExtensions.toLower(getType().toString()), IntegerExtensions.toString(java.lang.Integer.valueOf(getMaxDelay())), LongExtensions.toString(java.lang.Long.valueOf(timeSinceLastWarning)) }));
                    __frameDequeueNumberSinceLastWarningMaxData = 0;
                    __frameDequeueNumberSinceLastWarningMaxDelay = 0;
                }
            }
        }

        public virtual void setMasterSystemTimestamp(long value) {
            __masterSystemTimestamp = value;
            // Raises queued frames in order until the head is later than the new master time, the
            // queue empties, or destroy begins.
            while (tryDequeue(true)) { }
        }

        public virtual void synchronize(ISynchronizer[] slaves) {
            setSlaves(slaves);
            // From here on processFrame raises frames immediately and forwards their timestamps to
            // these slaves.
            setMaster(true);
        }

        public virtual void destroy() {
            __destroying = true;
            System.Threading.Thread.MemoryBarrier();
            while (__releasing) ManagedThread.sleep(10);
            MediaFrame frame = null;
            while (true) {
                Holder frameHolder = new Holder(frame);
                bool frameExists = __queue.tryDequeue(frameHolder);
                frame = (MediaFrame)frameHolder.getValue();
                if (frameExists) {
                    __queueFootprint.subtract(frame.getFootprint());
                    frame.free();
                }
                else {
                    break;
                }
            }
        }

    }
}
