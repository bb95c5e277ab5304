/*
 * Implements a chainable promise: each then or fail call creates a fresh Promise and hands it,
 * with two small adapter objects, to the inherited process method, so the new promise is settled
 * from this one's outcome. The nested adapters hold a target promise; when invoked they optionally
 * run a user callback and then call resolve or reject on that target, or, for function callbacks,
 * chain the returned Future into it. The static wrap methods run a callback at once and return a
 * settled promise, while wrapAsync hands the same work to ManagedThread.dispatch and returns
 * immediately. Callback exceptions are mapped to java.lang.Exception and become rejections.
 */
using System;

namespace valmebex.mitavik
{
    /**
     * Represents the result of an asynchronous operation.
     */
    public class Promise : PromiseBase
    {
        /**
         * Encapsulate an asynchronous operation.
         */
        public Promise() : base()
        {
        }

        [IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<Ljava/lang/Exception;Lfm/mitavik/Future<TT;>;>;Lfm/mitavik/Promise<TT;>;)Lfm/mitavik/Future<TT;>;")]
        private Future doFail(IFunction1 rejectFunction, Promise promise)
        {
            // A success passes straight through ResolveAction, so the chained promise gets the
            // same result. Only a rejection reaches the function, and the Future it returns
            // decides how the chained promise ends, which lets a handler recover from an error.
            process(promise, new ResolveAction(promise), new FunctionRejectAction(rejectFunction, promise));

            return promise;
        }

        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Ljava/lang/Exception;>;Lfm/mitavik/Promise<TT;>;)Lfm/mitavik/Future<TT;>;")]
        private Future doFail(IAction1 rejectAction, Promise promise)
        {
            // Here the reject callback only observes the error; ForwardingRejectAction still
            // rejects the chained promise with the same exception afterwards, so the failure keeps
            // moving down the chain.
            process(promise, new ResolveAction(promise), new ForwardingRejectAction(rejectAction, promise));

            return promise;
        }

