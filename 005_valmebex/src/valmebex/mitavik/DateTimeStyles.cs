/*
 * Defines flag-style date and time style values with assigned bit numbers and reverse lookup, an
 * empty deserialization callback for subclasses to override, and a diagnostics subsystem of
 * timers. Timers is a static registry: it creates DurationTimer and RateTimer instances and keeps
 * them in a shared list. When the output interval is above zero, a ManagedTimer periodically fires
 * LogTickAction, which logs the stats of every registered timer that has data, at the configured
 * level. Each timer measures against its own stopwatch, which starts when the timer is built.
 * Sampling calls do nothing unless Timers.getEnabled is true. Reading stats uses up the pending
 * samples, so each report covers only what arrived since the previous one.
 */
using System;

namespace valmebex.mitavik
{
        /// <summary>
        /// Provides options specifying the formatting of dates and times.
        /// </summary>
        [Serializable]
        public sealed class DateTimeStyles : java.lang.Enum
        {
                /// <summary>
                /// The ten shared instances, created once in the static constructor and exposed
                /// through the read-only properties at the end of the class.
                /// </summary>
                internal static DateTimeStyles _none;
                internal static DateTimeStyles _allowLeadingWhite;
                internal static DateTimeStyles _allowTrailingWhite;
                internal static DateTimeStyles _allowInnerWhite;
                internal static DateTimeStyles _allowWhiteSpaces;
                internal static DateTimeStyles _noCurrentDateDefault;
                internal static DateTimeStyles _adjustToUniversal;
                internal static DateTimeStyles _assumeLocal;
                internal static DateTimeStyles _assumeUniversal;
                internal static DateTimeStyles _roundtripKind;

                /// <summary>
                /// Assigned flag number, separate from the ordinal passed to the base;
                /// AllowInnerWhite has ordinal 3 but value 4.
                /// </summary>
                private int value;
                /// <summary>
                /// Maps a boxed Integer assigned value to its instance, so getByAssignedValue can
                /// find an instance from a number.
                /// </summary>
                private static java.util.Map lookup;
                /// <summary>
                /// All instances in declaration order, which matches their ordinals 0 through 9.
                /// </summary>
                private static DateTimeStyles[] _values;

                /// <summary>
                /// Private, so the ten instances built in the static constructor are the only ones;
                /// name and ordinal go to the java.lang.Enum base.
                /// </summary>
                private DateTimeStyles(string name, int ordinal, int value) :
                        base(name, ordinal)
                {
                        this.value = value;
                }

                public int getAssignedValue()
                {
                        return value;
                }

                public static DateTimeStyles[] values()
                {
                        // Returns a copy so callers cannot reorder or replace entries in the
                        // shared array.
                        return (DateTimeStyles[])_values.Clone();
                }

                public static DateTimeStyles valueOf(string name)
                {
                        // Resolves by declared name such as "AssumeLocal", not by assigned value.
                        return (DateTimeStyles)java.lang.Enum.valueOf(typeof(DateTimeStyles), name);
                }

                public static DateTimeStyles getByAssignedValue(int value)
                {
                        // Only single assigned values are keys; 7 finds AllowWhiteSpaces because
                        // that instance is declared with 7, but a combination such as 3 (1 plus 2)
                        // matches no instance.
                        return (DateTimeStyles)lookup.get(java.lang.Integer.valueOf(value));
                }

                /// <summary>
                /// Instances must exist before _values is built, and _values before lookup is
                /// filled, so this order of steps matters.
                /// </summary>
                static DateTimeStyles()
                {
                        _none = new DateTimeStyles("None", 0, 0);
                        _allowLeadingWhite = new DateTimeStyles("AllowLeadingWhite", 1, 1);
                        _allowTrailingWhite = new DateTimeStyles("AllowTrailingWhite", 2, 2);
                        _allowInnerWhite = new DateTimeStyles("AllowInnerWhite", 3, 4);
                        // 7 is 1 + 2 + 4, the sum of the leading, trailing and inner whitespace
                        // values.
                        _allowWhiteSpaces = new DateTimeStyles("AllowWhiteSpaces", 4, 7);
                        _noCurrentDateDefault = new DateTimeStyles("NoCurrentDateDefault", 5, 8);
                        _adjustToUniversal = new DateTimeStyles("AdjustToUniversal", 6, 16);
                        _assumeLocal = new DateTimeStyles("AssumeLocal", 7, 32);
                        _assumeUniversal = new DateTimeStyles("AssumeUniversal", 8, 64);
                        _roundtripKind = new DateTimeStyles("RoundtripKind", 9, 128);
                        _values = new DateTimeStyles[] { _none, _allowLeadingWhite, _allowTrailingWhite, _allowInnerWhite, _allowWhiteSpaces, _noCurrentDateDefault, _adjustToUniversal, _assumeLocal, _assumeUniversal, _roundtripKind };
                        lookup = new java.util.HashMap();
                        // Every assigned value is distinct, so no put replaces an earlier entry.
                        foreach (DateTimeStyles style in _values)
                        {
                                lookup.put(java.lang.Integer.valueOf(style.getAssignedValue()), style);
                        }
                }

