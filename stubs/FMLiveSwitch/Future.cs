// Stand-in for the FM.LiveSwitch .NET SDK: a future that settles once and runs its continuations (in order, on the settling thread, or at once when already settled).
using System;
using System.Collections.Generic;
using System.Threading;

namespace FM.LiveSwitch
{
    public enum FutureState { Pending, Resolved, Rejected }

    public class Future<T>
    {
        private readonly object sync = new object();
        private readonly List<Action> continuations = new List<Action>();
        private readonly ManualResetEventSlim settled = new ManualResetEventSlim(false);

        public FutureState State { get; private set; } = FutureState.Pending;
        public T Result { get; private set; }
        public Exception Exception { get; private set; }

        protected bool Settle(FutureState state, T result, Exception exception)
        {
            List<Action> toRun;
            lock (sync)
            {
                if (State != FutureState.Pending) return false;
                State = state;
                Result = result;
                Exception = exception;
                toRun = new List<Action>(continuations);
                continuations.Clear();
            }
            settled.Set();
            foreach (var continuation in toRun) continuation();
            return true;
        }

        private void OnSettled(Action continuation)
        {
            lock (sync)
            {
                if (State == FutureState.Pending)
                {
                    continuations.Add(continuation);
                    return;
                }
            }
            continuation();
        }

        public Future<T> Then(Action<T> resolveAction)
        {
            return Then(resolveAction, null);
        }

        /// <summary>The returned future resolves with the same result after resolveAction ran, and rejects when
        /// this one rejects (after rejectAction ran) or when resolveAction throws.</summary>
        public Future<T> Then(Action<T> resolveAction, Action<Exception> rejectAction)
        {
            var next = new Promise<T>();
            OnSettled(() =>
            {
                if (State == FutureState.Resolved)
                {
                    try
                    {
                        resolveAction?.Invoke(Result);
                    }
                    catch (Exception e)
                    {
                        next.Reject(e);
                        return;
                    }
                    next.Resolve(Result);
                }
                else
                {
                    try
                    {
                        rejectAction?.Invoke(Exception);
                    }
                    catch (Exception e)
                    {
                        next.Reject(e);
                        return;
                    }
                    next.Reject(Exception);
                }
            });
            return next;
        }

        public Future<T> Fail(Action<Exception> rejectAction)
        {
            return Then(null, rejectAction);
        }

        /// <summary>Blocks until settled; throws the rejection.</summary>
        public T WaitForResult(int millisecondsTimeout = Timeout.Infinite)
        {
            if (!settled.Wait(millisecondsTimeout)) throw new TimeoutException("Future not settled in time.");
            if (State == FutureState.Rejected) throw new Exception("Future rejected.", Exception);
            return Result;
        }
    }

    public class Promise<T> : Future<T>
    {
        public bool Resolve(T result)
        {
            return Settle(FutureState.Resolved, result, null);
        }

        public bool Reject(Exception exception)
        {
            return Settle(FutureState.Rejected, default(T), exception ?? new Exception("Rejected."));
        }

        public static Future<T> ResolveNow(T result)
        {
            var promise = new Promise<T>();
            promise.Resolve(result);
            return promise;
        }
    }
}
