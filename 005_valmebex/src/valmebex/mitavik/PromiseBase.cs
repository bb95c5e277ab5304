/*
 * Implements a promise that settles once: resolve or reject moves the state out of Pending under a
 * lock, then runs the queued callbacks after the lock is released. Chaining goes through process,
 * which either runs a callback at once when the promise has settled or queues it, together with a
 * chained promise, in parallel lists. Each callback runs inside raiseResolve or raiseReject, which
 * turn an exception thrown by the callback into a rejection of its paired promise. Static helpers
 * build promises that are already settled, wrap callbacks that return promises, and combine
 * futures with all, which counts resolutions down through doAll.
 */
namespace valmebex.mitavik
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using IKVM.Attributes;
    using java.lang;
    using System = global::System;
    using java.util;
    using Ros = IKVM.Runtime.ByteCodeHelper;
    using valmebex;
    using valmebex.mitavik;

    /// <summary>
    /// Represents a promise which implements the <a href="http://promisesaplus.com/">Promises/A+</a>
    /// specification.
    /// </summary>
    [Implements(new string[] { "fm.mitavik.IPromise" })]
    [Signature("<T:Ljava/lang/Object;>Lfm/mitavik/Future<TT;>;Lfm/mitavik/IPromise;")]
    public abstract class PromiseBase : Future, IPromise
    {
        // Identifier set once in the constructor and returned by getId.
        private string __id;

        // Chained promises to notify on rejection; the entry at index i pairs with the callback at
        // index i in __pendingRejects, because addReject always appends to both lists together.
        [Signature("Ljava/util/ArrayList<Lfm/mitavik/IPromise;>;")]
        private ArrayList __pendingPromisesToReject;

        // Chained promises to notify on resolution, kept index-aligned with __pendingResolves by
        // addResolve.
        [Signature("Ljava/util/ArrayList<Lfm/mitavik/IPromise;>;")]
        private ArrayList __pendingPromisesToResolve;

        // Rejection callbacks queued while the promise is Pending; raiseRejects runs them in the
        // order they were added.
        [Signature("Ljava/util/ArrayList<Lfm/mitavik/IAction1<Ljava/lang/Exception;>;>;")]
        private ArrayList __pendingRejects;

        // Resolution callbacks queued while the promise is Pending; raiseResolves runs them in the
        // order they were added.
        [Signature("Ljava/util/ArrayList<Lfm/mitavik/IAction1<TT;>;>;")]
        private ArrayList __pendingResolves;

        // Guards the Pending check and state change in resolve and reject, and the queuing branch
        // of process, so a callback can't be added to the lists after the state has left Pending.
        private object __stateLock;

        // Passes the stored result or exception to the matching callback at once when the promise
        // has already settled; otherwise queues both callbacks with the chained promise. The first
        // two checks read the state without taking the lock, so a settled promise never waits on
        // it.
        [LineNumberTable(new byte[] { 159, 110, 130, 115, 145, 115, 145, 105, 171 })]
        protected internal virtual void process([In] IPromise promise, [In] IAction1 resolve, [In] IAction1 reject)
        {
            if (Global.equals(this.getState(), FutureState.Resolved))
            {
                this.raiseResolve(resolve, this.getResult(), promise);
            }
            else
            {
                if (Global.equals(this.getState(), FutureState.Rejected))
                {
                    this.raiseReject(reject, this.getException(), promise);
                }
                else
                {
                    // The state is checked again under the lock because resolve or reject on
                    // another thread may have settled the promise after the unlocked checks.
                    lock (this.__stateLock)
                    {
                        if (Global.equals(this.getState(), FutureState.Pending))
                        {
                            this.addResolve(promise, resolve);
                            this.addReject(promise, reject);
                            return;
                        }
                    }
                    // Reached when the state under the lock was no longer Pending; the repeated
                    // call then finds the settled state and raises the callback directly instead
                    // of queuing it.
                    this.process(promise, resolve, reject);
                }
            }
        }

        // Runs each queued rejection callback with the exception, pairing it by index with its
        // chained promise. It then clears all four pending lists, which also drops the resolution
        // callbacks that were queued.
        [LineNumberTable(new byte[] { 159, 83, 130, 105, 153, 63, 21, 199, 105 })]
        private void raiseRejects([In] Exception exception)
        {
            if (this.__pendingRejects != null)
            {
                for (int i = 0; i < ArrayListExtensions.getCount(this.__pendingRejects); i++)
                {
                    this.raiseReject((IAction1)ArrayListExtensions.getItem(this.__pendingRejects).@get(i), exception, (IPromise)ArrayListExtensions.getItem(this.__pendingPromisesToReject).@get(i));
                }
            }
            this.reset();
        }

        // Invokes one rejection callback. If the callback throws, the error is logged and the
        // paired promise is rejected with it, so raiseRejects still goes on to the remaining
        // callbacks.
        [LineNumberTable(new byte[] { 159, 123, 130, 110 })]
        private void raiseReject([In] IAction1 callback, [In] Exception exception, [In] IPromise promise)
        {
            try
            {
                callback.invoke((object)exception);
            }
            catch (global::System.Exception ex)
            {
                Exception mapped;
                // The caught exception is mapped to java.lang.Exception; if the mapping yields
                // null, the original exception is rethrown and the paired promise is not touched.
                if ((mapped = Ros.MapException<Exception>((global::System.Exception)ex, Ros.MapFlags.None)) == null)
                {
                    throw;
                }
                Exception e = mapped;
                Log.error((string)"Could not reject promise. Promise rejection callback threw an unhandled exception.", (Exception)e);
                promise.reject((Exception)e);
            }
        }

        // Resolution counterpart of raiseRejects: each queued callback gets the result along with
        // its paired promise, and then all the pending lists are cleared.
        [LineNumberTable(new byte[] { 159, 118, 130, 240, 69 })]
        private void raiseResolves([In] object result)
        {
            if (this.__pendingResolves != null)
            {
                for (int i = 0; i < ArrayListExtensions.getCount(this.__pendingResolves); i++)
                {
                    this.raiseResolve((IAction1)ArrayListExtensions.getItem(this.__pendingResolves).@get(i), result, (IPromise)ArrayListExtensions.getItem(this.__pendingPromisesToResolve).@get(i));
                }
            }
            this.reset();
        }

        // Appends the chained promise and the callback at the same index of their two lists,
        // creating either list first if it is null.
        [LineNumberTable(new byte[] { 159, 135, 130, 105, 140, 105, 140, 110, 110 })]
        private void addResolve([In] IPromise promise, [In] IAction1 resolve)
        {
            if (this.__pendingPromisesToResolve == null)
            {
                this.__pendingPromisesToResolve = new ArrayList();
            }
            if (this.__pendingResolves == null)
            {
                this.__pendingResolves = new ArrayList();
            }
            this.__pendingPromisesToResolve.add((object)promise);
            this.__pendingResolves.add((object)resolve);
        }

        // Hands the rejection to ManagedThread.dispatch; RejectAsyncAction later settles the given
        // promise according to the outcome.
        [LineNumberTable(new byte[] { 159, 121, 130, 240, 70 })]
        private void doRejectAsync([In] Promise promise, [In] Exception exception)
        {
            ManagedThread.dispatch(new PromiseBase.RejectAsyncAction(this, exception, promise));
        }

        // Hands the resolution to ManagedThread.dispatch; ResolveAsyncAction later settles the
        // given promise according to the outcome.
        private void doResolveAsync([In] Promise promise, [In] object result)
        {
            ManagedThread.dispatch(new PromiseBase.ResolveAsyncAction(this, result, promise));
        }

        // Rejection counterpart of addResolve, keeping __pendingPromisesToReject and
        // __pendingRejects aligned by index.
        [LineNumberTable(new byte[] { 159, 138, 130, 105, 140, 105, 140, 110, 110 })]
        private void addReject([In] IPromise promise, [In] IAction1 reject)
        {
            if (this.__pendingPromisesToReject == null)
            {
                this.__pendingPromisesToReject = new ArrayList();
            }
            if (this.__pendingRejects == null)
            {
                this.__pendingRejects = new ArrayList();
            }
            this.__pendingPromisesToReject.add((object)promise);
            this.__pendingRejects.add((object)reject);
        }

        /// <summary>
        /// Resolves the promise with the specified result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns><b>true</b> if the call caused the state of the promise to change; otherwise, <b>false</b>.</returns>
        [Signature("(TT;)Z")]
        [LineNumberTable(new byte[] { 159, 68, 162, 110, 115, 139, 104, 108, 120, 104 })]
        public virtual bool resolve([In] object result)
        {
            // Only the Pending check and the state change are locked. For example, after
            // resolve(5) a second call finds Resolved and returns false, and the stored result
            // stays 5.
            lock (this.__stateLock)
            {
                if (!Global.equals(this.getState(), FutureState.Pending))
                {
                    return false;
                }
                this.setResult(result);
                this.setState(FutureState.Resolved);
            }
            // Callbacks run after the lock is released, so a callback that chains more work
            // reaches process without this call still holding the lock.
            this.raiseResolves(result);
            return true;
        }

        // A single instance serves as the rejection callback for every future given to doAll. The
        // first rejection rejects the owner; later ones get false from reject because the owner
        // has already left Pending.
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Ljava/lang/Exception;>;")]
        [EnclosingMethod(null, "doAll", "([Lfm.mitavik.Future;Lfm.mitavik.AtomicInteger;)V")]
        internal class AllRejectCallback : java.lang.Object, IAction1
        {
            [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Synthetic)]
            internal PromiseBase owner;

            [LineNumberTable(74)]
            internal AllRejectCallback(PromiseBase owner)
            {
                this.owner = owner;
            }

            [LineNumberTable(new byte[] { 159, 123, 130, 110 })]
            public virtual void invoke(Exception exception)
            {
                this.owner.reject(exception);
            }

            [LineNumberTable(74)]
            [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Synthetic)]
            public virtual void invoke(object value)
            {
                this.invoke((Exception)value);
            }
        }

        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<TR;>;")]
        [EnclosingMethod(null, "doAll", "([Lfm.mitavik.Future;Lfm.mitavik.AtomicInteger;)V")]
        internal class AllResolveCallback : java.lang.Object, IAction1
        {
            /// <summary>
            /// Countdown shared by every future in doAll; it starts at the number of futures.
            /// </summary>
            [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Synthetic)]
            internal AtomicInteger counter;

            [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Synthetic)]
            internal PromiseBase owner;

            /// <summary>
            /// Each resolution decrements the counter, and the one that brings it to 0 resolves the
            /// owner with null rather than with the futures' results. With 3 futures the counter
            /// goes 3, 2, 1, 0, and only the third resolution resolves the owner.
            /// </summary>
            [LineNumberTable(new byte[] { 159, 126, 130, 110, 142 })]
            public virtual void invoke([In] object result)
            {
                if (this.counter.decrement() == 0)
                {
                    this.owner.resolve((object)null);
                }
            }

            [LineNumberTable(65)]
            internal AllResolveCallback([In] PromiseBase owner, [In] AtomicInteger counter)
            {
                this.owner = owner;
                this.counter = counter;
            }
        }

        // Deferred rejection that ManagedThread.dispatch runs on behalf of rejectAsync.
        [SpecialName]
        [EnclosingMethod(null, "doRejectAsync", "(Lfm.mitavik.Promise;Ljava.lang.Exception;)V")]
        internal class RejectAsyncAction : java.lang.Object, IAction0
        {
            [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Synthetic)]
            internal Exception exception;

            [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Synthetic)]
            internal Promise promise;

            [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Synthetic)]
            internal PromiseBase owner;

            /// <summary>
            /// The returned promise resolves with null if this call rejected the owner, and is
            /// rejected with "Promise was already fulfilled." if the owner had already settled.
            /// </summary>
            [LineNumberTable(new byte[] { 159, 116, 162, 116, 144, 151 })]
            public virtual void invoke()
            {
                if (this.owner.reject(this.exception))
                {
                    this.promise.resolve((object)null);
                    return;
                }
                this.promise.reject((Exception)new Exception("Promise was already fulfilled."));
            }

            [LineNumberTable(85)]
            internal RejectAsyncAction([In] PromiseBase owner, [In] Exception exception, [In] Promise promise)
            {
                this.owner = owner;
                this.exception = exception;
                this.promise = promise;
            }
        }

        // Deferred resolution that ManagedThread.dispatch runs on behalf of resolveAsync; it
        // mirrors RejectAsyncAction.
        [SpecialName]
        [EnclosingMethod(null, "doResolveAsync", "(Lfm.mitavik.Promise;Ljava.lang.Object;)V")]
        internal class ResolveAsyncAction : java.lang.Object, IAction0
        {
            [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Synthetic)]
            internal object result;

            [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Synthetic)]
            internal Promise promise;

            [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Synthetic)]
            internal PromiseBase owner;

            /// <summary>
            /// Resolves the returned promise with null when the owner accepted the result;
            /// otherwise rejects it because the owner had already settled.
            /// </summary>
            [LineNumberTable(new byte[] { 159, 118, 162, 116, 144, 151 })]
            public virtual void invoke()
            {
                if (this.owner.resolve(this.result))
                {
                    this.promise.resolve((object)null);
                    return;
                }
                this.promise.reject((Exception)new Exception("Promise was already fulfilled."));
            }

            [LineNumberTable(97)]
            internal ResolveAsyncAction([In] PromiseBase owner, [In] object result, [In] Promise promise)
            {
                this.owner = owner;
                this.result = result;
                this.promise = promise;
            }
        }

        ///<summary>
        ///Rejects the promised operation with the specified error.
        ///</summary>
        ///
        ///<param name="exception">The reason why the operation could not be performed.</param>
        ///
        ///<returns><b>true</b> if the promise changed; otherwise, <b>false</b>.</returns>
        [LineNumberTable(new byte[] { 159, 58, 130, 110, 115, 139, 104, 108, 120, 104 })]
        public virtual bool reject([In] Exception exception)
        {
            // Uses the same locking as resolve: the exception is stored and the state becomes
            // Rejected only from Pending; otherwise the call returns false and the first outcome
            // stays.
            lock (this.__stateLock)
            {
                if (!Global.equals(this.getState(), FutureState.Pending))
                {
                    return false;
                }
                this.setException(exception);
                this.setState(FutureState.Rejected);
            }
            this.raiseRejects(exception);
            return true;
        }

        public virtual string getId()
        {
            return this.__id;
        }

        // Invokes one resolution callback. An exception from the callback is mapped as in
        // raiseReject, then logged and used to reject the paired promise, so the loop in
        // raiseResolves continues.
        [LineNumberTable(new byte[] { 159, 101, 98, 105, 113, 63, 21, 199, 105 })]
        private void raiseResolve([In] IAction1 callback, [In] object result, [In] IPromise promise)
        {
            try
            {
                callback.invoke(result);
            }
            catch (global::System.Exception ex)
            {
                Exception mapped;
                if ((mapped = Ros.MapException<Exception>((global::System.Exception)ex, Ros.MapFlags.None)) == null)
                {
                    throw;
                }
                Exception e = mapped;
                Log.error((string)"Could not resolve promise. Promise resolution callback threw an unhandled exception.", (Exception)e);
                promise.reject((Exception)e);
            }
        }

        // Subscribes one shared resolution callback and one shared rejection callback to each
        // future. Both are created on the first pass of the loop, so an empty array creates
        // neither and subscribes nothing; all resolves at once before reaching this case.
        [LineNumberTable(new byte[] { 159, 111, 162, 99, 99, 99, 116, 100, 233, 72, 100, 232, 70, 235, 47, 233, 83 })]
        protected internal virtual void doAll([In] Future[] promises, [In] AtomicInteger counter)
        {
            PromiseBase.AllResolveCallback resolveCallback = null;
            PromiseBase.AllRejectCallback rejectCallback = null;

            foreach (Future f in promises)
            {
                if (resolveCallback == null)
                {
                    resolveCallback = new PromiseBase.AllResolveCallback(this, counter);
                }
                if (rejectCallback == null)
                {
                    rejectCallback = new PromiseBase.AllRejectCallback(this);
                }
                f.then((IAction1)resolveCallback, (IAction1)rejectCallback);
            }
        }

        // Creates all four pending lists up front, so the null checks in the add and raise methods
        // don't fire for instances built here. The new promise starts in Pending.
        [Signature("()V")]
        [LineNumberTable(new byte[] { 159, 106, 66, 105, 127, 35, 108, 108, 108, 108, 108, 110 })]
        public PromiseBase()
        {
            // The identifier is the string form of a new GUID with its hyphens removed.
            this.__id = Guid.newGuid().toString().Replace("-", "");
            this.__stateLock = new java.lang.Object();
            this.__pendingPromisesToResolve = new ArrayList();
            this.__pendingPromisesToReject = new ArrayList();
            this.__pendingResolves = new ArrayList();
            this.__pendingRejects = new ArrayList();
            this.setState(FutureState.Pending);
        }

        // Returns a promise that reports whether the deferred rejection changed this promise's
        // state; it settles only after the dispatched action has run.
        [LineNumberTable(new byte[] { 159, 88, 162, 103, 105 })]
        public virtual Future rejectAsync([In] Exception exception)
        {
            Promise promise = new Promise();
            this.doRejectAsync(promise, exception);
            return promise;
        }

        /// <summary>
        /// Resolves the promise with the specified result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>A promise that is resolved once this promise has been resolved.</returns>
        [LineNumberTable(new byte[] { 159, 75, 130, 103, 105 })]
        [Signature("(TT;)Lfm/mitavik/Future<Ljava/lang/Object;>;")]
        public virtual Future resolveAsync([In] object result)
        {
            // Resolution counterpart of rejectAsync; the returned promise carries null, not the
            // result.
            Promise promise = new Promise();
            this.doResolveAsync(promise, result);
            return promise;
        }

        // Builds a promise already in the Rejected state with the given exception, so callbacks
        // chained to it run at once through process.
        [LineNumberTable(new byte[] { 159, 85, 162, 103, 105 })]
        [Signature("<R:Ljava/lang/Object;>(Ljava/lang/Exception;)Lfm/mitavik/Future<TR;>;")]
        public static Future rejectNow([In] Exception ex)
        {
            Promise promise = new Promise();
            promise.reject(ex);
            return (Future)promise;
        }

        // Shortcut for resolveNow with a null result.
        [Signature("()Lfm/mitavik/Future<Ljava/lang/Object;>;")]
        public static Future resolveNow()
        {
            return PromiseBase.resolveNow((object)null);
        }

        /// <summary>
        /// Creates a promise that will be resolved with a given value.
        /// </summary>
        /// <param name="result">The value to be resolved.</param>
        /// <returns>A promise that resolves with the given result.</returns>
        [LineNumberTable(new byte[] { 159, 72, 162, 103, 105 })]
        [Signature("<R:Ljava/lang/Object;>(TR;)Lfm/mitavik/Future<TR;>;")]
        public static Future resolveNow([In] object result)
        {
            // The promise is resolved before it is returned, so callers always receive it already
            // in the Resolved state.
            Promise promise = new Promise();
            promise.resolve(result);
            return (Future)promise;
        }

        /// <summary>
        /// Ensures that a promise is created by passing a callback that returns a promise.
        /// </summary>
        /// <param name="callback">A function that returns a promise.</param>
        /// <returns>
        ///
        ///           A promise that will be fulfilled as long as the result of callback
        ///           resolves (or if it has already resolved) it and the value of this expression will also resolve.
        ///           If an exception is thrown during the callback, the promise will be rejected with that exception
        ///           as the reason.
        ///
        /// </returns>
        [LineNumberTable(new byte[] { 159, 66, 162, 100, 150, 159, 8, 98 })]
        [Signature("<R:Ljava/lang/Object;>(Lfm/mitavik/IFunction0<Lfm/mitavik/Future<TR;>;>;)Lfm/mitavik/Future<TR;>;")]
        public static Future wrapPromise([In] IFunction0 callback)
        {
            // Any exception from the callback is caught by the same handler and returned as a
            // rejected promise instead of being thrown, and that includes the RuntimeException
            // raised for a null callback. For example, a callback that throws gives back a future
            // already rejected with that exception.
            Future result;
            Exception e;
            try
            {
                if (callback == null)
                {
                    Exception error = new Exception("callback cannot be null.");
                    throw new RuntimeException((global::System.Exception)error);
                }
                // The future the callback returns is passed back as it is; a null return gives a
                // null result.
                result = (Future)callback.invoke();
            }
            catch (global::System.Exception ex)
            {
                Exception mapped;
                if ((mapped = Ros.MapException<Exception>((global::System.Exception)ex, Ros.MapFlags.None)) == null)
                {
                    throw;
                }
                e = mapped;
                return PromiseBase.rejectNow(e);
            }
            return result;
        }

        /// <summary>
        /// Returns a promise that is successfully fulfilled once all of the specified
        /// promises have been fulfilled or is rejected if and one of the promises are rejected.
        /// </summary>
        /// <param name="promises">The promises to wait for.</param>
        /// <returns>A promise that will be resolved if all of the specified promises are fulfilled or rejected if and one of the promises are rejected.</returns>
        [LineNumberTable(new byte[] { 159, 131, 98, 103, 108, 105, 131, 109, 105 })]
        [Signature("<R:Ljava/lang/Object;>([Lfm/mitavik/Future<TR;>;)Lfm/mitavik/Future<TR;>;")]
        public static Future all([In] Future[] promises)
        {
            // A null or empty array produces a promise already resolved with null.
            Promise promise = new Promise();
            if (promises == null || promises.Length == 0)
            {
                promise.resolve((object)null);
                return (Future)promise;
            }
            // The counter starts at the array length; for example, 4 futures need 4 resolutions
            // before the combined promise resolves.
            AtomicInteger counter = new AtomicInteger(promises.Length);
            promise.doAll(promises, counter);
            return (Future)promise;
        }

        // Empties the four pending lists instead of setting them to null, so later calls to
        // addResolve or addReject reuse the same lists.
        [LineNumberTable(new byte[] { 159, 91, 130, 110, 115, 145, 115, 145, 105, 108 })]
        private void reset()
        {
            this.__pendingPromisesToResolve.clear();
            this.__pendingPromisesToReject.clear();
            this.__pendingResolves.clear();
            this.__pendingRejects.clear();
        }
    }
}