                public static DateTimeStyles None
                {
                        get { return _none; }
                }

                public static DateTimeStyles AllowLeadingWhite
                {
                        get { return _allowLeadingWhite; }
                }

                public static DateTimeStyles AllowTrailingWhite
                {
                        get { return _allowTrailingWhite; }
                }

                public static DateTimeStyles AllowInnerWhite
                {
                        get { return _allowInnerWhite; }
                }

                public static DateTimeStyles AllowWhiteSpaces
                {
                        get { return _allowWhiteSpaces; }
                }

                public static DateTimeStyles NoCurrentDateDefault
                {
                        get { return _noCurrentDateDefault; }
                }

                public static DateTimeStyles AdjustToUniversal
                {
                        get { return _adjustToUniversal; }
                }

                public static DateTimeStyles AssumeLocal
                {
                        get { return _assumeLocal; }
                }

                public static DateTimeStyles AssumeUniversal
                {
                        get { return _assumeUniversal; }
                }

                public static DateTimeStyles RoundtripKind
                {
                        get { return _roundtripKind; }
                }
        }
}

namespace valmebex.mitavik
{
        /// <summary>
        /// Base callback whose invoke does nothing; a subclass overrides invoke to receive the
        /// target, member name and raw JSON text of each value.
        /// </summary>
        public class DeserializeCallback
        {
                public DeserializeCallback()
                {
                }

                /// <param name="target">Target object in which the values are being deserialized.</param>
                /// <param name="name">Name of the field or property that is being deserialized.</param>
                /// <param name="valueJson">JSON value of the field or property.</param>
                public virtual void invoke(object target, string name, string valueJson)
                {
                }
        }
}

namespace valmebex.mitavik.diagnostics
{
        /// <summary>
        /// Measures durations by queuing millisecond timestamps from the inherited stopwatch:
        /// beginSample and endSample append to separate queues, and getStats pairs them in arrival
        /// order.
        /// </summary>
        public class DurationTimer : Timer
        {
                /// <summary>
                /// Number of durations folded into _avg across all reports, not just the current
                /// one.
                /// </summary>
                private int _averageCount;
                private double _avg;
                private LinkedList _beginSamples;
                private LinkedList _endSamples;
                /// <summary>
                /// _max and _min start at -1, meaning no duration has been recorded yet.
                /// </summary>
                private double _max;
                private double _min;

                /// <summary>
                /// Appends the current elapsed milliseconds, boxed as a Long inside a Unit, while
                /// holding the begin queue's lock; does nothing while timers are disabled.
                /// </summary>
                public virtual void beginSample()
                {
                        if (Timers.getEnabled())
                        {
                                lock (_beginSamples)
                                {
                                        _beginSamples.addLast(new Unit(java.lang.Long.valueOf(getWatch().getElapsedMilliseconds())));
                                }
                        }
                }

                /// <summary>
                /// Pairing is by position, not by caller: begins at 100 and 150 with ends at 180
                /// and 200 give durations 80 and 50, whichever code made the calls.
                /// </summary>
                public virtual void endSample()
                {
                        if (Timers.getEnabled())
                        {
                                lock (_endSamples)
                                {
                                        _endSamples.addLast(new Unit(java.lang.Long.valueOf(getWatch().getElapsedMilliseconds())));
                                }
                        }
                }

