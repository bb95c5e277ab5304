/*
 * Converts tick counts to and from three NTP forms. The first is a 64-bit value with 32 bits of
 * whole seconds and 32 bits of binary fraction; the second is a compact 32-bit value with 16 bits
 * of each; the third is a double of seconds. Every conversion works on the offset from the
 * instance's baseTicks, which is added on the way to ticks and subtracted on the way out. The
 * integer forms pass the fraction through whole milliseconds, so detail below a millisecond is
 * lost. The Date overloads only turn a Date into ticks or back with DateExtensions and then call
 * the tick methods.
 */
namespace valmebex.mitavik
{
	public class NetworkTimeProtocol : java.lang.Object
	{
		/// <summary>
		/// Shared instance built with the default base, returned by getAbsolute.
		/// </summary>
		private static valmebex.mitavik.NetworkTimeProtocol Absolute_;
		/// <summary>
		/// Tick value that maps to NTP zero; the constructor rejects negatives.
		/// </summary>
		private long baseTicks;
		/// <summary>
		/// Shared instance with base 0, so ticks convert as plain durations.
		/// </summary>
		private static valmebex.mitavik.NetworkTimeProtocol Relative_;
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 133, 66, 105, 107, 114, 104
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long compactNtpToTicks(long ntp)
		{
			byte[] bytes = valmebex.mitavik.Binary.toBytes32(ntp, false);
			// Bytes 0–1 of the 32-bit value are read as seconds and bytes 2–3 as the fraction, in
			// the byte order Binary uses with false.
			long seconds = valmebex.mitavik.Binary.fromBytes16(bytes, 0, false);
			// Scales the 16-bit fraction up to a 32-bit one so that fractionToMilliseconds, which
			// divides by 2^32, serves both formats: 32768 becomes 2147483648, which gives 500 ms.
			long fraction = valmebex.mitavik.Binary.fromBytes16(bytes, 2, false) * 65536L;
			int milliseconds = fractionToMilliseconds(fraction);
			// Seconds and milliseconds are each scaled to ticks by Constants and added to the
			// base; the 16-bit seconds field can only reach 65535 seconds past the base.
			return baseTicks + (seconds * valmebex.mitavik.Constants.getTicksPerSecond()) + (milliseconds * valmebex.mitavik.Constants.getTicksPerMillisecond());
		}
		[global::IKVM.Attributes.LineNumberTable(77)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int fractionToMilliseconds(long fraction)
		{
			// Computes fraction × 1000 / 2^32 and rounds: 2147483648 gives 2147483648000 /
			// 4294967296 = 500. The long product stays below 2^42 for any 32-bit fraction.
			return (int)global::IKVM.Runtime.ByteCodeHelper.d2i(valmebex.mitavik.MathAssistant.round((fraction * (long)1000) / 4.294967296e+009));
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 92, 66, 122, 106, 123, 104, 126,
			115
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long ticksToCompactNtp(long ticks)
		{
			long _base = ticks - baseTicks;
			long ticksPerMillisecond = valmebex.mitavik.Constants.getTicksPerMillisecond();
			// Negating gives the same quotient as dividing by -1, but it avoids the overflow that
			// .NET raises when dividing the smallest long by -1.
			long totalMilliseconds = ticksPerMillisecond == (long)-1 ? (long)-_base : (long)(_base / ticksPerMillisecond);
			long seconds = totalMilliseconds / (long)1000;
			// Only the leftover milliseconds become a fraction; for example, 1500 ms splits into 1
			// second and millisecondsToFraction(500) = 2147483648.
			long fraction = millisecondsToFraction((int)(totalMilliseconds % (long)1000));
			byte[] bytes = new byte[4];
			// Keeps only seconds modulo 65536, so compact values repeat every 65536 seconds from
			// the base.
			valmebex.mitavik.Binary.toBytes16((int)(seconds % (long)65536), false, bytes, 0);
			// Drops the low 16 bits of the 32-bit fraction: 2147483648 / 65536 = 32768.
			valmebex.mitavik.Binary.toBytes16((int)(fraction / 65536), false, bytes, 2);
			// Packs the bytes in the same layout and byte order that compactNtpToTicks reads back.
			return valmebex.mitavik.Binary.fromBytes32(bytes, 0, false);
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 88, 98, 122, 106, 123, 104, 107,
			107
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long ticksToNtp(long ticks)
		{
			long _base = ticks - baseTicks;
			long ticksPerMillisecond = valmebex.mitavik.Constants.getTicksPerMillisecond();
			long totalMilliseconds = ticksPerMillisecond == (long)-1 ? (long)-_base : (long)(_base / ticksPerMillisecond);
			long seconds = totalMilliseconds / (long)1000;
			long fraction = millisecondsToFraction((int)(totalMilliseconds % (long)1000));
			// Same steps as the compact form, but the seconds fill bytes 0–3 and the full 32-bit
			// fraction fills bytes 4–7.
			byte[] bytes = new byte[8];
			valmebex.mitavik.Binary.toBytes32(seconds, false, bytes, 0);
			valmebex.mitavik.Binary.toBytes32(fraction, false, bytes, 4);
			return valmebex.mitavik.Binary.fromBytes64(bytes, 0, false);
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 84, 130, 111
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual double ticksToNtpSeconds(long ticks)
		{
			// The double form never passes through fractionToMilliseconds; it takes total seconds
			// of the offset from the library's TimeSpan.
			valmebex.mitavik.TimeSpan timeSpan = new valmebex.mitavik.TimeSpan(ticks - baseTicks);
			return timeSpan.getTotalSeconds();
		}
		[global::IKVM.Attributes.LineNumberTable(62)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long dateTimeToNtp(global::java.util.Date dateTime)
		{
			return ticksToNtp(global::valmebex.mitavik.DateExtensions.getTicks(dateTime));
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 108, 98, 105, 105, 102, 150, 104
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NetworkTimeProtocol(long baseTicks)
		{
			this.baseTicks = 0L;
			// A base of zero is allowed and is what getRelative uses; anything below zero throws a
			// RuntimeException wrapping an Exception.
			if (baseTicks < 0L)
			{
				throw new global::java.lang.RuntimeException(new global::java.lang.Exception("Network time protocol cannot be initialized with base ticks less than zero."));
			}
			this.baseTicks = baseTicks;
		}
		[global::IKVM.Attributes.LineNumberTable(164)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long ntpSecondsToTicks(double ntpSeconds)
		{
			// Inverse of ticksToNtpSeconds: seconds times ticks per second, converted to long by
			// Java double-to-long rules (truncation toward zero), then added to the base.
			return baseTicks + global::IKVM.Runtime.ByteCodeHelper.d2l((double)ntpSeconds * valmebex.mitavik.Constants.getTicksPerSecond());
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 96, 130, 105, 106, 111
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long ntpToTicks(long ntp)
		{
			byte[] bytes = valmebex.mitavik.Binary.toBytes64(ntp, false);
			long seconds = valmebex.mitavik.Binary.fromBytes32(bytes, 0, false);
			// The 64-bit value's bytes 4–7 are the fraction; seconds 10 with fraction 2^31 comes
			// back as 10 s plus 500 ms after the base.
			int milliseconds = fractionToMilliseconds(valmebex.mitavik.Binary.fromBytes32(bytes, 4, false));
			return baseTicks + (seconds * valmebex.mitavik.Constants.getTicksPerSecond()) + (milliseconds * valmebex.mitavik.Constants.getTicksPerMillisecond());
		}
		[global::IKVM.Attributes.LineNumberTable(112)]
		private static long millisecondsToFraction(int milliseconds)
		{
			// Computes milliseconds × 2^32 / 1000 in long arithmetic, truncating: 500 gives
			// 2147483648, and 1 gives 4294967.
			return (milliseconds * (long)4294967296L) / (long)1000;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 112, 130, 114
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NetworkTimeProtocol() : 
				this((long)599266080000000000L)
		{
		}
		[global::IKVM.Attributes.LineNumberTable(25)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::java.util.Date compactNtpToDateTime(long ntp)
		{
			return global::valmebex.mitavik.DateExtensions.createDate(compactNtpToTicks(ntp));
		}
		[global::IKVM.Attributes.LineNumberTable(51)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long dateTimeToCompactNtp(global::java.util.Date dateTime)
		{
			return ticksToCompactNtp(global::valmebex.mitavik.DateExtensions.getTicks(dateTime));
		}
		[global::IKVM.Attributes.LineNumberTable(73)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual double dateTimeToNtpSeconds(global::java.util.Date dateTime)
		{
			return ticksToNtpSeconds(global::valmebex.mitavik.DateExtensions.getTicks(dateTime));
		}
		[global::IKVM.Attributes.LineNumberTable(88)]
		public static valmebex.mitavik.NetworkTimeProtocol getAbsolute()
		{
			return valmebex.mitavik.NetworkTimeProtocol.Absolute_;
		}
		[global::IKVM.Attributes.LineNumberTable(99)]
		public static valmebex.mitavik.NetworkTimeProtocol getRelative()
		{
			return valmebex.mitavik.NetworkTimeProtocol.Relative_;
		}
		[global::IKVM.Attributes.LineNumberTable(108)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long getUtcNow()
		{
			// Current UTC time as a 64-bit NTP value measured from this instance's base.
			return dateTimeToNtp(global::valmebex.mitavik.DateExtensions.getUtcNow());
		}
		[global::IKVM.Attributes.LineNumberTable(153)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::java.util.Date ntpSecondsToDateTime(double ntpSeconds)
		{
			return global::valmebex.mitavik.DateExtensions.createDate(ntpSecondsToTicks((double)ntpSeconds));
		}
		[global::IKVM.Attributes.LineNumberTable(175)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::java.util.Date ntpToDateTime(long ntp)
		{
			return global::valmebex.mitavik.DateExtensions.createDate(ntpToTicks(ntp));
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 111, 130, 107, 109
		})]
		static NetworkTimeProtocol()
		{
			valmebex.mitavik.NetworkTimeProtocol.Absolute_ = new valmebex.mitavik.NetworkTimeProtocol();
			valmebex.mitavik.NetworkTimeProtocol.Relative_ = new valmebex.mitavik.NetworkTimeProtocol(0);
		}
	}
}
