/*
 * Sends log output to the Android system log. Each level picks one of the methods d, i, w, e or v
 * on android.util.Log, which is bound at run time by name and signature. The bound handles and the
 * caller identity used to bind them live in static fields; they are created on first use and then
 * shared by every instance. Both log overloads go through the same level chain, and the second
 * first joins the message with the exception's message.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.lang;

namespace valmebex
{
	public class AndroidLogProvider : LogProvider
	{
		/// <summary>
		/// Passed as the tag argument of every Android log call; it starts as "fm" and can be
		/// replaced with setTag.
		/// </summary>
		private string tag;

		/// <summary>
		/// Stays null until the first debug-level call binds it; the other handle fields work the
		/// same way for their own level.
		/// </summary>
		internal static MH<string, string, int> debugHandle;

		/// <summary>
		/// Built once by getCallerId and shared by all five bindings.
		/// </summary>
		private static CallerID callerId;

		internal static MH<string, string, int> infoHandle;

		internal static MH<string, string, int> warnHandle;

		internal static MH<string, string, int> errorHandle;

		internal static MH<string, string, int> verboseHandle;

		[LineNumberTable(new byte[] { 159, 139, 162, 233, 56, 236, 73, 106 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AndroidLogProvider(LogLevel level)
		{
			tag = "fm";
			setLevel(level);
		}

		/// <summary>
		/// Defaults the level to WARN.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 140, 162, 110 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AndroidLogProvider()
			: this(LogLevel.WARN)
		{
		}

		[LineNumberTable(21)]
		public virtual string getTag()
		{
			return tag;
		}

		[LineNumberTable(new byte[] { 159, 136, 130, 104 })]
		public virtual void setTag(string tag)
		{
			this.tag = tag;
		}

		[LineNumberTable(new byte[] { 159, 135, 162, 110 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void writeLine(string text)
		{
			// Writes to standard output, not to the Android log, so the tag is not applied here.
			java.lang.System.@out.println(text);
		}

		[LineNumberTable(new byte[]
		{
			159, 133, 66, 137, 147, 137, 144, 137, 144, 137,
			144, 137, 208, 142
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void log(LogLevel level, string message)
		{
			if (level == LogLevel.DEBUG)
			{
				logDebug(tag, message);
			}
			else if (level == LogLevel.INFO)
			{
				logInfo(tag, message);
			}
			else if (level == LogLevel.WARN)
			{
				logWarn(tag, message);
			}
			else if (level == LogLevel.ERROR)
			{
				logError(tag, message);
			}
			else if (level == LogLevel.FATAL)
			{
				// FATAL has no Android method of its own in this chain and shares the error
				// priority with ERROR.
				logError(tag, message);
			}
			else
			{
				// Any level not matched above lands here and is written at verbose priority.
				logVerbose(tag, message);
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 126, 66, 137, 159, 21, 137, 159, 21, 137,
			159, 21, 137, 159, 18, 137, 223, 18, 159, 16
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void log(LogLevel level, string message, Exception ex)
		{
			if (level == LogLevel.DEBUG)
			{
				// The message and the exception text are joined with one space, so "Save failed"
				// and "disk full" give "Save failed disk full"; a null exception message prints as
				// "null".
				logDebug(tag, String.format(java.util.Locale.getDefault(), "%s %s", message, Throwable.instancehelper_getMessage(ex)));
			}
			else if (level == LogLevel.INFO)
			{
				logInfo(tag, String.format(java.util.Locale.getDefault(), "%s %s", message, Throwable.instancehelper_getMessage(ex)));
			}
			else if (level == LogLevel.WARN)
			{
				logWarn(tag, String.format(java.util.Locale.getDefault(), "%s %s", message, Throwable.instancehelper_getMessage(ex)));
			}
			else if (level == LogLevel.ERROR)
			{
				logError(tag, String.format(java.util.Locale.getDefault(), "%s %s", message, Throwable.instancehelper_getMessage(ex)));
			}
			else if (level == LogLevel.FATAL)
			{
				logError(tag, String.format(java.util.Locale.getDefault(), "%s %s", message, Throwable.instancehelper_getMessage(ex)));
			}
			else
			{
				logVerbose(tag, String.format(java.util.Locale.getDefault(), "%s %s", message, Throwable.instancehelper_getMessage(ex)));
			}
		}

		/// <summary>
		/// Looks up the android.util.Log method with the given name that takes two strings and
		/// returns int, using the shared caller identity.
		/// </summary>
		private static MH<string, string, int> bindLogMethod(string name)
		{
			return ByteCodeHelper.DynamicBinderMemberLookup<MH<string, string, int>>(6, "android.util.Log", name, "(Ljava.lang.String;Ljava.lang.String;)I", getCallerId());
		}

		internal static int logDebug(string tag, string message)
		{
			// Binding happens lazily, so the Android method is resolved only once a message at
			// this level is actually logged.
			if (debugHandle == null)
			{
				debugHandle = bindLogMethod("d");
			}
			return debugHandle.Invoke(tag, message);
		}

		internal static CallerID getCallerId()
		{
			if (callerId == null)
			{
				callerId = new AndroidLogProviderCallerId();
			}
			return callerId;
		}

		internal static int logInfo(string tag, string message)
		{
			if (infoHandle == null)
			{
				infoHandle = bindLogMethod("i");
			}
			return infoHandle.Invoke(tag, message);
		}

		internal static int logWarn(string tag, string message)
		{
			if (warnHandle == null)
			{
				warnHandle = bindLogMethod("w");
			}
			return warnHandle.Invoke(tag, message);
		}

		internal static int logError(string tag, string message)
		{
			if (errorHandle == null)
			{
				errorHandle = bindLogMethod("e");
			}
			return errorHandle.Invoke(tag, message);
		}

		internal static int logVerbose(string tag, string message)
		{
			if (verboseHandle == null)
			{
				verboseHandle = bindLogMethod("v");
			}
			return verboseHandle.Invoke(tag, message);
		}

		private sealed class AndroidLogProviderCallerId : CallerID
		{
			internal AndroidLogProviderCallerId()
			{
			}
		}
	}
}
