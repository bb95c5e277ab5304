/*
 * Provides fixed time-unit conversion factors through static getters, each computed once in the
 * static constructor. A tick is 100 nanoseconds, giving 10,000 ticks per millisecond. Every other
 * factor is built by multiplying earlier ones. The backing fields are private and are assigned
 * only in the static constructor, so the getters always return the same values.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace valmebex.mitavik
{
    public class Constants : java.lang.Object
    {
        /// <summary>
        /// These private statics are mutable, but only the static constructor assigns them; each
        /// getter just returns its field.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __hoursPerDay;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __millisecondsPerDay;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __millisecondsPerHour;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __millisecondsPerMinute;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __millisecondsPerSecond;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __minutesPerDay;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __minutesPerHour;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __nanosecondsPerTick;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __secondsPerDay;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __secondsPerHour;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __secondsPerMinute;

        /// <summary>
        /// Ticks per hour and ticks per day exceed the int range, so these two fields are long.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static long __ticksPerDay;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static long __ticksPerHour;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __ticksPerMillisecond;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __ticksPerMinute;

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        private static int __ticksPerSecond;

        [LineNumberTable(190)]
        public static int getTicksPerSecond() => Constants.__ticksPerSecond;

        [LineNumberTable(91)]
        public static int getMillisecondsPerSecond() => Constants.__millisecondsPerSecond;

        [LineNumberTable(172)]
        public static int getTicksPerMillisecond() => Constants.__ticksPerMillisecond;

        [LineNumberTable(154)]
        public static long getTicksPerDay() => Constants.__ticksPerDay;

        [LineNumberTable(145)]
        public static int getSecondsPerMinute() => Constants.__secondsPerMinute;

        [LineNumberTable(181)]
        public static int getTicksPerMinute() => Constants.__ticksPerMinute;

        [LineNumberTable(109)]
        public static int getMinutesPerHour() => Constants.__minutesPerHour;

        [LineNumberTable(163)]
        public static long getTicksPerHour() => Constants.__ticksPerHour;

        [LineNumberTable(55)]
        public static int getHoursPerDay() => Constants.__hoursPerDay;

        [LineNumberTable(82)]
        public static int getMillisecondsPerMinute() => Constants.__millisecondsPerMinute;

        [LineNumberTable(73)]
        public static int getMillisecondsPerHour() => Constants.__millisecondsPerHour;

        [LineNumberTable(136)]
        public static int getSecondsPerHour() => Constants.__secondsPerHour;

        /// <summary>
        /// The instance constructor does nothing, since every factor is reached through static
        /// getters.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 136, 162, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Constants()
        {
        }

        [LineNumberTable(64)]
        public static int getMillisecondsPerDay() => Constants.__millisecondsPerDay;

        [LineNumberTable(100)]
        public static int getMinutesPerDay() => Constants.__minutesPerDay;

        [LineNumberTable(118)]
        public static int getNanosecondsPerTick() => Constants.__nanosecondsPerTick;

        [LineNumberTable(127)]
        public static int getSecondsPerDay() => Constants.__secondsPerDay;

        [LineNumberTable(new byte[] { 159, 135, 162, 104, 107, 107, 104, 104, 104, 113, 113, 114, 114, 113, 113, 113, 113, 113, 113 })]
        static Constants()
        {
            // The base units are set first because every derived factor below reads them through
            // the getters. Moving a derived line above its inputs would make it read 0 from a
            // field that is not yet set.
            Constants.__nanosecondsPerTick = 100;
            Constants.__ticksPerMillisecond = 10000;
            Constants.__millisecondsPerSecond = 1000;
            Constants.__secondsPerMinute = 60;
            Constants.__minutesPerHour = 60;
            Constants.__hoursPerDay = 24;
            // 10,000 × 1,000 gives 10,000,000 ticks per second. Times 60 that is 600,000,000 ticks
            // per minute, still below int's limit of 2,147,483,647.
            Constants.__ticksPerSecond = Constants.getTicksPerMillisecond() * Constants.getMillisecondsPerSecond();
            Constants.__ticksPerMinute = Constants.getTicksPerSecond() * Constants.getSecondsPerMinute();
            // The cast to long happens before the multiply, because 600,000,000 × 60 =
            // 36,000,000,000 would overflow int. Ticks per day is then 36,000,000,000 × 24 =
            // 864,000,000,000.
            Constants.__ticksPerHour = (long)Constants.getTicksPerMinute() * Constants.getMinutesPerHour();
            Constants.__ticksPerDay = Constants.getTicksPerHour() * Constants.getHoursPerDay();
            // The millisecond factors come out as 60,000 per minute, 3,600,000 per hour and
            // 86,400,000 per day, all within int.
            Constants.__millisecondsPerMinute = Constants.getMillisecondsPerSecond() * Constants.getSecondsPerMinute();
            Constants.__millisecondsPerHour = Constants.getMillisecondsPerMinute() * Constants.getMinutesPerHour();
            Constants.__millisecondsPerDay = Constants.getMillisecondsPerHour() * Constants.getHoursPerDay();
            // Seconds per hour is 3,600 and seconds per day 86,400; minutes per day is 60 × 24 =
            // 1,440.
            Constants.__secondsPerHour = Constants.getSecondsPerMinute() * Constants.getMinutesPerHour();
            Constants.__secondsPerDay = Constants.getSecondsPerHour() * Constants.getHoursPerDay();
            Constants.__minutesPerDay = Constants.getMinutesPerHour() * Constants.getHoursPerDay();
        }
    }
}
