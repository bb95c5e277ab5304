/*
 * Calls a callback repeatedly at a fixed millisecond interval on a dedicated ManagedThread. start
 * creates and starts that thread under __lock; stop raises a volatile cancel flag and, when asked
 * to wait, polls every 10 ms until the loop has cleared the running flag. stopAsync runs
 * stop(true) on the shared dispatch pool and resolves a promise when it finishes. The loop keeps
 * its own schedule from a stopwatch, so late ticks run back to back to catch up.
 */
using System;
using IKVM.Runtime;
using valmebex.mitavik;

namespace valmebex
{
	namespace mitavik
	{
		public class ManagedTimer : java.lang.Object
		{
        /// <summary>
        /// Empty; calling it forces the static constructor to run, which sets up the logger.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void ensureInitialized()
        {
        }

			private IAction0 __callback;
			
			private java.lang.Object __lock;
			
			private static valmebex.mitavik.ILog __log;
			
			/// <summary>
			/// Volatile so the loop thread sees requests from stop and start; the loop re-checks it
			/// under __lock before clearing the running flag.
			/// </summary>
			private volatile bool __requestCancel;
			
			private valmebex.mitavik.ManagedThread __thread;
			
			public virtual bool stop()
			{
				return this.stop(true);
			}

public ManagedTimer(int interval, IAction0 callback)
			{
				__thread = null;
				__requestCancel = false;
				System.Threading.Thread.MemoryBarrier();
				__lock = new java.lang.Object();
				__callback = null;
				// A null callback throws before the interval is stored.
				if (callback == null)
				{
					java.lang.Exception ex = new java.lang.Exception("Callback cannot be null.");
					throw new java.lang.RuntimeException(ex);
				}
				setInterval(interval);
				__callback = callback;
			}

public virtual bool start()
			{
				lock (__lock){
					// Clearing the flag first means a start that arrives while a stop is still
					// waiting cancels that stop, and because running is still true it returns
					// false and the existing thread keeps going.
					__requestCancel = false;
					System.Threading.Thread.MemoryBarrier();
					if (getRunning())
					{
						return false;
					}
					setRunning(true);
					__thread = new ManagedThread(new valmebex.mitavik.ManagedTimer.InnerLoopAction(this));
					__thread.start();
					return true;
				}
			}

public virtual valmebex.mitavik.Future stopAsync()
			{
				Promise promise = new Promise();
				try
				{
					doStopAsync(promise);
				}
				catch (System.Exception __e)
				{
					java.lang.Exception __ex = ByteCodeHelper.MapException<java.lang.Exception>(__e, ByteCodeHelper.MapFlags.None);
					if (__ex == null)
					{
						throw ;
					}
					java.lang.Exception ex = __ex;
					promise.reject(ex);
				}
				return promise;
			}

public virtual bool stop(bool waitForStop)
			{
				bool b = waitForStop;
				lock (__lock){
					if (!getRunning())
					{
						return false;
					}
					__requestCancel = true;
					System.Threading.Thread.MemoryBarrier();
				}
				
				if (b)
				{
					while (true)
					{
						int i;
						lock (__lock){
							// Stop waiting once the loop has cleared running, or once a start has
							// withdrawn the cancel request.
							i = getRunning() && __requestCancel ? (int) 0 : (int) 1;
						}
						if (i != 0)
						{
							break;
						}
						ManagedThread.sleep(10);
					}
				}
				return true;
			}

private void  innerLoop(ManagedThread thread)
			{
				ManagedStopwatch stopwatch = new valmebex.mitavik.ManagedStopwatch();
				long lastTickMs = (long) 0;
				stopwatch.start();
				while (true)
				{
					thread.loopBegin();
					int innerInterval = this.getInterval();
					// Time since the last scheduled tick, not since the last callback, so the
					// schedule does not drift with callback duration.
					int elapsedMs = (int) (stopwatch.getElapsedMilliseconds() - lastTickMs);
					while (elapsedMs >= innerInterval)
					{
						if (__requestCancel)
						{
							lock (__lock){
								if (__requestCancel)
								{
									setRunning(false);
									// Leaves only the tick loop; the check below then returns.
									break;
								}
							}
						}
						setInTick(true);
						try
						{
							__callback.invoke();
						}
						catch (System.Exception __e)
						{
							java.lang.Exception __ex = ByteCodeHelper.MapException<java.lang.Exception>(__e, ByteCodeHelper.MapFlags.None);
							if (__ex == null)
							{
								throw ;
							}
							java.lang.Exception ex = __ex;
							// A failing callback is logged and the schedule continues.
							__log.error("Unhandled error during timer callback.", ex);
						}
						setInTick(false);
						// Example with interval 100: elapsed 250 from lastTickMs 0 runs a tick
						// (lastTickMs 100, elapsed 150), another (200, 50), then exits with 50.
						lastTickMs += innerInterval;
						elapsedMs = (int) (stopwatch.getElapsedMilliseconds() - lastTickMs);
					}
					if (__requestCancel)
					{
						lock (__lock){
							if (__requestCancel)
							{
								setRunning(false);
								return;
							}
						}
					}
					int sleepMs = innerInterval - elapsedMs;
					// Continuing that example, 100 - 50 = 50 is not above 50, so it sleeps 1 ms
					// and checks again; longer gaps sleep the full remainder.
					if (sleepMs > (int) 50)
					{
						ManagedThread.sleep(sleepMs);
					}
					else
					{
						if (sleepMs > (int) 0)
						{
							ManagedThread.sleep((int) 1);
						}
					}
					thread.loopEnd();
				}
			}

