/*
 * Base class for log sinks: log decides whether an event passes, and subclasses supply doLog to
 * write it out. An event goes on only if its level value is at least the provider's level and the
 * optional filter accepts it. Shared helpers build the padded level text, ISO 8601 timestamps and
 * a one-line layout of product, process id, thread id, level, tag, scope, time and message. The
 * level starts at Info, and the process id is read once from Platform when the provider is built.
 */
namespace valmebex.mitavik
{
    using System;
    
    
    public abstract class LogProvider : java.lang.Object
    {
        
        /// <summary>
        /// Subclass hook that writes one event; it is reached only through log, after the level and
        /// filter checks have passed.
        /// </summary>
        protected internal abstract void doLog(global::valmebex.mitavik.LogEvent logEvent);
        
        public virtual void log(global::valmebex.mitavik.LogEvent logEvent)
        {
            // Compares the numeric values behind the levels, so with the default Info threshold
            // any event whose level value is below Info's is dropped here.
            if (logEvent.getLevel().getAssignedValue() >= this.getLevel().getAssignedValue())
            {
                try
                {
                    // A null filter lets every event through; otherwise the filter receives the
                    // event and its result is unboxed as a java.lang.Boolean.
                    if ((this.getFilter() == null) || ((global::java.lang.Boolean)this.getFilter().invoke(logEvent)).booleanValue())
                    {
                        this.doLog(logEvent);
                    }
                }
                catch (global::System.Exception exception)
                {
                    // Exceptions that map to java.lang.Exception, whether from the filter or from
                    // doLog, are swallowed so a failing sink does not break the caller; anything
                    // else is rethrown.
                    if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)
                    {
                        throw;
                    }
                }
            }
        }
        
        protected internal virtual global::System.String getProduct()
        {
            return "MitaVik";
        }
        
        protected internal virtual global::System.Int32 getProcessId()
        {
            return this._processId;
        }
        
        /// <summary>
        /// Each name is padded to seven characters so columns line up in text output; any level
        /// other than the six listed, including null, yields the NONE text.
        /// </summary>
        protected internal virtual global::System.String getLogLevelString(global::valmebex.mitavik.LogLevel level)
        {
            if (level == LogLevel.Verbose)
            {
                return "VERBOSE";
            }
            else if (level == LogLevel.Debug)
            {
                return "DEBUG  ";
            }
            else if (level == LogLevel.Info)
            {
                return "INFO   ";
            }
            else if (level == LogLevel.Warn)
            {
                return "WARN   ";
            }
            else if (level == LogLevel.Error)
            {
                return "ERROR  ";
            }
            else if (level == LogLevel.Fatal)
            {
                return "FATAL  ";
            }
            else
            {
                return "NONE   ";
            }
        }
        
        protected internal virtual global::System.String getPrefixTimestamp(global::java.util.Date timestamp)
        {
            return global::valmebex.mitavik.Iso8601Timestamp.dateTimeToIso8601(timestamp);
        }
        
        public virtual global::valmebex.mitavik.LogLevel getLevel()
        {
            return this._level;
        }
        
        public virtual global::valmebex.mitavik.IFunction1 getFilter()
        {
            return this._filter;
        }
        
        public virtual void setLevel(global::valmebex.mitavik.LogLevel value)
        {
            this._level = value;
        }
        
        private void setProcessId(global::System.Int32 value)
        {
            this._processId = value;
        }
        
        /// <summary>
        /// Layout example: "[MitaVik][1234][7] INFO    [-][-] &lt;timestamp&gt; hello". A null tag
        /// or scope is shown as "-".
        /// </summary>
        protected internal virtual global::System.String generateLogLine(global::valmebex.mitavik.LogEvent logEvent)
        {
            global::System.String product = this.getProduct();
            // The process id is boxed into java.lang.Integer and the thread id into java.lang.Long
            // before being turned into text.
            global::System.String logLine = global::valmebex.StringExtensions.format("[{0}][{1}][{2}] {3} [{4}][{5}] {6} {7}", new global::System.Object[] { product, global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(this.getProcessId())), global::valmebex.mitavik.LongExtensions.toString(global::java.lang.Long.valueOf(logEvent.getThreadId())), this.getLogLevelString(logEvent.getLevel()), logEvent.getTag() != default(global::System.String) ? logEvent.getTag() : "-", logEvent.getScope() != default(global::System.String) ? logEvent.getScope() : "-", this.getPrefixTimestamp(logEvent.getTimestamp()), logEvent.getMessage() });
            // When an exception is attached, its toString text (class name and message) goes on a
            // second line after the message.
            if (logEvent.getException() != default(global::java.lang.Exception))
            {
                logLine = global::valmebex.StringExtensions.concat(logLine, global::valmebex.StringExtensions.format("\n{0}", (global::System.Object)global::java.lang.Throwable.instancehelper_toString(logEvent.getException())));
            }
            return logLine;
        }
        
        protected internal virtual global::System.String getPrefix(global::valmebex.mitavik.LogLevel level, global::System.Boolean includeTimestamp)
        {
            // Unlike generateLogLine, the optional timestamp here is the current UTC time rather
            // than an event's time.
            global::System.String prefix = this.getLogLevelString(level);
            if (includeTimestamp)
            {
                prefix = global::valmebex.StringExtensions.format("{0} {1}", prefix, this.getPrefixTimestamp(global::valmebex.mitavik.DateExtensions.getUtcNow()));
            }
            return prefix;
        }
        
        public LogProvider() : 
                base()
        {
            // Info is the default threshold; it can be changed later through setLevel.
            this.setLevel(valmebex.mitavik.LogLevel.Info);
            // The process id is captured once here and reused for every line this provider writes.
            this.setProcessId(global::valmebex.mitavik.Platform.getInstance().getProcessId());
        }
        
        public virtual void setFilter(global::valmebex.mitavik.IFunction1 value)
        {
            this._filter = value;
        }
        
        /// <summary>
        /// Optional predicate over a LogEvent; null means no filtering.
        /// </summary>
        private global::valmebex.mitavik.IFunction1 _filter;
        
        private global::valmebex.mitavik.LogLevel _level;
        
        private global::System.Int32 _processId;
    }
}
