/*
 * Wraps a Java thread that, once started, calls a supplied loop action a single time with this
 * wrapper as its argument, and lets callers attach an arbitrary state object to the wrapper.
 * Static helpers sleep the current thread, ignoring interruption, and return the current thread's
 * numeric id as a decimal string. The loopBegin and loopEnd hooks are empty virtual methods that
 * loop code or subclasses may call or override.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using System;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class ManagedThread : java.lang.Object
	{
		private Thread thread;
		/// <summary>
		/// Opaque value stored and returned as is through setState and getState; nothing here reads
		/// it.
		/// </summary>
		private object state;
		[LineNumberTable(new byte[]
		{
			159, 121, 162, 223, 12, 227, 61, 162, 3, 98,
			135
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public static void sleep(int millisecondsTimeout)
		{
			try
			{
				try
				{
					// An interruption ends the sleep early and is silently swallowed; any other
					// Java exception is printed and also swallowed.
					Thread.sleep((long)millisecondsTimeout);
				}
				catch (InterruptedException)
				{
				}
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
		}


		[LineNumberTable(new byte[]
		{
			159, 135, 98, 107
		}), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(Lfm/SingleAction&lt;Lfm/ManagedThread;&gt;;)V</signature>
		public ManagedThread(SingleAction loop) : this(loop, false)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 129, 130, 110
		})]
		public virtual void start()
		{
			thread.start();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 133, 98, 105, 99, 99, 239, 72
		})]
		///<signature>(Lfm/SingleAction&lt;Lfm/ManagedThread;&gt;;Z)V</signature>
		public ManagedThread(SingleAction loop, bool shortLived)
		{
			// The wrapper is passed as both owner and target; run hands the target to the loop
			// action.
			thread = new LoopThread(this, loop, this);
		}

		[LineNumberTable(new byte[]
		{
			159, 139, 130, 104
		})]
		///<signature>(Ljava/lang/Object;)V</signature>
		public virtual void setState(object state)
		{
			this.state = state;
		}

		///<signature>()Ljava/lang/Object;</signature>
		[LineNumberTable(21)]
		public virtual object getState()
		{
			return state;
		}

		///<signature>()V</signature>
		[LineNumberTable(60)]
		public virtual void loopBegin()
		{
		}

		///<signature>()V</signature>
		[LineNumberTable(65)]
		public virtual void loopEnd()
		{
		}

		///<signature>()Z</signature>
		[LineNumberTable(72)]
		public virtual bool getIsBackground()
		{
			return true;
		}

		///<signature>(Z)V</signature>
		[LineNumberTable(79)]
		public virtual void setIsBackground(bool isBackground)
		{
		}

		[LineNumberTable(99), MethodImpl(MethodImplOptions.NoInlining)]
		public static string currentThreadId()
		{
			java.lang.Long l = new java.lang.Long(Thread.currentThread().getId());
			return l.toString();
		}

		internal class LoopThread : Thread
		{
			internal ManagedThread owner;
			internal SingleAction loop;
			internal ManagedThread target;

			[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(41)]
			internal LoopThread(ManagedThread owner, SingleAction loop, ManagedThread target)
			{
				this.owner = owner;
				this.loop = loop;
				this.target = target;
			}

			[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
			{
				159, 131, 66, 116
			})]
			public override void run()
			{
				// Runs once on the new thread; the thread ends when the action returns.
				loop.invoke(target);
			}
		}
	}
}
