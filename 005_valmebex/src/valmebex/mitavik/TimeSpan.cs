/*
 * Holds a duration as hours, minutes, seconds and milliseconds, built from 100-nanosecond ticks or
 * from hours, minutes and seconds.
 */
using System;
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using java.lang;

namespace valmebex.mitavik
{
	public class TimeSpan : global::java.lang.Object
	{
		internal int _hours;

		internal int _minutes;

		internal int _seconds;

		internal int _milliseconds;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 66, 105, 106, 123, 107, 106, 120, 107, 103, 120, 107, 104, 106 })]
		public TimeSpan(long ticks)
		{
			// 10,000 ticks per millisecond. Example: 37,230,040,000 ticks gives 3,723,004 ms, so 4
			// ms, 3 s, 2 min and 1 h; hours are not wrapped at 24.
			long milliseconds = ticks / 10000L;
			_milliseconds = (int)(milliseconds % 1000L);
			milliseconds -= _milliseconds;
			long seconds = milliseconds / 1000L;
			_seconds = (int)(seconds % 60L);
			seconds -= _seconds;
			long minutes = seconds / 60L;
			_minutes = (int)(minutes % 60L);
			minutes -= _minutes;
			long hours = minutes / 60L;
			_hours = (int)hours;
		}

		[global::IKVM.Attributes.LineNumberTable(27)]
		public virtual double getTotalSeconds()
		{
			// Milliseconds are left out, so 1 s 500 ms yields 1.0.
			return _hours * 3600L + _minutes * 60L + _seconds;
		}

		[global::IKVM.Attributes.LineNumberTable(30)]
		public virtual double getTotalMilliseconds()
		{
			return _hours * 3600000L + _minutes * 60000L + _seconds * 1000L + _milliseconds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 98, 105, 104, 104, 104 })]
		public TimeSpan(int hours, int minutes, int seconds)
		{
			_hours = hours;
			_minutes = minutes;
			_seconds = seconds;
		}
	}
}
