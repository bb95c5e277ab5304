/*
 * Counts down toward zero and completes a promise when it gets there, so waiters can block with
 * waitSync or continue asynchronously through waitAsync.
 */
using System;
using valmebex.mitavik;

namespace valmebex
{
	namespace mitavik
	{
		public class ManagedCountdownLatch : java.lang.Object
		{
			
			private AtomicInteger __counter;
			
			private Promise __waitPromise;

/// <summary>
/// Replaces both the counter and the promise, so waiters holding the earlier promise are not
/// affected by later counts.
/// </summary>
public virtual void  reset(int initialCount)
			{
				__counter = new AtomicInteger(initialCount);
				__waitPromise = new Promise();
			}

public virtual void  reset()
			{
				__counter = new AtomicInteger();
				__waitPromise = new Promise();
			}

public virtual int getCount()
			{
				return __counter.getValue();
			}

public virtual void  decrement()
			{
				// Only the step that lands exactly on zero resolves; from 1 a decrement gives 0
				// and resolves, further decrements go negative without resolving again.
				if (__counter.decrement() == 0)
				{
					__waitPromise.resolveAsync(null);
				}
			}

public ManagedCountdownLatch(int initialCount)
			{
				reset(initialCount);
				return;
			}

public ManagedCountdownLatch()
			{
				reset();
				return;
			}

public virtual void  setCount(int count)
			{
				// Adds count rather than assigning it; the promise resolves only if the sum is
				// exactly zero, e.g. a count of 3 plus -3.
				if (__counter.add(count) == 0)
				{
					__waitPromise.resolveAsync(null);
				}
			}

public override System.String toString()
			{
				return StringExtensions.format("Countdown Latch ({0})", IntegerExtensions.toString(java.lang.Integer.valueOf(getCount())));
			}

public virtual valmebex.mitavik.Future waitAsync()
			{
				if (__counter.getValue() <= 0)
				{
					return PromiseBase.resolveNow(null);
				}
				return __waitPromise;
			}

public virtual void  waitSync()
			{
				__waitPromise.waitForPromise();
				return ;
			}
		}
	}
}
