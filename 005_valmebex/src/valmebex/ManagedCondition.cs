/*
 * Wraps Java's wait and notify on the object itself, so one thread can halt until another pulses
 * it or a timeout passes. As Java requires, callers must hold this object's monitor around each
 * call.
 */
using IKVM.Attributes;
using java.lang;
using System;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class ManagedCondition : java.lang.Object
	{
		[LineNumberTable(new byte[]
		{
			159, 131, 66, 105
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void pulse()
		{
			// Wakes at most one thread halted on this object.
			java.lang.Object.instancehelper_notify(this);
		}

		[LineNumberTable(6), MethodImpl(MethodImplOptions.NoInlining)]
		public ManagedCondition()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 136, 162, 132, 196, 187, 35, 130
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void halt(int millisecondsTimeout)
		{
			// Java treats a zero timeout as waiting forever, so 0 becomes a 1 ms wait.
			if (millisecondsTimeout == 0)
			{
				millisecondsTimeout = 1;
			}
			try
			{
				// Interruption, a pulse and a timeout all return the same way, so callers should
				// recheck their condition.
				java.lang.Object.instancehelper_wait(this, (long)millisecondsTimeout);
			}
			catch (InterruptedException)
			{
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 139, 162, 185, 35, 130
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void halt()
		{
			try
			{
				// Waits with no timeout until pulse or pulseAll.
				java.lang.Object.instancehelper_wait(this);
			}
			catch (InterruptedException)
			{
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 129, 66, 105
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void pulseAll()
		{
			java.lang.Object.instancehelper_notifyAll(this);
		}
	}
}
