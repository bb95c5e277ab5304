/*
 * One-shot timer that calls a callback with a fixed state object after a delay in milliseconds,
 * built on java.util.Timer. start creates a Timer and schedules a TimeoutTask. When the task
 * fires, it calls timerCallback through a static accessor. timerCallback clears the timer through
 * stop and then invokes the callback. start, stop and the firing path all take timerLock, so the
 * timer field is never changed by two of them at once. A second start is only allowed after the
 * previous run has fired or been stopped.
 */
using java.lang;
using java.util;
using ikvm.extensions;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex
{
    public class TimeoutTimer : BaseTimeoutTimer
    {
        /// <summary>
        /// May be null; the timer then only clears itself when it fires.
        /// </summary>
        private SingleAction callback;

        private Timer timer;
        private object timerLock;
        private object state;
        private int currentTimeout;

        [Signature("(Lfm/SingleAction<Ljava/lang/Object;>;Ljava/lang/Object;)V")]
        [LineNumberTable(new byte[] {
            159,
            139,
            130,
            233,
            58,
            236,
            75,
            232,
            60,
            104,
            104
        })]
        public TimeoutTimer(SingleAction callback, object state)
        {
            this.timerLock = new java.lang.Object();
            this.currentTimeout = 0;
            this.callback = callback;
            this.state = state;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable((ushort)5)]
        internal static void invokeTimerCallback(TimeoutTimer x0)
        {
            // Gives the nested task access to the private timerCallback.
            x0.timerCallback();
        }

        [Throws(new string[] { "java.lang.Exception" })]
        [LineNumberTable(new byte[] {
            159,
            137,
            162,
            142,
            137,
            177,
            136,
            138,
            108,
            244,
            72,
            112
        })]
        public override void start(int timeout)
        {
            object lockObject = timerLock;
            System.Threading.Monitor.Enter(lockObject);
            try
            {
                // A pending run must fire or be stopped before start can be called again; both
                // paths set the field back to null.
                if (this.timer != null)
                    throw new Exception("Timer is currently active.");
                // The unclamped value is kept so timerCallback can see that a negative timeout was
                // requested: that run clears the timer without invoking the callback. The clamp to
                // zero is needed because java.util.Timer rejects negative delays.
                this.currentTimeout = timeout;
                timeout = MathAssistant.max(0, timeout);
                // A fresh Timer is made for each start because a cancelled java.util.Timer cannot
                // schedule new tasks.
                this.timer = new Timer();
                this.timer.schedule(new TimeoutTask(this), (long)timeout);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObject);
            }
        }

        [LineNumberTable(new byte[] { 159, 130, 66, 142, 137, 171, 108, 104, 110 })]
        public override bool stop()
        {
            object lockObject = timerLock;
            System.Threading.Monitor.Enter(lockObject);
            try
            {
                // False when nothing is pending: the timer was never started, has already fired,
                // or was already stopped.
                if (this.timer == null)
                    return false;
                // Cancelling discards the scheduled task and ends the Timer's thread.
                this.timer.cancel();
                this.timer = (Timer)null;
                return true;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObject);
            }
        }

        [LineNumberTable(new byte[] {
            159,
            127,
            162,
            142,
            146,
            137,
            178,
            112
        })]
        private void timerCallback()
        {
            object lockObject = timerLock;
            System.Threading.Monitor.Enter(lockObject);
            try
            {
                // stop() returning true makes the callback run at most once per start and never
                // after an external stop. It runs first so a negative timeout still clears the
                // timer. The lock is reentrant, so the nested call does not block.
                if (this.stop() && this.currentTimeout >= 0 && this.callback != null)
                    this.callback.invoke(this.state);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObject);
            }
        }

        [EnclosingMethod(null, "start", "(I)V")]
        internal class TimeoutTask : TimerTask
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal TimeoutTimer owner;

            [LineNumberTable((ushort)36)]
            internal TimeoutTask(TimeoutTimer owner)
            {
                this.owner = owner;
            }

            [LineNumberTable(new byte[] {
                159,
                133,
                162,
                110
            })]
            public override void run()
            {
                // Runs on the Timer's own background thread, not the thread that called start.
                TimeoutTimer.invokeTimerCallback(this.owner);
            }
        }
    }
}