                internal DurationTimer(string tag) :
                        base(tag)
                {
                        _beginSamples = new LinkedList();
                        _endSamples = new LinkedList();
                        _max = -1;
                        _min = -1;
                        _avg = 0;
                        _averageCount = 0;
                }

                /// <summary>
                /// True once a duration has been recorded (min no longer -1) or while a begin
                /// sample is waiting for its end.
                /// </summary>
                public override bool getHasData()
                {
                        return _min != -1 || _beginSamples.getCount() > 0;
                }

                public override string getStats()
                {
                        // The count comes from the end queue before locking; ends added after this
                        // read wait for the next report. Each end removes one begin, so a begin
                        // must already be queued for every end.
                        int count = _endSamples.getCount();
                        double instantAvg = 0;
                        if (count > 0)
                        {
                                // Locks are taken end queue first, then begin queue; the sampling
                                // methods each take just one of them.
                                lock (_endSamples)
                                {
                                        lock (_beginSamples)
                                        {
                                                for (int i = 0; i < count; i++)
                                                {
                                                        long begin = ((java.lang.Long)((Unit)_beginSamples.getFirst().getValue()).getItem()).longValue();
                                                        _beginSamples.removeFirst();
                                                        long end = ((java.lang.Long)((Unit)_endSamples.getFirst().getValue()).getItem()).longValue();
                                                        _endSamples.removeFirst();
                                                        long duration = end - begin;
                                                        // The first duration replaces the -1 sentinel;
                                                        // durations 80 then 50 leave min at 50 and max at
                                                        // 80.
                                                        _min = _min != -1 ? MathAssistant.min(_min, (double)duration) : duration;
                                                        _max = _max != -1 ? MathAssistant.max(_max, (double)duration) : duration;
                                                        // Incremental mean over this report only: 80 gives
                                                        // 80, then 80 + (50 - 80) / 2 = 65.
                                                        instantAvg = instantAvg + (duration - instantAvg) / (i + 1);
                                                        double previousAvg = _avg;
                                                        _averageCount = _averageCount + 1;
                                                        // Cumulative mean over all reports: with a previous
                                                        // average of 40 over 2 durations, a new 70 makes the
                                                        // count 3 and the average 40 + 30 / 3 = 50.
                                                        _avg = previousAvg + (duration - previousAvg) / _averageCount;
                                                }
                                        }
                                }
                        }
                        // With no end samples, the instant figure is "No Samples", while min, max
                        // and average show earlier values, or -1 and 0 if there are none.
                        string instant = count != 0 ? DoubleExtensions.toString(java.lang.Double.valueOf(instantAvg)) : "No Samples";
                        return StringExtensions.format("{0}:\n\tInstant Avg: {1}ms\n\tMin: {2}ms\n\tMax: {3}ms\n\tAvg: {4}ms", new object[] { getTag(), instant, DoubleExtensions.toString(java.lang.Double.valueOf(_min)), DoubleExtensions.toString(java.lang.Double.valueOf(_max)), DoubleExtensions.toString(java.lang.Double.valueOf(_avg)) });
                }
        }
}

namespace valmebex.mitavik.diagnostics
{
        /// <summary>
        /// Counts events and, on each stats read, turns the count since the previous read into a
        /// rate per second.
        /// </summary>
        public class RateTimer : Timer
        {
                private int _averageCount;
                private double _avg;
                private AtomicLong _counter;
                /// <summary>
                /// Set by the first tick while enabled and never cleared here, so the timer is
                /// reported on every later tick, even with zero new events.
                /// </summary>
                private bool _hasData;
                private long _lastWatchTick;
                private double _max;
                private double _min;

                /// <summary>
                /// Increments the atomic counter and needs no lock; ignored while timers are
                /// disabled.
                /// </summary>
                public virtual void addTick()
                {
                        if (Timers.getEnabled())
                        {
                                _hasData = true;

                                _counter.increment();
                        }
                }

                public override bool getHasData()
                {
                        return _hasData;
                }

