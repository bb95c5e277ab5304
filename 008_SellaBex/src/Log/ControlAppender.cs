using System;
using System.Collections.Generic;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace valrerel.common.Log
{
    /// <summary>
    /// A log4net appender that keeps the last lines rendered and hands each new line to Line.
    /// Attach adds it to the root logger, so every logger of the process reaches it.
    /// </summary>
    public class ControlAppender : AppenderSkeleton
    {
        private readonly int maxLines;
        private readonly Queue<string> lines = new Queue<string>();

        public ControlAppender(int maxLines = 1000)
        {
            this.maxLines = maxLines;
            Layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
        }

        /// <summary>Raised on the logging thread with each rendered line.</summary>
        public event Action<string> Line;

        /// <summary>The lines kept so far, oldest first.</summary>
        public string[] GetLines()
        {
            lock (lines)
            {
                return lines.ToArray();
            }
        }

        public void Attach()
        {
            var hierarchy = (Hierarchy)log4net.LogManager.GetRepository(typeof(ControlAppender).Assembly);
            hierarchy.Root.AddAppender(this);
            if (!hierarchy.Configured)
            {
                hierarchy.Root.Level = Level.All;
                hierarchy.Configured = true;
            }
            hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            var text = RenderLoggingEvent(loggingEvent);
            if (loggingEvent.ExceptionObject != null && !text.Contains(loggingEvent.ExceptionObject.GetType().FullName))
            {
                text += loggingEvent.ExceptionObject + Environment.NewLine;
            }
            lock (lines)
            {
                lines.Enqueue(text);
                while (lines.Count > maxLines)
                {
                    lines.Dequeue();
                }
            }
            Line?.Invoke(text);
        }
    }
}
