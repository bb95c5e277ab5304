/*
 * Log provider that prints each log line from generateLogLine to Java's standard output, using a
 * level set at construction.
 */
using IKVM.Attributes;
using java.io;
using java.lang;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    public class ConsoleLogProvider : LogProvider
    {
        [LineNumberTable(new byte[] { 159, 139, 98, 105, 106 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConsoleLogProvider(LogLevel level)
        {
            this.setLevel(level);
        }

        /// <summary>
        /// Without an argument, the level is LogLevel.tnk.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 140, 98, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConsoleLogProvider()
            : this(LogLevel.tnk)
        {
        }

        [LineNumberTable(new byte[] { 159, 138, 162, 127, 14 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doLog(LogEvent logEvent)
        {
            PrintStream printStream = java.lang.System.@out;
            string text = this.generateLogLine(logEvent);
            // Appending "\n" before print emits the same newline character on every platform,
            // unlike the platform line separator that println adds.
            printStream.print(new StringBuilder().append(text).append("\n").toString());
        }
    }
}
