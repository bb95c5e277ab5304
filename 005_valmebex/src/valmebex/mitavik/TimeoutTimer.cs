using System;
using System.Runtime.CompilerServices;
using System.Threading;
using valmebex.mitavik;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
	/// <summary>
	/// One-shot timer: start runs callback(state) once after the timeout, and stop cancels a
	/// pending run.
	/// </summary>
	public class TimeoutTimer : global::java.lang.Object, ITimeoutTimer
	{
		private global::java.util.Timer timer;

		private object timerLock;

		[global::IKVM.Attributes.Signature("Lfm/mitavik/IAction1<Ljava/lang/Object;>;")]
		private global::valmebex.mitavik.IAction1 callback;

		private object state;

		private int currentTimeout;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Ljava/lang/Object;>;Ljava/lang/Object;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 130, 233, 58, 236, 75, 232, 60, 104, 104 })]
		public TimeoutTimer(global::valmebex.mitavik.IAction1 callback, object state)
		{
			timerLock = new global::java.lang.Object();
			currentTimeout = 0;
			this.callback = callback;
			this.state = state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 162, 142, 137, 177, 136, 138, 108, 244, 72, 112 })]
		public virtual void start(int timeout)
		{
			global::System.Object obj;
			Monitor.Enter(obj = timerLock);
			try
			{
				// Only one run may be pending at a time. Call stop, or let the run fire, before
				// starting again.
				if (timer != null)
				{
					string value = "Timer is currently active.";
					throw new global::java.lang.RuntimeException(value);
				}
				// The raw timeout is kept before clamping. A negative timeout is scheduled with a
				// delay of 0, and timerCallback then clears the timer but skips the callback.
				currentTimeout = timeout;
				timeout = MathAssistant.max(0, timeout);
				// Each start creates a new java.util.Timer; cancel in stop ends it.
				timer = new global::java.util.Timer();
				timer.schedule(new global::valmebex.mitavik.TimeoutTimer.StartTimerTask(this), (long)timeout);
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 66, 142, 137, 171, 108, 104, 110 })]
		public virtual bool stop()
		{
			global::System.Object obj;
			Monitor.Enter(obj = timerLock);
			try
			{
				if (timer == null)
				{
					return false;
				}
				timer.cancel();
				timer = null;
				return true;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(5)]
		internal static void accessTimerCallback(global::valmebex.mitavik.TimeoutTimer x0)
		{
			// Lets the nested task reach the private timerCallback.
			x0.timerCallback();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 127, 162, 142, 146, 137, 178, 112 })]
		private void timerCallback()
		{
			global::System.Object obj;
			Monitor.Enter(obj = timerLock);
			try
			{
				// stop() returns false if stop was already called, which keeps a cancelled run
				// from invoking the callback. The lock is re-entrant, so calling stop here while
				// holding it is fine. It runs first so a negative timeout still clears the timer.
				// The callback runs on the timer's thread with the timer already cleared, so it
				// may call start again.
				if (stop() && currentTimeout >= 0 && callback != null)
				{
					callback.invoke(state);
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		[SpecialName]
		[global::IKVM.Attributes.EnclosingMethod(null, "start", "(I)V")]
		internal class StartTimerTask : global::java.util.TimerTask
		{
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
			internal global::valmebex.mitavik.TimeoutTimer outer;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(36)]
			internal StartTimerTask(global::valmebex.mitavik.TimeoutTimer a)
			{
				outer = a;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 162, 110 })]
			public override void run()
			{
				global::valmebex.mitavik.TimeoutTimer.accessTimerCallback(outer);
			}
		}
	}
}
