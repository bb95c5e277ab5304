/*
 * Exposes a reentrant lock from the Java concurrency library through lock and unlock; the same
 * thread may lock repeatedly but must unlock once per lock call.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class ManagedLock : java.lang.Object
	{
		///<signature>Ljava/util/concurrent/locks/Lock;</signature>
		protected internal java.util.concurrent.locks.Lock _lock;
		[LineNumberTable(new byte[]
		{
			159, 140, 66, 137
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public ManagedLock()
		{
			_lock = new java.util.concurrent.locks.ReentrantLock();
		}

		[LineNumberTable(new byte[]
		{
			159, 138, 98, 110
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void @lock()
		{
			_lock.@lock();
		}

		///<signature>()V</signature>
		[LineNumberTable(new byte[]
		{
			159, 136, 98, 110
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unlock()
		{
			// Throws if the calling thread does not hold the lock.
			_lock.unlock();
		}
	}
}
