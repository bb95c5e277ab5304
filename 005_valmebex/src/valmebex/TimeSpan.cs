/*
 * Holds a duration as hours, minutes, seconds and milliseconds. It is built either by splitting a
 * tick count at 10,000 ticks per millisecond or from hours, minutes and seconds. It converts back
 * to total seconds or total milliseconds as a double.
 */
using System;
using IKVM.Attributes;

namespace valmebex
{
    public class TimeSpan : java.lang.Object
    {
        internal int _hours;
        internal int _minutes;
        internal int _seconds;
        internal int _milliseconds;

        [LineNumberTable(new byte[] {
            159,
            140,
            66,
            105,
            106,
            123,
            107,
            106,
            120,
            107,
            103,
            120,
            107,
            104,
            106
        })]
        public TimeSpan(long ticks)
        {
            // Example: 37,234,560,000 ticks gives 3,723,456 ms, so 456 ms, 3 s, 2 min (62 mod 60)
            // and 1 h. Negative ticks make every part negative, because % keeps the sign of the
            // dividend.
            long totalMilliseconds = ticks / 10000L;
            this._milliseconds = (int)(totalMilliseconds % 1000L);
            totalMilliseconds -= this._milliseconds;
            long totalSeconds = totalMilliseconds / 1000L;
            this._seconds = (int)(totalSeconds % 60L);
            totalSeconds -= this._seconds;
            long totalMinutes = totalSeconds / 60L;
            this._minutes = (int)(totalMinutes % 60L);
            totalMinutes -= this._minutes;
            long totalHours = totalMinutes / 60L;
            // Hours are not wrapped, so a value can exceed 24.
            this._hours = (int)totalHours;
        }

        [LineNumberTable(new byte[] {
            159,
            137,
            98,
            105,
            104,
            104,
            104
        })]
        public TimeSpan(int hours, int minutes, int seconds)
        {
            // Milliseconds stay 0, and the parts are not normalized, so minutes = 90 is kept as
            // given.
            this._hours = hours;
            this._minutes = minutes;
            this._seconds = seconds;
        }

        [LineNumberTable((ushort)27)]
        public virtual double getTotalSeconds()
        {
            // The long literals widen the products, so large hour counts do not overflow int
            // arithmetic.
            return (double)(this._hours * 3600L + this._minutes * 60L + this._seconds) + this._milliseconds / 1000.0;
        }

        [LineNumberTable((ushort)30)]
        public virtual double getTotalMilliseconds()
        {
            return (double)((long)this._hours * 3600000L + (long)this._minutes * 60000L + (long)this._seconds * 1000L + (long)this._milliseconds);
        }
    }
}
