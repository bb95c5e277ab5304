/*
 * Measures elapsed time from the JVM's nanosecond clock, converting to ticks and milliseconds with
 * divisors from Constants; zero in startTime or stopTime means not started or still running.
 */
using System;
using valmebex.mitavik;

namespace valmebex
{
	namespace mitavik
	{
		public class ManagedStopwatch : java.lang.Object
		{
			
			private long startTime;

			private long stopTime;

			public ManagedStopwatch()
			{
				startTime = 0L;
				stopTime = 0L;
			}

public virtual void  start()
			{
				startTime = java.lang.System.nanoTime();
				stopTime = (long) 0;
			}

public virtual long getElapsedMilliseconds()
			{
				long ticks = this.getElapsedTicks();
				long tmp = valmebex.mitavik.Constants.getTicksPerMillisecond();
				// Each conversion negates instead of dividing when the divisor is -1, because in
				// C# long.MinValue / -1 throws an overflow exception while negation does not.
				return -1L == tmp ? -ticks : ticks / tmp;
			}

public virtual void  restart()
			{
				start();
				return ;
			}

public static long getTimestamp()
			{
				long timestamp = java.lang.System.nanoTime();
				long tmp = valmebex.mitavik.Constants.getNanosecondsPerTick();
				// The clock's origin is arbitrary, so only differences between timestamps are
				// meaningful.
				return -1L == tmp ? -timestamp : timestamp / tmp;
			}

public virtual void  stop()
			{
				stopTime = java.lang.System.nanoTime();
			}

public virtual long getElapsedTicks()
			{
				{
					if (0L == this.startTime)
					{
						return 0L;
					}
					// No stop recorded, so measure up to now.
					if (0L == this.stopTime)
					{
						var runningNanos = java.lang.System.nanoTime() - this.startTime;
						var tmp0 = valmebex.mitavik.Constants.getNanosecondsPerTick();
						return -1L == tmp0 ? -runningNanos : runningNanos / tmp0;
					}
					var stoppedNanos = this.stopTime - this.startTime;
					var tmp1 = valmebex.mitavik.Constants.getNanosecondsPerTick();
					return -1L == tmp1 ? -stoppedNanos : stoppedNanos / tmp1;
				}
			}
		}
	}
}
