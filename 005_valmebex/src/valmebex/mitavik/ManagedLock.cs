/*
 * Same reentrant-lock wrapper as the other ManagedLock, exposing lock and unlock; each unlock must
 * come from the holding thread.
 */
using System;

namespace valmebex
{
	namespace mitavik
	{
		public class ManagedLock : java.lang.Object
		{
			
			protected internal java.util.concurrent.locks.Lock _lock;

public ManagedLock()
			{
				_lock = new java.util.concurrent.locks.ReentrantLock();
			}

public virtual void  @lock()
			{
				_lock.@lock();
				return ;
			}

public virtual void  unlock()
			{
				_lock.unlock();
				return ;
			}
		}
	}
}