			private int _interval;

private void  setInterval(int value)
			{
				_interval = value;
			}

			public virtual int getInterval()
			{
				return _interval;
			}

private void  setRunning(bool value)
			{
				_running = value;
			}

private void  setInTick(bool value)
			{
				_inTick = value;
			}

			private bool _inTick;

			private bool _running;

			public virtual bool getRunning()
			{
				return _running;
			}

private void  doStopAsync(Promise promise)
			{
				// Exceptions thrown while dispatching reach stopAsync, which rejects the promise
				// with them.
				ManagedThread.dispatch(new valmebex.mitavik.ManagedTimer.StopAction(this, promise));
				return ;
			}

public virtual void  changeInterval(int newInterval)
			{
				lock (__lock){
					setInterval(newInterval);
				}
			}

			public virtual bool getInTick()
			{
				return _inTick;
			}

			public static int perSecondInterval(int timesPerSecond)
			{
				int a = 1000;
				int b = timesPerSecond;
				int c;
				if (timesPerSecond == -1)
				{
					// -1 gives -1000, the same as 1000 / -1; other values divide, e.g. 4 gives
					// 250, and 0 throws a divide-by-zero exception.
					c = -a;
				} else c = a/b;
				return c;
			}
			
static ManagedTimer()
			{
				{
					valmebex.mitavik.ManagedTimer.__log = Log.getLogger(ikvm.@internal.ClassLiteral<ManagedTimer>.Value);
				}
			}
			
			internal class StopAction : java.lang.Object, valmebex.mitavik.IAction0
			{
				internal Promise promise;

				internal ManagedTimer timer;

				internal StopAction(ManagedTimer enclosing_Renamed, Promise p)
				{
					this.timer = enclosing_Renamed;
					this.promise = p;
					return;
				}

public virtual void  invoke()
				{
					timer.stop(true);
					// Resolves after stop(true) returns, even when the timer was not running.
					promise.resolve(null);
				}
			}
			
			internal class InnerLoopAction : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
			{
				internal ManagedTimer timer;

				internal InnerLoopAction(ManagedTimer enclosing_Renamed)
				{
					this.timer = enclosing_Renamed;
					return;
				}

public virtual void  invoke(ManagedThread thread)
				{
					timer.innerLoop(thread);
				}

				public virtual System.String getId()
				{
					return "valmebex.mitavik.ManagedTimer.innerLoop";
				}

public virtual void  invoke(object obj)
				{
					// Untyped entry point; the cast throws if the argument is not a ManagedThread.
					invoke((ManagedThread) obj);
					return ;
				}
			}
		}
	}
}
