/*
 * Reports an unhandled exception from user code. The exception is logged at error level with a
 * message naming its source. A one-thread executor then prints a longer message and the stack
 * trace to standard output on its own thread. Nothing is rethrown, so the caller returns as soon
 * as the task is submitted.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util.concurrent;

namespace valmebex
{
	public class AsyncException : Object
	{
		[LineNumberTable(6)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AsyncException()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 140, 130, 127, 7, 104, 127, 18, 104, 239,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void asyncThrow(Exception ex, string source)
		{
			string text = new StringBuilder().append("An exception in user code (").append(source).append(") was unhandled.")
				.toString();
			Log.error(text, ex);
			// Source "onClick" with exception message "boom" gives "An exception in user code
			// (onClick) was unhandled. (boom)".
			string str2 = new StringBuilder().append(text).append(" (").append(Throwable.instancehelper_getMessage(ex))
				.append(")")
				.toString();
			ExecutorService executorService = Executors.newFixedThreadPool(1);
			executorService.submit((Runnable)new AsyncRunnable(str2, ex));
			// shutdown lets the task already submitted finish but stops the pool from accepting
			// more, so its thread ends after printing.
			executorService.shutdown();
		}

		[EnclosingMethod(null, "asyncThrow", "(Ljava.lang.Exception;Ljava.lang.String;)V")]
		internal sealed class AsyncRunnable : Object, Runnable
		{
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal string message;

			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal Exception exception;

			[LineNumberTable(15)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal AsyncRunnable(string str, Exception e)
			{
				message = str;
				exception = e;
			}

			[LineNumberTable(new byte[] { 159, 138, 130, 113, 110 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void run()
			{
				java.lang.System.@out.println(message);
				Throwable.instancehelper_printStackTrace(exception);
			}
		}
	}
}