                public override string getStats()
                {
                        // Elapsed time is read before the counter, and the read count is
                        // subtracted rather than reset, so ticks that arrive between the read and
                        // the subtract count toward the next report.
                        long elapsed = getWatch().getElapsedMilliseconds();
                        long ticks = _counter.getValue();
                        _counter.subtract(ticks);
                        // The first report measures from the stopwatch start, because
                        // _lastWatchTick begins at 0.
                        long delta = elapsed - _lastWatchTick;
                        _lastWatchTick = elapsed;
                        double seconds = delta / 1000.0;
                        // Example: 50 ticks over a delta of 2500 ms gives 2.5 seconds and a rate
                        // of 20 hz.
                        double rate = ticks / seconds;
                        // Same -1 sentinel scheme as DurationTimer; the first rate sets both min
                        // and max.
                        _min = _min != -1 ? MathAssistant.min(_min, rate) : rate;
                        _max = _max != -1 ? MathAssistant.max(_max, rate) : rate;
                        double previousAvg = _avg;
                        _averageCount = _averageCount + 1;
                        // Running mean of the per-report rates, each report weighted equally
                        // whatever its length.
                        _avg = previousAvg + (rate - previousAvg) / _averageCount;
                        return StringExtensions.format("{0}:\n\tInstant: {1}hz\n\tMin: {2}hz\n\tMax: {3}hz\n\tAvg: {4}hz", new object[] { getTag(), DoubleExtensions.toString(java.lang.Double.valueOf(rate)), DoubleExtensions.toString(java.lang.Double.valueOf(_min)), DoubleExtensions.toString(java.lang.Double.valueOf(_max)), DoubleExtensions.toString(java.lang.Double.valueOf(_avg)) });
                }

                internal RateTimer(string tag) :
                        base(tag)
                {
                        _counter = new AtomicLong();
                        _lastWatchTick = 0;
                        _min = -1;
                        _max = -1;
                        _avg = 0;
                        _averageCount = 0;
                }
        }
}

namespace valmebex.mitavik.diagnostics
{
        /// <summary>
        /// Common base holding a tag for log output and a private stopwatch that subclasses read
        /// through getWatch for elapsed milliseconds.
        /// </summary>
        public abstract class Timer
        {
                private string _tag;
                private ManagedStopwatch _watch;

                public abstract bool getHasData();

                public abstract string getStats();

                /// <summary>
                /// Stops the stopwatch and unregisters the timer, so later log ticks no longer
                /// include it.
                /// </summary>
                public virtual void destroy()
                {
                        getWatch().stop();
                        Timers.removeTimer(this);
                }

                protected internal virtual ManagedStopwatch getWatch()
                {
                        return _watch;
                }

                private void setTag(string value)
                {
                        _tag = value;
                }

                private void setWatch(ManagedStopwatch value)
                {
                        _watch = value;
                }

                public virtual string getTag()
                {
                        return _tag;
                }

                /// <summary>
                /// Internal, so outside code gets timers through the Timers factory methods, which
                /// also register them; the stopwatch starts here.
                /// </summary>
                internal Timer(string tag)
                {
                        setTag(tag);
                        setWatch(new ManagedStopwatch());
                        getWatch().start();
                }
        }
}

namespace valmebex.mitavik.diagnostics
{
        /// <summary>
        /// Static registry and scheduler for diagnostic timers, shared process-wide through its
        /// static fields.
        /// </summary>
        public abstract class Timers
        {
                private static ILog __log;
                private static int __outputInterval;
                private static ManagedTimer __outputTimer;
                /// <summary>
                /// Every change to the list, and every snapshot of it, locks on this list.
                /// </summary>
                private static java.util.ArrayList __timers;
                private static LogLevel _outputLogLevel;

                public Timers()
                {
                }

                /// <summary>
                /// Each call builds and registers a new timer, even for a tag already in use, so
                /// duplicate tags produce separate report entries.
                /// </summary>
                public static DurationTimer getDurationTimer(string tag)
                {
                        lock (__timers)
                        {
                                DurationTimer timer = new DurationTimer(tag);
                                __timers.add(timer);
                                return timer;
                        }
                }

                public static DurationTimer getDurationTimer(java.lang.Class type)
                {
                        // Uses the class's full name as the tag.
                        return getDurationTimer(ClassExtensions.getFullName(type));
                }

                public static RateTimer getRateTimer(string tag)
                {
                        lock (__timers)
                        {
                                RateTimer timer = new RateTimer(tag);
                                __timers.add(timer);
                                return timer;
                        }
                }

                public static RateTimer getRateTimer(java.lang.Class type)
                {
                        return getRateTimer(ClassExtensions.getFullName(type));
                }

