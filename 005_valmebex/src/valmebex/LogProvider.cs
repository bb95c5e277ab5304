/*
 * Filters log messages against a severity threshold that can be changed, and passes the ones that
 * get through to a subclass's log methods; static helpers also build fixed-width level labels and
 * timestamp prefixes. Each public debug, info, warn, error and fatal call goes through a private
 * _log. That method asks isEnabled whether the level's assigned value reaches that of the stored
 * threshold, and only then calls the abstract log overload. The Format variants build the text
 * first and then call the plain method, while formatAndWriteLine goes straight to writeLine with
 * no level check. Failures that map to java.lang.Exception on these paths are swallowed rather
 * than passed to the caller.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace valmebex
{
	[SourceFile("valmebex.LogProvider.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super | Modifiers.Abstract)]
	public abstract class LogProvider : java.lang.Object
	{
		/// <summary>
		/// Severity threshold read by isEnabled through getLevel; it starts as LogLevel.NONE from
		/// the constructor and is assigned only through setLevel.
		/// </summary>
		private LogLevel _level;

		/// <summary>
		/// Subclass sink for a message with an exception; within this class it is called only from
		/// _log after the level has passed isEnabled, and any exception it throws that maps to
		/// java.lang.Exception is swallowed there.
		/// </summary>
		protected internal abstract void log(LogLevel ll, string str, java.lang.Exception e);

		/// <summary>
		/// Plain-message sink, reached from _log under the same filtering and exception handling.
		/// </summary>
		protected internal abstract void log(LogLevel ll, string str);

		/// <summary>
		/// Writes text with no level filtering; formatAndWriteLine is the only caller in this
		/// class.
		/// </summary>
		public abstract void writeLine(string str);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(316)]
		protected internal virtual bool isEnabled(LogLevel level)
		{
			// A level passes when its assigned value is at least the threshold's, so raising the
			// threshold silences lower levels; e.g. with a threshold valued 3, a level valued 3 or
			// 4 is logged and one valued 2 is dropped.
			return level.getAssignedValue() >= getLevel().getAssignedValue();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 137, 66, 138, 191, 1, 35, 162 })]
		private void _log(LogLevel level, string message)
		{
			// The check comes before the call, so disabled messages never reach the subclass.
			if (isEnabled(level))
			{
				try
				{
					log(level, message);
				}
				catch (global::System.Exception ex)
				{
					// A failure that maps to java.lang.Exception is dropped so logging does not
					// throw it back to the caller; anything that does not map (the helper returns
					// null) is rethrown unchanged.
					if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
					{
						throw;
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 140, 130, 138, 191, 2, 35, 162 })]
		private void _log(LogLevel level, string message, java.lang.Exception ex)
		{
			// Same filter-then-delegate path as the message-only overload, with the exception
			// handed through to the subclass.
			if (isEnabled(level))
			{
				try
				{
					log(level, message, ex);
				}
				catch (global::System.Exception mapped)
				{
					if (ByteCodeHelper.MapException<java.lang.Exception>(mapped, ByteCodeHelper.MapFlags.None) == null)
					{
						throw;
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 134, 130, 111 })]
		public virtual void debug(string message)
		{
			_log(LogLevel.DEBUG, message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 126, 66, 111 })]
		public virtual void error(string message)
		{
			_log(LogLevel.ERROR, message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 117, 162, 111 })]
		public virtual void fatal(string message)
		{
			_log(LogLevel.FATAL, message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 89, 162, 99, 137, 135, 137, 135, 137, 135,
			137, 135, 137, 135, 137, 167
		})]
		public static string getPrefixLevel(LogLevel level)
		{
			// Labels are padded to five characters ("INFO ", "WARN ", "NONE ") so prefixes line up
			// in columns; levels are compared by reference, and any other value, null included,
			// falls through to "?????".
			if (level == LogLevel.DEBUG)
			{
				return "DEBUG";
			}
			if (level == LogLevel.INFO)
			{
				return "INFO ";
			}
			if (level == LogLevel.WARN)
			{
				return "WARN ";
			}
			if (level == LogLevel.ERROR)
			{
				return "ERROR";
			}
			if (level == LogLevel.FATAL)
			{
				return "FATAL";
			}
			if (level == LogLevel.NONE)
			{
				return "NONE ";
			}
			return "?????";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 80, 162, 114, 114, 114, 114, 115, 115, 106,
			143, 106, 143, 106, 143, 106, 143, 107, 145, 107,
			145
		})]
		public static string getPrefixTimestamp(Date timestamp)
		{
			// Each component is read through DateExtensions and turned into its unpadded decimal
			// text before the padding below.
			string year = IntegerExtensions.toString(Integer.valueOf(DateExtensions.getYear(timestamp)));
			string month = IntegerExtensions.toString(Integer.valueOf(DateExtensions.getMonth(timestamp)));
			string day = IntegerExtensions.toString(Integer.valueOf(DateExtensions.getDay(timestamp)));
			string hour = IntegerExtensions.toString(Integer.valueOf(DateExtensions.getHour(timestamp)));
			string minute = IntegerExtensions.toString(Integer.valueOf(DateExtensions.getMinute(timestamp)));
			string second = IntegerExtensions.toString(Integer.valueOf(DateExtensions.getSecond(timestamp)));
			// Left-pad with zeros: the year to four digits and every other field to two, e.g.
			// minute 7 becomes "07"; values already at or over the width are left as they are.
			while (StringExtensions.getLength(year) < 4)
			{
				year = StringExtensions.concat("0", year);
			}
			while (StringExtensions.getLength(month) < 2)
			{
				month = StringExtensions.concat("0", month);
			}
			while (StringExtensions.getLength(day) < 2)
			{
				day = StringExtensions.concat("0", day);
			}
			while (StringExtensions.getLength(hour) < 2)
			{
				hour = StringExtensions.concat("0", hour);
			}
			while (StringExtensions.getLength(minute) < 2)
			{
				minute = StringExtensions.concat("0", minute);
			}
			while (StringExtensions.getLength(second) < 2)
			{
				second = StringExtensions.concat("0", second);
			}
			// Layout is year/month/day-hour:minute:second with the widths above, so the result is
			// 19 characters when no field exceeds its width.
			return StringExtensions.format("{0}/{1}/{2}-{3}:{4}:{5}", new object[] { year, month, day, hour, minute, second });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 72, 162, 111 })]
		public virtual void info(string message)
		{
			_log(LogLevel.INFO, message);
		}

		[LineNumberTable(186)]
		public virtual LogLevel getLevel()
		{
			return _level;
		}

		[LineNumberTable(new byte[] { 159, 56, 130, 104 })]
		public virtual void setLevel(LogLevel value)
		{
			// No validation: the value is stored as given and later read by isEnabled through
			// getLevel.
			_level = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 52, 162, 111 })]
		public virtual void warn(string message)
		{
			_log(LogLevel.WARN, message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 132, 162, 112 })]
		public virtual void debug(string message, java.lang.Exception ex)
		{
			_log(LogLevel.DEBUG, message, ex);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 129, 98, 191, 11, 35, 130 })]
		public virtual void debugFormat(string format, string[] args)
		{
			try
			{
				// The text is formatted before _log's level check, so formatting work happens even
				// when DEBUG is disabled; any failure that maps to java.lang.Exception, from
				// formatting or logging, is swallowed below.
				debug(StringExtensions.format(format, args));
			}
			catch (global::System.Exception ex)
			{
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
				{
					throw;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 124, 98, 112 })]
		public virtual void error(string message, java.lang.Exception ex)
		{
			_log(LogLevel.ERROR, message, ex);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 122, 162, 191, 11, 35, 130 })]
		public virtual void errorFormat(string format, string[] args)
		{
			try
			{
				error(StringExtensions.format(format, args));
			}
			catch (global::System.Exception ex)
			{
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
				{
					throw;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 119, 162, 112 })]
		public virtual void fatal(string message, java.lang.Exception ex)
		{
			_log(LogLevel.FATAL, message, ex);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 114, 98, 191, 11, 35, 130 })]
		public virtual void fatalFormat(string format, string[] args)
		{
			try
			{
				fatal(StringExtensions.format(format, args));
			}
			catch (global::System.Exception ex)
			{
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
				{
					throw;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 111, 130, 191, 11, 35, 130 })]
		public virtual void formatAndWriteLine(string format, string[] args)
		{
			try
			{
				// Unlike the level Format methods, this path skips isEnabled, so the text reaches
				// writeLine whatever the threshold.
				writeLine(StringExtensions.format(format, args));
			}
			catch (global::System.Exception ex)
			{
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
				{
					throw;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(139)]
		public virtual bool getIsDebugEnabled()
		{
			// Lets callers check the threshold before building an expensive DEBUG message.
			return isEnabled(LogLevel.DEBUG);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(149)]
		public virtual bool getIsErrorEnabled()
		{
			return isEnabled(LogLevel.ERROR);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(159)]
		public virtual bool getIsFatalEnabled()
		{
			return isEnabled(LogLevel.FATAL);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(169)]
		public virtual bool getIsInfoEnabled()
		{
			return isEnabled(LogLevel.INFO);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(179)]
		public virtual bool getIsWarnEnabled()
		{
			return isEnabled(LogLevel.WARN);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 93, 161, 67, 104, 100, 151 })]
		public static string getPrefix(LogLevel level, bool includeTimestamp)
		{
			string prefixLevel = getPrefixLevel(level);
			// With includeTimestamp the result is the label, one space, then the 19-character
			// stamp, so "WARN " is followed by two spaces before the time; the time is read from
			// DateExtensions.getUtcNow on each call.
			if (includeTimestamp)
			{
				prefixLevel = StringExtensions.format("{0} {1}", prefixLevel, getPrefixTimestamp(DateExtensions.getUtcNow()));
			}
			return prefixLevel;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 69, 66, 112 })]
		public virtual void info(string message, java.lang.Exception ex)
		{
			_log(LogLevel.INFO, message, ex);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 67, 130, 191, 11, 35, 130 })]
		public virtual void infoFormat(string format, string[] args)
		{
			try
			{
				info(StringExtensions.format(format, args));
			}
			catch (global::System.Exception ex)
			{
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
				{
					throw;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 58, 130, 105, 110 })]
		public LogProvider()
		{
			// New providers start at LogLevel.NONE; which levels that lets through depends on its
			// assigned value relative to the other levels.
			setLevel(LogLevel.NONE);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 54, 162, 112 })]
		public virtual void warn(string message, java.lang.Exception ex)
		{
			_log(LogLevel.WARN, message, ex);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 49, 98, 191, 11, 35, 130 })]
		public virtual void warnFormat(string format, string[] args)
		{
			try
			{
				warn(StringExtensions.format(format, args));
			}
			catch (global::System.Exception ex)
			{
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
				{
					throw;
				}
			}
		}
	}
}