        [IKVM.Attributes.Signature("<R:Ljava/lang/Object;>(Lfm/mitavik/IFunction1<TT;Lfm/mitavik/Future<TR;>;>;Lfm/mitavik/IAction1<Ljava/lang/Exception;>;Lfm/mitavik/Promise<TR;>;)Lfm/mitavik/Future<TR;>;")]
        private Future doThen(IFunction1 resolveFunction, IAction1 rejectAction, Promise promise)
        {
            // The resolve function maps the result to a new Future, and the chained promise
            // follows that Future's outcome; a rejection bypasses the function and is forwarded
            // unchanged after the optional rejectAction runs.
            process(promise, new FunctionResolveAction(resolveFunction, promise), new ForwardingRejectAction(rejectAction, promise));

            return promise;
        }

        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<TT;>;Lfm/mitavik/IAction1<Ljava/lang/Exception;>;Lfm/mitavik/Promise<TT;>;)Lfm/mitavik/Future<TT;>;")]
        private Future doThen(IAction1 resolveAction, IAction1 rejectAction, Promise promise)
        {
            // Both callbacks are side effects only: the chained promise is settled with the very
            // same value once the callback, if not null, has run. If a callback throws, the
            // adapter exits before its resolve or reject call.
            process(promise, new ForwardingResolveAction(resolveAction, promise), new ForwardingRejectAction(rejectAction, promise));

            return promise;
        }

        [IKVM.Attributes.Signature("<R:Ljava/lang/Object;>(Lfm/mitavik/Promise<TR;>;Lfm/mitavik/IFunction0<TR;>;)Lfm/mitavik/Future<TR;>;")]
        private static Future doWrapAsync(Promise promise, IFunction0 callbackFunction)
        {
            // The promise is returned without waiting for the dispatched action;
            // WrapFunctionAction settles it when ManagedThread runs it.
            ManagedThread.dispatch(new WrapFunctionAction(callbackFunction, promise));

            return promise;
        }

        [IKVM.Attributes.Signature("(Lfm/mitavik/Promise<Ljava/lang/Object;>;Lfm/mitavik/IAction0;)Lfm/mitavik/Future<Ljava/lang/Object;>;")]
        private static Future doWrapAsync(Promise promise, IAction0 callbackAction)
        {
            ManagedThread.dispatch(new WrapAction(callbackAction, promise));

            return promise;
        }

        /**
         * Registers callbacks to respond to a rejected operation.
         *
         * @param rejectFunction Callback that is passed the error of the encapsulated operation.
         */
        [IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<Ljava/lang/Exception;Lfm/mitavik/Future<TT;>;>;)Lfm/mitavik/Future<TT;>;")]
        public override Future fail(IFunction1 rejectFunction)
        {
            // A fresh Promise is created on each call, so every fail call yields its own
            // independent chain target.
            return doFail(rejectFunction, new Promise());
        }

        /**
         * Registers callbacks to respond to a rejected operation.
         *
         * @param rejectAction Callback that is passed the error of the encapsulated operation.
         */
        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Ljava/lang/Exception;>;)Lfm/mitavik/Future<TT;>;")]
        public override Future fail(IAction1 rejectAction)
        {
            // Unlike the function overload, the action cannot replace the error; the returned
            // promise rejects with the same exception.
            return doFail(rejectAction, new Promise());
        }

        /**
         * Encapsulate an asynchronous operation.
         *
         * @param callback Logic to execute asynchronously.
         */
        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction2<Lfm/mitavik/IAction1<TT;>;Lfm/mitavik/IAction1<Ljava/lang/Exception;>;>;)V")]
        public Promise(IAction2 callback) : this()
        {
            // Both adapters are bound to this instance, so the callback can keep them and settle
            // the promise after the constructor has returned.
            IAction1 resolveAction = new ResolveAction(this);

            IAction1 rejectAction = new RejectAction(this);

            // The callback runs synchronously inside the constructor, after this() has run the
            // base constructor. A null callback throws NullReferenceException here, and an
            // exception thrown by the callback propagates out of the constructor rather than
            // rejecting.
            callback.invoke(resolveAction, rejectAction);
        }

        /**
         * Registers callbacks to respond to a completed operation.
         *
         * @param resolveAction Callback that is passed the result of the encapsulated operation.
         */
        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<TT;>;)Lfm/mitavik/Future<TT;>;")]
        public override Future then(IAction1 resolveAction)
        {
            // A null reject action is accepted because ForwardingRejectAction skips a null
            // callback and still rejects the chained promise.
            return this.then(resolveAction, (IAction1)null);
        }

        /**
         * Registers callbacks to respond to a completed operation.
         *
         * @param resolveFunction Callback that is passed the result of the encapsulated operation.
         */
        [IKVM.Attributes.Signature("<R:Ljava/lang/Object;>(Lfm/mitavik/IFunction1<TT;Lfm/mitavik/Future<TR;>;>;)Lfm/mitavik/Future<TR;>;")]
        public override Future then(IFunction1 resolveFunction)
        {
            // Routes to the two-argument overload, which performs the null check on the resolve
            // function.
            return this.then(resolveFunction, (IAction1)null);
        }

        /**
         * Registers callbacks to respond to a completed operation.
         *
         * @param resolveFunction Callback that is passed the result of the encapsulated operation.
         * @param rejectAction Callback that is passed the error of the encapsulated operation.
         */
        [IKVM.Attributes.Signature("<R:Ljava/lang/Object;>(Lfm/mitavik/IFunction1<TT;Lfm/mitavik/Future<TR;>;>;Lfm/mitavik/IAction1<Ljava/lang/Exception;>;)Lfm/mitavik/Future<TR;>;")]
        public override Future then(IFunction1 resolveFunction, IAction1 rejectAction)
        {
            // A null function is refused up front because FunctionResolveAction calls it
            // unconditionally, whereas the action overload accepts null since
            // ForwardingResolveAction checks for it.
            if (resolveFunction == null)
                throw new java.lang.RuntimeException(new java.lang.Exception("Resolve function may not be null."));

            return doThen(resolveFunction, rejectAction, new Promise());
        }

        /**
         * Registers callbacks to respond to a completed operation.
         *
         * @param resolveAction Callback that is passed the result of the encapsulated operation.
         * @param rejectAction Callback that is passed the error of the encapsulated operation.
         */
        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<TT;>;Lfm/mitavik/IAction1<Ljava/lang/Exception;>;)Lfm/mitavik/Future<TT;>;")]
        public override Future then(IAction1 resolveAction, IAction1 rejectAction)
        {
            // resolveAction may be null here; the chained promise then simply receives the same
            // result.
            return doThen(resolveAction, rejectAction, new Promise());
        }

        /**
         * Create a completed promise that has a result.
         *
         * @param callbackFunction Logic to execute.
         */
        [IKVM.Attributes.Signature("<R:Ljava/lang/Object;>(Lfm/mitavik/IFunction0<TR;>;)Lfm/mitavik/Future<TR;>;")]
        public static Future wrap(IFunction0 callbackFunction)
        {
            Promise promise = new Promise();

            try
            {
                // A null function resolves with null instead of failing. Because resolve sits
                // inside the try, an exception thrown by resolve itself is also turned into a
                // rejection.
                if (callbackFunction == null)
                    promise.resolve(null);
                else
                    promise.resolve(callbackFunction.invoke());
            }
            catch (System.Exception ex)
            {
                // mapException gives the Java view of a .NET exception. A result that is not a
                // java.lang.Exception, such as a java.lang.Error, which is a Throwable but not an
                // Exception, is rethrown with throw, keeping the original stack, instead of
                // rejecting.
                java.lang.Exception javaEx = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (javaEx == null)
                    throw;
                promise.reject(javaEx);
            }

            return promise;
        }

        /**
         * Create a completed promise.
         *
         * @param callbackAction Logic to execute.
         */
        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction0;)Lfm/mitavik/Future<Ljava/lang/Object;>;")]
        public static Future wrap(IAction0 callbackAction)
        {
            Promise promise = new Promise();

            try
            {
                if (callbackAction != null)
                    callbackAction.invoke();

                // Resolution happens only after the action returns normally, and always with null
                // because an action has no result; a null action yields an immediately resolved
                // promise.
                promise.resolve(null);
            }
            catch (System.Exception ex)
            {
                // Same mapping rule as the function overload: only java.lang.Exception values
                // reject, and anything else is rethrown to the caller of wrap.
                java.lang.Exception javaEx = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (javaEx == null)
                    throw;
                promise.reject(javaEx);
            }

            return promise;
        }

        /**
         * Create a potentially incomplete promise with a result.
         *
         * @param callbackFunction Logic to execute asynchronously.
         */
        [IKVM.Attributes.Signature("<R:Ljava/lang/Object;>(Lfm/mitavik/IFunction0<TR;>;)Lfm/mitavik/Future<TR;>;")]
        public static Future wrapAsync(IFunction0 callbackFunction)
        {
            // Example: wrapAsync(f) returns an unsettled promise at once. When the dispatched
            // WrapFunctionAction later runs and f returns 5, the promise resolves with 5; if f
            // throws a Java exception, the promise rejects with it.
            return doWrapAsync(new Promise(), callbackFunction);
        }

        /**
         * Create a potentially incomplete promise.
         *
         * @param callbackAction Logic to execute asynchronously.
         */
        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction0;)Lfm/mitavik/Future<Ljava/lang/Object;>;")]
        public static Future wrapAsync(IAction0 callbackAction)
        {
            // When and on which thread the action runs is decided by ManagedThread.dispatch; this
            // method only creates the target promise.
            return doWrapAsync(new Promise(), callbackAction);
        }

        /// <summary>
        /// Adapter that resolves the bound promise with whatever it receives, used both as a
        /// pass-through in chains and as the resolver handed to user callbacks.
        /// </summary>
        internal class ResolveAction : java.lang.Object, IAction1
        {
            internal Promise promise;

            internal ResolveAction(Promise promise)
            {
                this.promise = promise;
            }

            public virtual void invoke(object result)
            {
                promise.resolve(result);
            }
        }

        /// <summary>
        /// Reject counterpart of ResolveAction. The object overload casts to java.lang.Exception,
        /// so a null argument rejects with null and a non-exception argument throws
        /// InvalidCastException before reject is called.
        /// </summary>
        internal class RejectAction : java.lang.Object, IAction1
        {
            internal Promise promise;

            internal RejectAction(Promise promise)
            {
                this.promise = promise;
            }

            public virtual void invoke(java.lang.Exception ex)
            {
                promise.reject(ex);
            }

            public virtual void invoke(object obj)
            {
                invoke((java.lang.Exception)obj);
            }
        }

        /// <summary>
        /// Runs the optional user resolve callback for its side effect, then resolves the chained
        /// promise with the unchanged result.
        /// </summary>
        internal class ForwardingResolveAction : java.lang.Object, IAction1
        {
            internal IAction1 resolveAction;
            internal Promise promise;

            internal ForwardingResolveAction(IAction1 resolveAction, Promise promise)
            {
                this.resolveAction = resolveAction;
                this.promise = promise;
            }

            public virtual void invoke(object result)
            {
                if (resolveAction != null)
                    resolveAction.invoke(result);

                promise.resolve(result);
            }
        }

        /// <summary>
        /// Lets the user observe an error without handling it: the optional callback runs first,
        /// then the chained promise is rejected with the same exception.
        /// </summary>
        internal class ForwardingRejectAction : java.lang.Object, IAction1
        {
            internal IAction1 rejectAction;
            internal Promise promise;

            internal ForwardingRejectAction(IAction1 rejectAction, Promise promise)
            {
                this.rejectAction = rejectAction;
                this.promise = promise;
            }

            public virtual void invoke(java.lang.Exception ex)
            {
                if (rejectAction != null)
                    rejectAction.invoke(ex);

                promise.reject(ex);
            }

            public virtual void invoke(object obj)
            {
                invoke((java.lang.Exception)obj);
            }
        }

        /// <summary>
        /// Adapter for then with a function. The function turns the result into a new Future, and
        /// the ResolveAction and RejectAction attached to that Future copy its eventual outcome
        /// into the chained promise, flattening nested futures.
        /// </summary>
        internal class FunctionResolveAction : java.lang.Object, IAction1
        {
            internal IFunction1 resolveFunction;
            internal Promise promise;

            internal FunctionResolveAction(IFunction1 resolveFunction, Promise promise)
            {
                this.resolveFunction = resolveFunction;
                this.promise = promise;
            }

            public virtual void invoke(object result)
            {
                Future f = (Future)resolveFunction.invoke(result);
                // A null return is only logged; this adapter then never calls resolve or reject on
                // the chained promise. An exception from the function propagates out of invoke.
                if (f == null)
                    Log.error("Resolve function may not return null.");
                else
                {
                    f.then(new ResolveAction(promise), new RejectAction(promise));
                }
            }
        }

        /// <summary>
        /// Recovery adapter for fail with a function: the error goes in, and the returned Future,
        /// which may succeed, decides the chained promise's outcome.
        /// </summary>
        internal class FunctionRejectAction : java.lang.Object, IAction1
        {
            internal IFunction1 rejectFunction;
            internal Promise promise;

            internal FunctionRejectAction(IFunction1 rejectFunction, Promise promise)
            {
                this.rejectFunction = rejectFunction;
                this.promise = promise;
            }

            public virtual void invoke(java.lang.Exception ex)
            {
                Future f = (Future)rejectFunction.invoke(ex);
                // As in FunctionResolveAction, a null Future is only logged, and this adapter
                // leaves the chained promise unsettled.
                if (f == null)
                    Log.error("Reject function may be return null.");
                else
                {
                    f.then(new ResolveAction(promise), new RejectAction(promise));
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((java.lang.Exception)obj);
            }
        }

        /// <summary>
        /// Deferred form of wrap(IFunction0) that holds the callback and the target promise until
        /// ManagedThread invokes it.
        /// </summary>
        internal sealed class WrapFunctionAction : java.lang.Object, IAction0
        {
            internal IFunction0 callbackFunction;
            internal Promise promise;

            internal WrapFunctionAction(IFunction0 callbackFunction, Promise promise)
            {
                this.callbackFunction = callbackFunction;
                this.promise = promise;
            }

            public void invoke()
            {
                try
                {
                    if (callbackFunction == null)
                        promise.resolve(null);
                    else
                        promise.resolve(callbackFunction.invoke());
                }
                catch (System.Exception ex)
                {
                    // An exception that does not map to java.lang.Exception is rethrown out of
                    // invoke into the dispatcher, and this adapter does not settle the promise.
                    java.lang.Exception javaEx = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                    if (javaEx == null)
                        throw;
                    promise.reject(javaEx);
                }
            }
        }

        /// <summary>
        /// Deferred form of wrap(IAction0); it resolves with null once the action completes.
        /// </summary>
        internal sealed class WrapAction : java.lang.Object, IAction0
        {
            internal IAction0 callbackAction;
            internal Promise promise;

            internal WrapAction(IAction0 callbackAction, Promise promise)
            {
                this.callbackAction = callbackAction;
                this.promise = promise;
            }

            public void invoke()
            {
                try
                {
                    if (callbackAction != null)
                        callbackAction.invoke();

                    // Placed after the action so that a throwing action leads to reject instead of
                    // resolve; with no action, the promise resolves with null as soon as it is
                    // invoked.
                    promise.resolve(null);
                }
                catch (System.Exception ex)
                {
                    java.lang.Exception javaEx = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                    if (javaEx == null)
                        throw;
                    promise.reject(javaEx);
                }
            }
        }
    }
}
