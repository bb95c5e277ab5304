/*
 * Queues log events from any thread and processes them on one shared background thread. The first
 * event queued while providers are configured starts the thread. Each enqueue then signals an
 * auto-reset event that wakes the loop, which drains the queue, handles every event and waits
 * again. __logging marks a drain in progress, so flush can poll until that flag is clear and the
 * queue is empty.
 */
namespace valmebex.mitavik
{
    internal class AsyncLogger : AsyncLoggerBase {
        private static ManagedAutoResetEvent __event;
        private static bool __logging;
        private static ManagedConcurrentQueue __logQueue;
        private static ManagedThread __loopThread;
        private static AtomicMutex __threadLock;
        private static bool __threadRunning;
        static AsyncLogger() {
            __logQueue = new ManagedConcurrentQueue();
            __event = new ManagedAutoResetEvent();
            __loopThread = new ManagedThread(new LogLoopDelegate());
            __threadLock = new AtomicMutex();
        }
        private static void logLoop(ManagedThread thread) {
            while (true) {
                if (__threadRunning == false) {
                    break;
                }
                __logging = true;
                while (true) {
                    if (__logQueue.getIsEmpty()) {
                        break;
                    }
                    LogEvent logEvent = default(LogEvent);
                    var logEventHolder = new Holder(default(LogEvent));
                    var dequeued = __logQueue.tryDequeue(logEventHolder);
                    logEvent = (LogEvent)logEventHolder.getValue();
                    try {
                        processLogEvent(logEvent);
                    } catch {
                        // A failing provider must not stop the worker; the event is dropped.
                    }
                }
                __logging = false;
                __event.waitOne();
            }
        }
        public AsyncLogger(string tag) : base(tag) {
        }
        protected internal override void doQueueLogEvent(LogEvent logEvent) {
            if (LogConfiguration.getHasProviders() == true) {
                // This is a double-checked start. tryLock does not wait, so a caller that loses
                // the race just queues its event while the winner starts the thread. The second
                // check stops the thread from being started twice.
                if (__threadRunning == false && __threadLock.tryLock() == true) {
                    if (__threadRunning == false) {
                        __threadRunning = true;
                        __loopThread.start();
                    }
                    __threadLock.release();
                }
                __logQueue.enqueue(logEvent);
                // Setting the event after enqueueing wakes a worker waiting on it, so this event
                // gets picked up.
                __event.set();
            }
        }
        public override void flush() {
            while (true) {
                if (__logging == false && __logQueue.getIsEmpty() == true) {
                    break;
                }
                // Polls every 10 ms. Without providers nothing is queued, so flush returns at
                // once.
                ManagedThread.sleep(10);
            }
        }
        internal sealed class LogLoopDelegate : IActionDelegate1, IAction1 {
            public void invoke(ManagedThread thread) {
                logLoop(thread);
            }
            public string getId() {
                return "fm.mitavik.AsyncLogger.logLoop";
            }
            public void invoke(object obj) {
                invoke((ManagedThread)obj);
            }
        }
    }
    
}
