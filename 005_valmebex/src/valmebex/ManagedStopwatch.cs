/*
 * Measures elapsed time in nanoseconds from the JVM's monotonic clock, with zero in either field
 * meaning not started or not stopped; getFrequency states that unit as ticks per second.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class ManagedStopwatch : java.lang.Object
	{
		///<signature>J</signature>
		private long startTime;
		///<signature>J</signature>
		private long stopTime;
		[LineNumberTable(13)]
		public static long getFrequency()
		{
			return 1000000000L;
		}

		///<signature>()J</signature>
		[LineNumberTable(new byte[]
		{
			159, 138, 130, 139, 164, 139, 174
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long getElapsedTicks()
		{
			// Never started, so there is nothing to measure.
			if (startTime == 0L)
			{
				return 0L;
			}
			// Still running, so measure up to the current clock reading.
			if (stopTime == 0L)
			{
				return java.lang.System.nanoTime() - startTime;
			}
			return stopTime - startTime;
		}

		[LineNumberTable(new byte[]
		{
			159, 134, 66, 233, 40, 105, 233, 87
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public ManagedStopwatch()
		{
			startTime = 0L;
			stopTime = 0L;
		}

		[LineNumberTable(new byte[]
		{
			159, 133, 66, 108, 105
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void start()
		{
			long num = java.lang.System.nanoTime();
			startTime = num;
			// Clearing stopTime makes a repeated start measure afresh from now.
			stopTime = 0L;
		}

		[LineNumberTable(new byte[]
		{
			159, 132, 130, 108
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void stop()
		{
			// A later stop overwrites this, extending the measured span.
			stopTime = java.lang.System.nanoTime();
		}
	}
}
