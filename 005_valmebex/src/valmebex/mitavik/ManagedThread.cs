/*
 * Runs a loop action on its own daemon thread, passing this wrapper into the action, and offers
 * static helpers: a sleep that turns interruption into a RuntimeException, the current thread id,
 * and dispatch of one-off actions to a shared cached thread pool created by the static
 * constructor.
 */
using System;
using IKVM.Runtime;
using valmebex.mitavik;

namespace valmebex
{
	namespace mitavik
	{
		public class ManagedThread : java.lang.Object
		{
			// Runs the static initializer (callers call it before starting a thread).
			public static void ensureInitialized()
			{
			}

			private java.lang.Thread thread;

			private static java.util.concurrent.ExecutorService exec;

public static void  sleep(int millisecondsTimeout)
			{
				try
				{
					java.lang.Thread.sleep(millisecondsTimeout);
				}
				catch (System.Exception __e)
				{
					// Mapping to a Java exception lets InterruptedException be wrapped; if no
					// mapping is produced the original exception is rethrown untouched.
					java.lang.Exception __ex = ByteCodeHelper.MapException<java.lang.Exception>(__e, ByteCodeHelper.MapFlags.None);
					if (__ex == null)
					{
						throw ;
					}
					java.lang.Exception ex = __ex;
					throw new java.lang.RuntimeException(ex);
				}
			}

public static long getCurrentThreadId()
			{
				return java.lang.Thread.currentThread().getId();
			}

public virtual void  start()
			{
				thread.start();
				return ;
			}

public ManagedThread(valmebex.mitavik.IAction1 loop)
			{
				ManagedThread self = this;
				thread = new ManagedThread.LoopThread(this, loop, self);
				// Daemon status means this thread alone does not keep the JVM running.
				thread.setDaemon(true);
				return;
			}

			public virtual void  loopBegin()
			{
			}

			public virtual void  loopEnd()
			{
			}

public static void  dispatch(valmebex.mitavik.IAction0 action)
			{
				// The Future returned by submit is not kept, so nothing here observes the action's
				// result or exceptions.
				ManagedThread.exec.submit(new ManagedThread.DispatchTask(action));
			}

			static ManagedThread()
			{
				ManagedThread.exec = java.util.concurrent.Executors.newCachedThreadPool();
			}
			
			internal class LoopThread : java.lang.Thread
			{
				internal valmebex.mitavik.IAction1 loop;

				internal ManagedThread mt;

				internal ManagedThread enclosing;

internal LoopThread(ManagedThread enclosing_Renamed, valmebex.mitavik.IAction1 ia, ManagedThread mt)
				{
					this.enclosing = enclosing_Renamed;
					this.loop = ia;
					this.mt = mt;
					return;
				}

public override void  run()
				{
					// Runs once; the thread ends when the loop action returns.
					loop.invoke(mt);
					return;
				}
			}
			
			internal sealed class DispatchTask : java.lang.Object, java.lang.Runnable
			{
				internal valmebex.mitavik.IAction0 action;

				internal DispatchTask(valmebex.mitavik.IAction0 ia)
				{
					this.action = ia;
					return;
				}

public void  run()
				{
					action.invoke();
					return;
				}
			}
		}
	}
}
