/*
 * Acts as a non-blocking lock flag: tryLock succeeds only when it swaps 0 to 1, and release swaps
 * 1 back to 0.
 */
namespace valmebex.mitavik
{
	public class AtomicMutex : java.lang.Object
	{
		private AtomicInteger __lock;

		public virtual bool tryLock()
		{
			return __lock.compareAndSwap(0, 1) == 0;
		}

		public virtual void release()
		{
			__lock.compareAndSwap(1, 0);
		}

		public AtomicMutex()
		{
			__lock = new AtomicInteger(0);
		}

		public virtual bool getIsLocked()
		{
			return __lock.getValue() == 1;
		}
	}
}
