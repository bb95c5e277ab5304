/*
 * Runs timed, repeating callbacks on one background thread. Items are registered by id, and a loop
 * sleeps until the earliest non-suspended item is due, invokes the due ones and retires items
 * whose count or lifetime limit is used up. add, remove, trigger and resume all run under the
 * __condition lock and pulse it so the loop recomputes its wait; stop clears __active and pulses
 * the same way. Default callbacks are dispatched through ManagedThread and counted in
 * __callbackCounter, and the loop waits on __callbackCondition until that count reaches zero
 * before its next pass.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using IKVM.Runtime;

namespace valmebex.mitavik
{
    internal class Scheduler : java.lang.Object
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Scheduler(object lockObject)
            : base()
        {
            // The scheduler starts inactive; only start sets __active, and the barrier publishes
            // the cleared flag before the other fields are set.
            this.@__active = false;
            Thread.MemoryBarrier();
            this.@__started = false;
            this.@__condition = new ManagedCondition();
            this.@__callbackCondition = new ManagedCondition();
            this.@__scheduledItems = new java.util.HashMap();
            // The lock object comes from the caller and guards only __started, so a caller sharing
            // it can serialize start and stop with its own code.
            this.@__lock = lockObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long getCurrentTime()
        {
            // Milliseconds elapsed since 1970-01-01 00:00 UTC, taken as the tick difference and
            // truncated to a long; all invocation, suspend and lifetime times in this class use
            // this scale.
            return ByteCodeHelper.d2l(new TimeSpan(DateExtensions.getTicks(DateExtensions.getUtcNow()) - DateExtensions.getTicks(DateExtensions.createDate(1970, 1, 1, 0, 0, 0))).getTotalMilliseconds());
        }

        /// <summary>
        /// Registers an item by id, or pulls an already registered item earlier; a later time than
        /// the one already set is never applied.
        /// </summary>
        public virtual void add(ScheduledItem item)
        {
            lock (this.@__condition)
            {
                if (this.@__scheduledItems.containsKey(item.getId()))
                {
                    // For a known id the time only moves forward: with next at now+500 and delay
                    // 200 it becomes now+200, but with next at now+100 it stays put.
                    if (item.getNextInvocationTime() > getCurrentTime() + item.getDelay())
                    {
                        item.setNextInvocationTime(getCurrentTime() + item.getDelay());
                    }
                }
                else
                {
                    item.setNextInvocationTime(getCurrentTime() + item.getDelay());
                    HashMapExtensions.set(HashMapExtensions.getItem(this.@__scheduledItems), item.getId(), item);
                    // Hooking the suspend status lets a suspended item be left out of the loop's
                    // wait and have its schedule shifted on resume.
                    item.setOnSuspendStatusChanged(new SuspendStatusChangedDelegate(this));
                }
                bool suspended = item.getSuspended();
                // Waking the loop is only needed when the item can run; a suspended item would be
                // skipped by the wait calculation anyway.
                if (!suspended)
                {
                    this.@__condition.pulse();
                }
            }
        }

        /// <summary>
        /// Removes by id, so the stored instance is detached even if the caller passes a different
        /// object with the same id; returns false for null or an unknown id.
        /// </summary>
        public virtual bool remove(ScheduledItem item)
        {
            if (item != null)
            {
                lock (this.@__condition)
                {
                    string id = item.getId();
                    Holder holder = new Holder(item);
                    bool found = HashMapExtensions.tryGetValue(this.@__scheduledItems, id, holder);
                    // item now refers to the stored instance, so its suspend callback is the one
                    // cleared below.
                    item = (ScheduledItem)holder.getValue();
                    if (found)
                    {
                        item.setOnSuspendStatusChanged(null);
                        HashMapExtensions.remove(this.@__scheduledItems, id);
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the first call launches the loop thread and returns true; __started is never reset,
        /// so after stop the scheduler cannot be started again.
        /// </summary>
        public virtual bool start()
        {
            lock (this.@__lock)
            {
                bool started = this.@__started;
                if (started)
                {
                    return false;
                }
                this.@__started = true;
            }
            this.@__active = true;
            Thread.MemoryBarrier();
            ManagedThread.ensureInitialized();
            this.@__thread = new ManagedThread(new LoopDelegate(this));
            this.@__thread.start();
            return true;
        }

        /// <summary>
        /// Returns a promise that the loop thread resolves once it exits, or an already rejected
        /// promise if the scheduler was never started or was already stopped.
        /// </summary>
        public virtual Future stop()
        {
            lock (this.@__lock)
            {
                if (!this.@__started)
                {
                    Promise promise = new Promise();
                    promise.reject(new java.lang.Exception("Scheduler has never been started."));
                    return promise;
                }
            }
            lock (this.@__condition)
            {
                if (!this.@__active)
                {
                    Promise promise2 = new Promise();
                    promise2.reject(new java.lang.Exception("Scheduler has already been stopped."));
                    return promise2;
                }
                // The promise must exist before __active is cleared, because the loop may see the
                // cleared flag and resolve __exited at once.
                this.@__exited = new Promise();
                this.@__active = false;
                Thread.MemoryBarrier();
                // The pulse wakes a loop that is waiting with no due item, which would otherwise
                // wait indefinitely and never see the stop.
                this.@__condition.pulse();
            }
            return this.@__exited;
        }

        /// <summary>
        /// Each pass runs in four steps: wait for the earliest due time or a pulse; under the lock,
        /// classify items as due, expired or timed out; invoke callbacks outside the lock; then
        /// wait for all dispatched default callbacks to finish.
        /// </summary>
        private void loop(ManagedThread thread)
        {
            ScheduledItem scheduledItem = null;
            java.util.ArrayList dueItems = new java.util.ArrayList();
            java.util.ArrayList timedOutItems = new java.util.ArrayList();
            java.util.ArrayList expiredItems = new java.util.ArrayList();
            while (true)
            {
                if (!this.@__active)
                {
                    break;
                }
                thread.loopBegin();
                ManagedCondition condition = this.@__condition;
                long currentTime;

                lock ( condition ) {
                    currentTime = getCurrentTime();
                    // -1 marks that no non-suspended item was found, so the wait has no time
                    // limit.
                    int waitTime = getUnset();
                    java.util.Iterator enumerator = HashMapExtensions.getKeys(this.@__scheduledItems).iterator();
                    while (enumerator.hasNext())
                    {
                        string s = (string)enumerator.next();
                        var holder = new Holder(scheduledItem);
                        bool found = HashMapExtensions.tryGetValue(this.@__scheduledItems, s, holder);
                        scheduledItem = (ScheduledItem)holder.getValue();
                        if (found && scheduledItem != null && !scheduledItem.getSuspended())
                        {
                            // Overdue items give a delay of 0; with items due at now+250 and
                            // now+1000 the wait is 250 ms.
                            int delay = MathAssistant.max(0, (int)(scheduledItem.getNextInvocationTime() - currentTime));
                            if (waitTime == getUnset() || waitTime > delay)
                            {
                                waitTime = delay;
                            }
                        }
                    }
                    if (waitTime != getUnset())
                    {
                        this.@__condition.halt(waitTime);
                    }
                    else
                    {
                        this.@__condition.halt();
                    }
                    // Checked right after waking so that a stop pulse ends the loop without
                    // invoking anything further.
                    if (!this.@__active)
                    {
                        this.@__exited.resolve(null);
                        return;
                    }
                    currentTime = getCurrentTime();
                    dueItems.clear();
                    timedOutItems.clear();
                    java.util.Iterator enumerator2 = HashMapExtensions.getKeys(this.@__scheduledItems).iterator();
                    while (enumerator2.hasNext())
                    {
                        string s2 = (string)enumerator2.next();
                        var holder2 = new Holder(scheduledItem);
                        bool found2 = HashMapExtensions.tryGetValue(this.@__scheduledItems, s2, holder2);
                        scheduledItem = (ScheduledItem)holder2.getValue();
                        if (found2 && scheduledItem != null && !scheduledItem.getSuspended())
                        {
                            bool isFirstRun = scheduledItem.getInvocationCount() == 0;
                            bool hasCountLimit = scheduledItem.getInvocationCountLimit() != ScheduledItem.getUnset();
                            bool countLimitReached = hasCountLimit && scheduledItem.getInvocationCountLimit() <= scheduledItem.getInvocationCount();
                            // isLastRun is computed before the count is incremented: with a limit
                            // of 3 and a count of 2, this invocation is the third and final one.
                            bool isLastRun = hasCountLimit && scheduledItem.getInvocationCountLimit() <= scheduledItem.getInvocationCount() + 1;
                            bool hasLifetimeLimit = scheduledItem.getInvocationLifetimeLimit() != ScheduledItem.getUnset();
                            // Lifetime is measured from the first invocation minus time spent
                            // suspended, and is never counted as exceeded before the first run.
                            bool lifetimeExceeded = hasLifetimeLimit && !isFirstRun && currentTime - scheduledItem.getOriginalInvocationTime() - scheduledItem.getTotalSuspendedDuration() >= scheduledItem.getInvocationLifetimeLimit();
                            // Expired items get no default callback this pass; only a lifetime
                            // expiry also queues the timeout callback.
                            if (countLimitReached || lifetimeExceeded)
                            {
                                expiredItems.add(scheduledItem);
                                scheduledItem.setLastDefaultInvocationOccurred(true);
                                if (lifetimeExceeded)
                                {
                                    timedOutItems.add(scheduledItem);
                                }
                            }
                            else
                            {
                                if (scheduledItem.getNextInvocationTime() <= currentTime)
                                {
                                    dueItems.add(scheduledItem);
                                    if (isFirstRun)
                                    {
                                        scheduledItem.setOriginalInvocationTime(currentTime);
                                    }
                                    // The backoff multiplier is applied on every due invocation,
                                    // including the first, before the next time is set; a
                                    // multiplier of 1 keeps the interval unchanged.
                                    scheduledItem.setInterval((int)MathAssistant.floor((float)(scheduledItem.getInterval() * scheduledItem.getIntervalBackoffMultiplier())));
                                    scheduledItem.setInvocationCount(scheduledItem.getInvocationCount() + 1);
                                    // The next run must fit in the remaining lifetime: with
                                    // original 0, lifetime 1000, interval 400 and now 700, 700 <=
                                    // 600 fails.
                                    bool fitsLifetime = !hasLifetimeLimit || currentTime - scheduledItem.getOriginalInvocationTime() - scheduledItem.getTotalSuspendedDuration() <= scheduledItem.getInvocationLifetimeLimit() - scheduledItem.getInterval();
                                    if (fitsLifetime && !isLastRun)
                                    {
                                        scheduledItem.setNextInvocationTime(currentTime + scheduledItem.getInterval());
                                    }
                                    else
                                    {
                                        if (!fitsLifetime)
                                        {
                                            scheduledItem.setLastDefaultInvocationOccurred(true);
                                            // An item whose next run would overrun its lifetime is
                                            // scheduled just past the lifetime end (1001 in the
                                            // example above), so the next pass finds
                                            // lifetimeExceeded, removes it and queues its timeout
                                            // callback.
                                            scheduledItem.setNextInvocationTime(scheduledItem.getOriginalInvocationTime() + scheduledItem.getTotalSuspendedDuration() + scheduledItem.getInvocationLifetimeLimit() + 1L);
                                        }
                                        else
                                        {
                                            if (isLastRun)
                                            {
                                                // The final counted run is removed in this same
                                                // pass, but it stays in dueItems, so its default
                                                // callback still fires below.
                                                expiredItems.add(scheduledItem);
                                                scheduledItem.setLastDefaultInvocationOccurred(true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    java.util.Iterator iterator = expiredItems.iterator();
                    while (iterator.hasNext())
                    {
                        var scheduledItem2 = (ScheduledItem)iterator.next();
                        // remove takes __condition again, which this thread already holds; the
                        // lock is re-entrant, so this does not block.
                        this.remove(scheduledItem2);
                    }
                    expiredItems.clear();
                }
                // The counter is set before any callback is dispatched, so a callback that
                // finishes early cannot bring it to zero while other callbacks are still queued.
                this.@__callbackCounter = ArrayListExtensions.getCount(dueItems);
                java.util.Iterator iterator2 = dueItems.iterator();
                while (iterator2.hasNext())
                {
                    var scheduledItem3 = (ScheduledItem)iterator2.next();
                    if (scheduledItem3 != null)
                    {
                        IAction1 defaultCallback =
                            scheduledItem3.getDefaultCallback();
                        // All items due in one pass share the same currentTime as their last
                        // invocation time.
                        scheduledItem3.setLastInvocationTime(currentTime);
                        this.executeCallback(defaultCallback, scheduledItem3, true);
                        if (scheduledItem3.getRecordDetailedInvocationTimes())
                        {
                            // The count was already incremented, so detailed times are keyed
                            // starting at 1 for the first invocation.
                            scheduledItem3.setInvocationTime(scheduledItem3.getInvocationCount(), currentTime);
                        }
                    }
                }
                dueItems.clear();
                java.util.Iterator iterator3 = timedOutItems.iterator();
                while (iterator3.hasNext())
                {
                    var scheduledItem4 = (ScheduledItem)iterator3.next();
                    if (scheduledItem4 != null)
                    {
                        IAction1 timeoutCallback =
                            scheduledItem4.getTimeoutCallback();
                        // Timeout callbacks pass false, so they are not counted and the loop does
                        // not wait for them.
                        this.executeCallback(timeoutCallback, scheduledItem4, false);
                    }
                }
                timedOutItems.clear();
                condition = this.@__callbackCondition;

                lock ( condition ) {
                    // The counter is checked under the same lock the callbacks use to decrement
                    // and pulse, so a callback that already finished cannot leave the loop waiting
                    // for a pulse that was sent before it began waiting.
                    if (this.@__callbackCounter > 0)
                    {
                        this.@__callbackCondition.halt();
                    }
                }

                thread.loopEnd();
            }
            // Reached when __active is found cleared at the top of the loop rather than after a
            // wait.
            this.@__exited.resolve(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void processSuspendedStatusChanged(ScheduledItem item)
        {
            if (item.getSuspended())
            {
                item.setLastSuspendedTime(getCurrentTime());
            }
            else
            {
                lock (this.@__condition)
                {
                    item.setLastResumedTime(getCurrentTime());
                    if (item.getLastSuspendedTime() != ScheduledItem.getUnset())
                    {
                        var lastSuspendedTime = item.getLastResumedTime() - item.getLastSuspendedTime();
                        // Only items that have run at least once are shifted, since lifetime only
                        // starts at the first invocation: suspended at 5000, resumed at 5300, next
                        // 5200 becomes 5500.
                        if (lastSuspendedTime > 0L && item.getInvocationCount() > 0)
                        {
                            item.setTotalSuspendedDuration(item.getTotalSuspendedDuration() + lastSuspendedTime);
                            item.setNextInvocationTime(item.getNextInvocationTime() + lastSuspendedTime);
                        }
                    }
                    // The pulse lets the loop include the resumed item when it computes its wait.
                    this.@__condition.pulse();
                }
            }
        }

        /// <summary>
        /// This -1 sentinel is used only for the loop's wait time and is separate from
        /// ScheduledItem.getUnset.
        /// </summary>
        private static int getUnset()
        {
            return -1;
        }

        /// <summary>
        /// A non-null callback runs on a dispatched ManagedThread action, which decrements the
        /// counter itself; with no callback, a counted item is decremented here so the loop does
        /// not wait for a callback that will never run.
        /// </summary>
        private void executeCallback(IAction1 callback, ScheduledItem item, bool pulse)
        {
            if (callback != null)
            {
                CallbackAction action = new CallbackAction(this, callback, item, pulse);
                ManagedThread.dispatch(action);
                return;
            }
            if (pulse)
            {
                lock (this.@__callbackCondition)
                {
                    this.@__callbackCounter = this.@__callbackCounter - 1;
                    if (this.@__callbackCounter <= 0)
                    {
                        this.@__callbackCondition.pulse();
                    }
                }
            }
        }

        public virtual bool itemIsScheduled(ScheduledItem item)
        {
            lock (this.@__condition)
            {
                return this.@__scheduledItems.containsKey(item.getId());
            }
        }

        /// <summary>
        /// Removing and re-adding inside one lock makes the item due immediately, with no point
        /// where the loop sees it missing; the delay of 0 stays on the item for later add calls.
        /// </summary>
        public virtual void trigger(ScheduledItem item)
        {
            lock (this.@__condition)
            {
                this.remove(item);
                item.setDelay(0);
                this.add(item);
            }
        }

        internal static ManagedCondition getCallbackCondition(Scheduler scheduler)
        {
            return scheduler.@__callbackCondition;
        }

        /// <summary>
        /// Callers must hold the __callbackCondition lock, as CallbackAction.invoke does, because
        /// the loop reads the counter under that lock.
        /// </summary>
        internal static int decrementCallbackCounter(Scheduler scheduler)
        {
            scheduler.@__callbackCounter = scheduler.@__callbackCounter - 1;
            return scheduler.@__callbackCounter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void runLoop(Scheduler scheduler, ManagedThread thread)
        {
            scheduler.loop(thread);
        }

        internal static void notifySuspendStatusChanged(Scheduler scheduler, ScheduledItem item)
        {
            scheduler.processSuspendedStatusChanged(item);
        }

        /// <summary>
        /// Volatile because the loop reads it outside any lock at the top of each pass.
        /// </summary>
        private volatile bool __active;
        private ManagedCondition __callbackCondition;
        private int __callbackCounter;
        private ManagedCondition __condition;
        private Promise __exited;
        private object __lock;
        /// <summary>
        /// Holds the scheduled items keyed by item id; every access goes through the __condition
        /// lock.
        /// </summary>
        private java.util.HashMap __scheduledItems;
        private bool __started;
        private ManagedThread __thread;

        /// <summary>
        /// Runs one callback on a dispatched thread and, when pulse is set, counts it as finished
        /// for the loop's wait.
        /// </summary>
        internal class CallbackAction : java.lang.Object, IAction0
        {
            internal IAction1 callback;

            internal ScheduledItem item;

            internal bool pulse;

            internal Scheduler scheduler;

            internal CallbackAction(Scheduler scheduler, IAction1 callback, ScheduledItem item, bool pulse)
            {
                this.scheduler = scheduler;
                this.callback = callback;
                this.item = item;
                this.pulse = pulse;
            }

            public virtual void invoke()
            {
                try
                {
                    this.callback.invoke(this.item);
                }
                catch (System.Exception caught)
                {
                    // Exceptions that map to java.lang.Exception are logged and swallowed so that
                    // one failing callback does not stop the scheduler; any other exception is
                    // rethrown.
                    java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(caught, ByteCodeHelper.MapFlags.None);
                    if (exception == null)
                    {
                        throw;
                    }
                    Log.error(StringExtensions.format("Scheduler caught exception: {0}", java.lang.Throwable.instancehelper_getMessage(exception)));
                }
                if (this.pulse)
                {
                    lock (Scheduler.getCallbackCondition(this.scheduler))
                    {
                        // The last callback to finish is the one that wakes the loop.
                        if (Scheduler.decrementCallbackCounter(this.scheduler) <= 0)
                        {
                            Scheduler.getCallbackCondition(this.scheduler).pulse();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Connects an item's suspend status change back to the scheduler that registered it;
        /// remove clears it from the item.
        /// </summary>
        internal class SuspendStatusChangedDelegate : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Scheduler scheduler;

            internal SuspendStatusChangedDelegate(Scheduler scheduler)
            {
                this.scheduler = scheduler;
            }

            public virtual void invoke(ScheduledItem item)
            {
                Scheduler.notifySuspendStatusChanged(this.scheduler, item);
            }

            public virtual string getId()
            {
                return "fm.mitavik.Scheduler.processSuspendedStatusChanged";
            }

            public virtual void invoke(object obj)
            {
                invoke((ScheduledItem)obj);
            }
        }

        /// <summary>
        /// Runs as the body of the scheduler's ManagedThread, passing that thread into loop so it
        /// can mark each pass.
        /// </summary>
        internal class LoopDelegate : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Scheduler scheduler;

            internal LoopDelegate(Scheduler scheduler)
            {
                this.scheduler = scheduler;
            }

            public virtual void invoke(ManagedThread thread)
            {
                Scheduler.runLoop(this.scheduler, thread);
            }

            public virtual string getId()
            {
                return "fm.mitavik.Scheduler.loop";
            }

            public virtual void invoke(object obj)
            {
                invoke((ManagedThread)obj);
            }
        }
    }
}
