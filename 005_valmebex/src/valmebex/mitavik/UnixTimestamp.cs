/*
 * Converts between Unix seconds or milliseconds and the tick counts used by DateExtensions. It
 * offsets each value by the tick count of the Unix epoch and scales by the per-second or
 * per-millisecond tick constant. Date conversions go through ticks in both directions.
 */
namespace valmebex.mitavik
{
	public class UnixTimestamp : java.lang.Object {

        private static long _baseTicks =
			DateExtensions.getTicks(DateExtensions.createDate(1970, 1, 1, 0, 0, 0));

		public static java.util.Date unixMillisToDateTime(long unix) {
			return DateExtensions.createDate(unixMillisToTicks(unix));
		}

		public static long dateTimeToUnixMillis(java.util.Date dateTime) {
			return ticksToUnixMillis(DateExtensions.getTicks(dateTime));
		}

		/// <summary>
		/// Returns whole seconds, not milliseconds, because it goes through dateTimeToUnix.
		/// </summary>
		public static long getUtcNow() {
			return dateTimeToUnix(DateExtensions.getUtcNow());
		}

		public static long ticksToUnix(long ticks) {
			long ticksDiff = ticks - _baseTicks;
			long ticksPerSecond = Constants.getTicksPerSecond();
			// Long division truncates toward zero, so a time half a second before the epoch gives
			// 0, not -1. Negating when the divisor is -1 equals dividing by it.
			return ticksPerSecond == -1 ? -ticksDiff : ticksDiff / ticksPerSecond;
		}

		public static long ticksToUnixMillis(long ticks) {
			long ticksDiff = ticks - _baseTicks;
			long ticksPerMillisecond = Constants.getTicksPerMillisecond();
			return ticksPerMillisecond == -1 ? -ticksDiff : ticksDiff / ticksPerMillisecond;
		}

		public static long dateTimeToUnix(java.util.Date dateTime) {
			return ticksToUnix(DateExtensions.getTicks(dateTime));
		}

		public static long unixMillisToTicks(long unix) {
			// Exact inverse for whole milliseconds: unix 1500 maps to _baseTicks plus 1500 times
			// the ticks per millisecond.
			return _baseTicks + (unix * Constants.getTicksPerMillisecond());
		}

		public static long unixToTicks(long unix) {
			return _baseTicks + (unix * Constants.getTicksPerSecond());
		}

		public static java.util.Date unixToDateTime(long unix) {
			return DateExtensions.createDate(unixToTicks(unix));
		}
	}
}
