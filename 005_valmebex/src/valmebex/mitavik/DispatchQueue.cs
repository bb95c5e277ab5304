/*
 * Runs every enqueued item through a caller-supplied handler on one background worker thread, so
 * items are handled one at a time. Either an IAction1 or an IFunction1 is given at construction,
 * and the other stays null. enqueue bumps a shared counter and submits a DispatchTask. Each task
 * lowers the counter when it starts, then calls whichever handler was set.
 */
using System;

using j = java;
using ji = java.io;
using jn = java.net;
using jt = java.text;
using jtc = java.util.concurrent;

namespace valmebex.mitavik
{
    /**
     * A queue created with an action MitaVik will wait for items to be sent to it and will dispatch them asynchronously one by one.
     * 
     * @param <T> The type of item to expect in the queue.
     */
    [IKVM.Attributes.Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class DispatchQueue : j.lang.Object
    {
        /// <summary>
        /// A fixed pool with one thread runs submitted tasks one after another in the order submit
        /// received them.
        /// </summary>
        private j.util.concurrent.ExecutorService _executor;
        [IKVM.Attributes.Signature("Lfm/mitavik/IAction1<TT;>;")]
        private IAction1 _action;
        [IKVM.Attributes.Signature("Lfm/mitavik/IFunction1<TT;Lfm/mitavik/Future<Ljava/lang/Object;>;>;")]
        private IFunction1 _func;
        /// <summary>
        /// Counts items submitted but not yet started. Example: three quick enqueues give 3, and it
        /// drops to 2 as soon as the first task begins running.
        /// </summary>
        private AtomicLong _queueCount;

        /**
         * Adds an item to the queue.
         * @param item The item to add 
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(TT;)V")]
        [IKVM.Attributes.LineNumberTable(52)]
        public virtual void enqueue(object item)
        {
            // The counter is raised before submitting, so a task that starts at once can never
            // push it below the number still waiting.
            _queueCount.increment();
            _executor.submit((j.lang.Runnable) new DispatchQueue.DispatchTask(this, item));
        }

        /**
         * Creates a new queue with an action.
         * @param action The action to use.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<TT;>;)V")]
        [IKVM.Attributes.LineNumberTable(42)]
        public DispatchQueue(IAction1 action)
        {
            _action = action;
            _queueCount = new AtomicLong();
            _executor = j.util.concurrent.Executors.newFixedThreadPool(1);
        }

        /// <summary>
        /// Static accessor that lets the nested DispatchTask read the private counter of its owning
        /// queue.
        /// </summary>
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTable(5)]
        internal static AtomicLong accessQueueCount(DispatchQueue x0)
        {
            return x0._queueCount;
        }

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTable(5)]
        internal static IAction1 accessAction(DispatchQueue x0)
        {
            return x0._action;
        }

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTable(5)]
        internal static IFunction1 accessFunc(DispatchQueue x0)
        {
            return x0._func;
        }

        /**
         * Gets the number of items in the queue.
         * @return The number of items in the queue.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(14)]
        public virtual long getQueueCount()
        {
            return _queueCount.getValue();
        }

        /**
         * Creates a new queue with a function.
         * @param func THe function to use.
         */
        [IKVM.Attributes.LineNumberTable(46)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Lfm/mitavik/Future<Ljava/lang/Object;>;>;)V")]
        public DispatchQueue(IFunction1 func)
        {
            // Only _func is set, so _action stays null, which is how run picks the function path.
            _func = func;
            _queueCount = new AtomicLong();
            _executor = j.util.concurrent.Executors.newFixedThreadPool(1);
        }

        [System.Runtime.CompilerServices.SpecialName, IKVM.Attributes.EnclosingMethod("fm.mitavik.DispatchQueue", "enqueue", "(Ljava.lang.Object;)V")]
        internal class DispatchTask : j.lang.Object, j.lang.Runnable
        {
            /// <summary>
            /// Bound once in the constructor, this is the item handed to the handler when the task
            /// runs.
            /// </summary>
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal object item;
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal DispatchQueue queue;

            [IKVM.Attributes.LineNumberTable(35)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal DispatchTask(DispatchQueue a, object obj)
            {
                queue = a;
                this.item = obj;
            }

            [IKVM.Attributes.LineNumberTable(
                new byte[] {
                    159, 133, 130, 114, 142, 217, 159, 4
                })]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public virtual void run()
            {
                // The decrement happens before the handler runs, so the item being processed is no
                // longer counted.
                DispatchQueue.accessQueueCount(queue).decrement();
                // A non-null action wins; otherwise the function is called, and waitForPromise is
                // called on the returned Future before run returns, so the single worker thread
                // takes no next item until that call returns.
                if (DispatchQueue.accessAction(queue) != null)
                {
                    DispatchQueue.accessAction(queue).invoke(item);
                }
                else
                {
                    ((Future) DispatchQueue.accessFunc(queue).invoke(item)).waitForPromise();
                }
            }
        }
    }
}
