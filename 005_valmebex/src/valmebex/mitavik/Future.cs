/*
 * Future adds blocking waits on top of abstract continuation hooks (the then and fail overloads)
 * that subclasses implement. To wait, the caller registers a resolved and a rejected action
 * through then(IAction1, IAction1); both pulse one shared ManagedCondition while holding its
 * monitor. The waiting thread takes the same monitor, checks whether the state is still pending,
 * and only then halts. waitForResult adds one more step: after the wait it rethrows any stored
 * exception, or else returns the stored result.
 */
namespace valmebex.mitavik
{
    using IKVM.Attributes;
    using java.lang;
    using System = global::System;
    using System.Threading;

    [Signature("<T:Ljava/lang/Object;>Lfm/mitavik/FutureBase<TT;>;")]
    public abstract class Future : FutureBase
    {
        public abstract Future then(IFunction1 @if, IAction1 ia);
        public abstract Future then(IAction1 ia1, IAction1 ia2);
        public abstract Future then(IAction1 ia);
        public abstract Future fail(IAction1 ia);
        public abstract Future fail(IFunction1 @if);
        public abstract Future then(IFunction1 @if);

        protected internal Future()
        {
        }

        public virtual void waitForPromise()
        {
            // -1 is the value doWait treats as "no timeout".
            this.waitForPromise(-1);
        }

        public virtual void waitForPromise(int millisecondsTimeout)
        {
            this.doWait(new ManagedCondition(), millisecondsTimeout);
        }

        private void doWait(ManagedCondition condition, int millisecondsTimeout)
        {
            // The actions are registered before the lock is taken. Each action needs this same
            // monitor to pulse, so a pulse cannot slip in between the pending check below and the
            // halt.
            this.then(new ResolvedAction(this, condition), new RejectedAction(this, condition));
            ManagedCondition monitorObject = condition;
            Monitor.Enter(condition);
            try
            {
                // If the future is already resolved or rejected, the method returns at once
                // without halting.
                if (Global.equals(this.getState(), FutureState.pendingState))
                {
                    if (millisecondsTimeout == -1)
                    {
                        // With no timeout, the wait ends only when one of the registered actions
                        // pulses.
                        condition.halt();
                        return;
                    }
                    // A false return from the timed halt means the time ran out before any pulse
                    // arrived.
                    if (!condition.halt(millisecondsTimeout))
                    {
                        Exception t = new Exception("Operation timed out.");
                        throw new RuntimeException(t);
                    }
                }
            }
            finally
            {
                Monitor.Exit(monitorObject);
            }
        }

        public virtual object waitForResult()
        {
            return this.waitForResult(-1);
        }

        public virtual object waitForResult(int millisecondsTimeout)
        {
            return this.doWaitForResult(millisecondsTimeout);
        }

        private object doWaitForResult(int millisecondsTimeout)
        {
            this.waitForPromise(millisecondsTimeout);
            // A stored exception takes precedence: the result is returned only when no exception
            // is set.
            if (base.getException() != null)
            {
                Exception t = base.getException();
                throw new RuntimeException(t);
            }
            return base.getResult();
        }

        /// <summary>
        /// ResolvedAction ignores the resolved value and only wakes the waiter in doWait.
        /// </summary>
        internal class ResolvedAction : Object, IAction1
        {
            internal ManagedCondition condition;
            internal Future future;

            internal ResolvedAction(Future future, ManagedCondition condition)
            {
                this.future = future;
                this.condition = condition;
            }

            public virtual void invoke(object o)
            {
                ManagedCondition monitorObject = this.condition;
                Monitor.Enter(monitorObject);
                try
                {
                    this.condition.pulse();
                }
                finally
                {
                    Monitor.Exit(monitorObject);
                }
            }
        }

        internal class RejectedAction : Object, IAction1
        {
            internal ManagedCondition condition;
            internal Future future;

            internal RejectedAction(Future future, ManagedCondition condition)
            {
                this.future = future;
                this.condition = condition;
            }

            public virtual void invoke(Exception ex)
            {
                ManagedCondition monitorObject = this.condition;
                Monitor.Enter(monitorObject);
                try
                {
                    this.condition.pulse();
                }
                finally
                {
                    Monitor.Exit(monitorObject);
                }
            }

            /// <summary>
            /// This is the IAction1 entry point. It casts the argument to java.lang.Exception and
            /// forwards it to the typed overload.
            /// </summary>
            public virtual void invoke(object obj)
            {
                this.invoke((Exception) obj);
            }
        }
    }
}
