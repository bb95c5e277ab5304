/*
 * Provides a logger base whose level-named overloads all build a LogEvent and hand it to a
 * subclass through doQueueLogEvent, rather than writing it out directly. doLog stamps each event
 * with the current UTC time, this logger's tag and the calling thread's id. The static
 * processLogEvent is the step that filters an event against its tag's configured level and passes
 * it to every configured provider. The tag is fixed at construction and cannot be null.
 */
namespace valmebex.mitavik
{
	internal abstract class AsyncLoggerBase : java.lang.Object, ILog
	{
		private string _tag;

		/// <summary>
		/// Every logging overload in this class ends here, either through doLog or directly from
		/// log(LogEvent).
		/// </summary>
		protected internal abstract void doQueueLogEvent(LogEvent le);

		public abstract void flush();

		private void setTag(string value)
		{
			_tag = value;
		}

		/// <summary>
		/// No level check is made here, so a disabled level still creates and queues an event;
		/// filtering happens later in processLogEvent. Time and thread id are captured at call
		/// time, so they describe the caller, not whatever thread later processes the event.
		/// </summary>
		protected internal virtual void doLog(LogLevel level, string scope, string message, java.lang.Exception exception)
		{
			doQueueLogEvent(new LogEvent(DateExtensions.getUtcNow(), getTag(), scope, level, message, exception, ManagedThread.getCurrentThreadId()));
		}

		public virtual string getTag()
		{
			return _tag;
		}

		/// <summary>
		/// The tag's configured level acts as a minimum: a tag set to a level valued 3 enables any
		/// level valued 3 or higher and hides one valued 2.
		/// </summary>
		public virtual bool isLogEnabled(LogLevel level)
		{
			return LogConfiguration.getTagLogLevel(getTag()).getAssignedValue() <= level.getAssignedValue();
		}

		public AsyncLoggerBase(string tag)
		{
			// A null tag is rejected here because getTag feeds both the level lookup and every
			// event built by doLog.
			if (tag == null)
			{
				var ex = new java.lang.Exception("The tag parameter cannot be null.");
				throw new java.lang.RuntimeException(ex);
			}

			this.setTag(tag);
		}

		/// <summary>
		/// In these overloads an omitted scope or exception is passed as null.
		/// </summary>
		public virtual void debug(string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Debug, null, message, ex);
		}

		public virtual void debug(string message)
		{
			doLog(LogLevel.Debug, null, message, null);
		}

		public virtual void debug(string scope, string message)
		{
			doLog(LogLevel.Debug, scope, message, null);
		}

		public virtual void debug(string scope, string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Debug, scope, message, ex);
		}

		public virtual void error(string scope, string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Error, scope, message, ex);
		}

		public virtual void error(string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Error, null, message, ex);
		}

		public virtual void error(string scope, string message)
		{
			doLog(LogLevel.Error, scope, message, null);
		}

		public virtual void error(string message)
		{
			doLog(LogLevel.Error, null, message, null);
		}

		public virtual void fatal(string message)
		{
			doLog(LogLevel.Fatal, null, message, null);
		}

		public virtual void fatal(string scope, string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Fatal, scope, message, ex);
		}

		public virtual void fatal(string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Fatal, null, message, ex);
		}

		public virtual void fatal(string scope, string message)
		{
			doLog(LogLevel.Fatal, scope, message, null);
		}

		public virtual bool getIsDebugEnabled()
		{
			return isLogEnabled(LogLevel.Debug);
		}

		public virtual bool getIsErrorEnabled()
		{
			return isLogEnabled(LogLevel.Error);
		}

		public virtual bool getIsFatalEnabled()
		{
			return isLogEnabled(LogLevel.Fatal);
		}

		public virtual bool getIsInfoEnabled()
		{
			return isLogEnabled(LogLevel.Info);
		}

		public virtual bool getIsVerboseEnabled()
		{
			return isLogEnabled(LogLevel.Verbose);
		}

		public virtual bool getIsWarnEnabled()
		{
			return isLogEnabled(LogLevel.Warn);
		}

		public virtual void info(string scope, string message)
		{
			doLog(LogLevel.Info, scope, message, null);
		}

		public virtual void info(string message)
		{
			doLog(LogLevel.Info, null, message, null);
		}

		public virtual void info(string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Info, null, message, ex);
		}

		public virtual void info(string scope, string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Info, scope, message, ex);
		}

		/// <summary>
		/// Plain log calls are recorded at Info level.
		/// </summary>
		public virtual void log(string message)
		{
			doLog(LogLevel.Info, null, message, null);
		}

		/// <summary>
		/// The event is queued as given, so its own tag, time and thread id are kept even when they
		/// differ from this logger's.
		/// </summary>
		public virtual void log(LogEvent logEvent)
		{
			doQueueLogEvent(logEvent);
		}

		public virtual void log(string scope, string message)
		{
			doLog(LogLevel.Info, scope, message, null);
		}

		/// <summary>
		/// Being static, this reads only the event, so it filters by the event's tag rather than
		/// any logger's. Nothing happens when no providers are configured, and the same event
		/// object goes to each provider in the order getLogProviders returns them.
		/// </summary>
		protected internal static void processLogEvent(LogEvent logEvent)
		{
			if (LogConfiguration.getHasProviders())
			{
				if (LogConfiguration.getTagLogLevel(logEvent.getTag()).getAssignedValue() <= logEvent.getLevel().getAssignedValue())
				{
					var logProviders = LogConfiguration.getLogProviders();
					foreach (var logProvider in logProviders)
					{
						logProvider.log(logEvent);
					}
				}
			}
		}

		public virtual void verbose(string scope, string message)
		{
			doLog(LogLevel.Verbose, scope, message, null);
		}

		public virtual void verbose(string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Verbose, null, message, ex);
		}

		public virtual void verbose(string scope, string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Verbose, scope, message, ex);
		}

		public virtual void verbose(string message)
		{
			doLog(LogLevel.Verbose, null, message, null);
		}

		public virtual void warn(string scope, string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Warn, scope, message, ex);
		}

		public virtual void warn(string message, java.lang.Exception ex)
		{
			doLog(LogLevel.Warn, null, message, ex);
		}

		public virtual void warn(string scope, string message)
		{
			doLog(LogLevel.Warn, scope, message, null);
		}

		public virtual void warn(string message)
		{
			doLog(LogLevel.Warn, null, message, null);
		}
	}
}
