/*
 * Collects formatted log lines into an in-memory buffer and optionally forwards each line to a
 * callback. doLog formats an event with generateLogLine and passes it to writeLine, which appends
 * the line plus a newline and invokes the callback. A single lock guards the buffer and the
 * callback, so appends, reads, clears and callback swaps do not interleave. Setting a callback
 * first replays everything buffered so far to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using valmebex.mitavik;
using java.lang;

namespace valmebex.mitavik
{
	public class TextLogProvider : LogProvider
	{
		[global::IKVM.Attributes.Signature("Lfm/mitavik/IAction1<Ljava/lang/String;>;")]
		private global::valmebex.mitavik.IAction1 __callback;

		private global::java.lang.StringBuilder __text;

		/// <summary>
		/// Guards __text and __callback; Monitor is re-entrant, so a callback running under it may
		/// call getText or clear on the same thread.
		/// </summary>
		private object __textLock;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 117, 98, 110, 120, 105, 141, 112 })]
		private void writeLine(string text)
		{
			global::System.Object obj;
			Monitor.Enter(obj = __textLock);
			try
			{
				StringBuilderExtensions.append(__text, StringExtensions.concat(text, "\n"));
				if (__callback != null)
				{
					// The callback gets the line without the trailing newline and runs while the
					// lock is held, so other threads block until it returns.
					__callback.invoke(text);
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 119, 130, 105, 108, 108, 106 })]
		public TextLogProvider(global::valmebex.mitavik.LogLevel level)
		{
			__text = new global::java.lang.StringBuilder();
			__textLock = new global::java.lang.Object();
			base.setLevel(level);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 98, 110, 109, 108, 112 })]
		public virtual string clear()
		{
			global::System.Object obj;
			Monitor.Enter(obj = __textLock);
			string result;
			try
			{
				result = __text.toString();
				// A fresh builder replaces the old one, so the returned string holds exactly the
				// lines logged before this call.
				__text = new global::java.lang.StringBuilder();
			}
			finally
			{
				Monitor.Exit(obj);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 162, 112 })]
		protected internal override void doLog(global::valmebex.mitavik.LogEvent logEvent)
		{
			writeLine(generateLogLine(logEvent));
		}

		[global::IKVM.Attributes.Signature("()Lfm/mitavik/IAction1<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.LineNumberTable(45)]
		public virtual global::valmebex.mitavik.IAction1 getCallback()
		{
			return __callback;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 130, 110, 114 })]
		public virtual string getText()
		{
			global::System.Object obj;
			Monitor.Enter(obj = __textLock);
			try
			{
				return __text.toString();
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Ljava/lang/String;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 126, 130, 110, 109, 105, 110, 145, 136, 104, 112 })]
		public virtual void setCallback(global::valmebex.mitavik.IAction1 value)
		{
			global::System.Object obj;
			Monitor.Enter(obj = __textLock);
			try
			{
				string text = __text.toString();
				// A null value only clears the callback, and an empty buffer skips the replay.
				if (value != null && !StringExtensions.isNullOrEmpty(text))
				{
					if (global::java.lang.String.instancehelper_endsWith(text, "\n"))
					{
						// One trailing newline is trimmed, so a buffer of "a\nb\n" is delivered as
						// the single string "a\nb".
						text = StringExtensions.substring(text, 0, StringExtensions.getLength(text) - 1);
					}
					value.invoke(text);
				}
				__callback = value;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 121, 66, 110 })]
		public TextLogProvider()
			: this(global::valmebex.mitavik.LogLevel.Debug)
		{
		}
	}
}