                internal static void removeTimer(Timer timer)
                {
                        lock (__timers)
                        {
                                __timers.remove((object)timer);
                        }
                }

                /// <summary>
                /// Both conditions must hold; since the interval starts at 0, all sampling is
                /// ignored until setOutputInterval receives a positive value.
                /// </summary>
                public static bool getEnabled()
                {
                        return getOutputInterval() > 0 && __log.isLogEnabled(getOutputLogLevel());
                }

                /// <summary>
                /// Called by LogTickAction on each ManagedTimer firing; checks enabled again
                /// because the log level can change between firings.
                /// </summary>
                private static void logTick()
                {
                        if (getEnabled())
                        {
                                java.util.ArrayList snapshot;
                                lock (__timers)
                                {
                                        // The copy lets getStats and the log calls run outside the
                                        // lock, so timers can be created or destroyed during a
                                        // report without disturbing the loop.
                                        snapshot = new java.util.ArrayList(__timers);
                                }
                                java.util.Iterator iterator = snapshot.iterator();
                                while (iterator.hasNext())
                                {
                                        Timer t = (Timer)iterator.next();
                                        if (t.getHasData())
                                        {
                                                // The level is read for each timer; a level not
                                                // among the six handled below logs nothing, and
                                                // getStats is not called, so that timer's samples
                                                // stay queued.
                                                LogLevel level = getOutputLogLevel();
                                                if (level == LogLevel.Verbose)
                                                {
                                                        __log.verbose(t.getStats());
                                                }
                                                else if (level == LogLevel.Debug)
                                                {
                                                        __log.debug(t.getStats());
                                                }
                                                else if (level == LogLevel.Info)
                                                {
                                                        __log.info(t.getStats());
                                                }
                                                else if (level == LogLevel.Warn)
                                                {
                                                        __log.warn(t.getStats());
                                                }
                                                else if (level == LogLevel.Error)
                                                {
                                                        __log.error(t.getStats());
                                                }
                                                else if (level == LogLevel.Fatal)
                                                {
                                                        __log.fatal(t.getStats());
                                                }
                                        }
                                }
                        }
                }

                public static int getOutputInterval()
                {
                        return __outputInterval;
                }

                public static LogLevel getOutputLogLevel()
                {
                        return _outputLogLevel;
                }

                public static void setOutputLogLevel(LogLevel value)
                {
                        _outputLogLevel = value;
                }

                /// <summary>
                /// Setting the current value again does nothing; a positive value replaces any
                /// running output timer, and zero or a negative value stops it. The value is
                /// multiplied by 1000 before it reaches ManagedTimer, so 5 becomes 5000.
                /// </summary>
                public static void setOutputInterval(int value)
                {
                        if (__outputInterval != value)
                        {
                                if (value > 0)
                                {
                                        if (__outputTimer != null)
                                        {
                                                __outputTimer.stop();
                                                __outputTimer = null;
                                        }
                                        __outputTimer = new ManagedTimer(value * 1000, new LogTickAction());
                                        __outputTimer.start();
                                }
                                else
                                {
                                        if (__outputTimer != null)
                                        {
                                                __outputTimer.stop();
                                                __outputTimer = null;
                                        }
                                }
                                // Stored only after the output timer has been started or stopped.
                                __outputInterval = value;
                        }
                }

                /// <summary>
                /// Default level is Debug; setOutputInterval(0) matches the initial value of 0, so
                /// no output timer is created and timers start disabled.
                /// </summary>
                static Timers()
                {
                        __log = Log.getLogger(typeof(Timers));
                        __timers = new java.util.ArrayList();
                        setOutputLogLevel(LogLevel.Debug);
                        setOutputInterval(0);
                }

                /// <summary>
                /// Adapter passed to ManagedTimer as its callback; invoke runs the private logTick.
                /// </summary>
                internal sealed class LogTickAction : IActionDelegate0, IAction0
                {
                        internal LogTickAction()
                        {
                        }

                        public string getId()
                        {
                                // Fixed identifier string for this action, named after the method
                                // it runs.
                                return "valmebex.mitavik.diagnostics.Timers.logTick";
                        }

                        public void invoke()
                        {
                                logTick();
                        }
                }
        }
}
