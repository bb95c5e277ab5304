/*
 * Writes log entries to standard output, each prefixed by LogProvider.getPrefix for its level;
 * entries that carry an exception get its stack trace appended after the message.
 */
namespace valmebex
{
	using java.io;
	using java.lang;
	using IKVM.Attributes;
	using IKVM.Runtime;

	public class ConsoleLogProvider : LogProvider
	{
		[LineNumberTable(new byte[] {159, 139, 98, 105, 106})]
		public ConsoleLogProvider(LogLevel level)
		{
			((LogProvider)this).setLevel(level);
		}

		[LineNumberTable(new byte[] {159, 138, 162, 127, 8})]
		public override void writeLine(string text)
		{
			// The text is printed with a single newline character appended.
			java.lang.System.@out.print(new StringBuilder().append(text).append("\n").toString());
		}

		[LineNumberTable(new byte[] {159, 136, 66, 127, 8})]
		protected internal override void log(LogLevel level, string message)
		{
			writeLine(String.format("%s %s", new object[2]
			{
				LogProvider.getPrefix(level, true),
				message
			}));
		}

		[LineNumberTable(new byte[] {159, 140, 98, 110})]
		public ConsoleLogProvider()
			: this(LogLevel.Info)
		{
		}

		[LineNumberTable(new byte[] {159, 135, 98, 103, 109, 127, 8})]
		protected internal override void log(LogLevel level, string message, Exception ex)
		{
			// The stack trace is captured into a string, joined to the message with a newline, and
			// passed to the two-argument log, which adds the prefix.
			StringWriter stringWriter = new StringWriter();
			((Throwable)ex).printStackTrace(new PrintWriter(stringWriter));
			log(level, String.format("%s\n%s", new object[2]
			{
				message,
				stringWriter.toString()
			}));
		}
	}
}
