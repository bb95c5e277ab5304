/*
 * Tracks outstanding ICE request transactions that are run by a scheduler, and indexes each one in
 * two ways: by the Base64 text of its message's transaction id, and by the decimal string of the
 * caller object's hash code. addTransaction records an item in both maps and then hands it to the
 * scheduler. The remove overloads undo this for one transaction or for a whole caller, and also
 * take the items back out of the scheduler. tryTriggerOnResponse looks up an item by key and runs
 * its response callback. The RTT helpers turn an item's recorded send times into a latency and
 * blend that latency into a running average. All map access goes through the lock object given to
 * the constructor.
 */
namespace valmebex.mitavik
{
    using global::valmebex.mitavik.stun;
    using global::System;
    using global::System.Diagnostics;
    using global::System.IO;
    using global::System.Reflection;
    using global::System.Runtime.CompilerServices;
    using global::System.Text;
    using global::java.util;
    
    internal class IceTransactionManager : global::java.lang.Object
    {
        /// <summary>
        /// Maps the Base64 transaction id to its ScheduledItem, one item per key, so adding a
        /// second item with the same transaction id replaces the first entry.
        /// </summary>
        private global::java.util.HashMap __transactionsByTransactionKey;

        /// <summary>
        /// Maps the caller's hash-code string to an ArrayList of that caller's items; two different
        /// callers with equal hash codes share one list.
        /// </summary>
        private global::java.util.HashMap __transactionsByCallerHash;

        /// <summary>
        /// Supplied by the constructor, not created here, so code outside this class may lock on
        /// the same object.
        /// </summary>
        private object __lock;

        private Scheduler __scheduler;

        private global::java.util.HashMap __stunDepartureTimesByTransactionIdOnly;

        private global::java.util.HashMap __stunDepartureTimesByTransactionIdAndSendAttempt;

        /// <summary>
        /// Weight given to the previous smoothed RTT; each new sample gets the remaining 0.2.
        /// </summary>
        private static float __rttSmoothingFactor = 0.8F;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void @remove(ScheduledItem item, object caller)
        {
            if (((item != null) && (caller != null)))
            {
                var sendArgs = ((IceSendMessageArgs)item.getState());
                var message = ((sendArgs != null) ? sendArgs.getMessage() : null);
                var transactionId = ((message != null) ? message.getTransactionId() : null);
                if ((transactionId != null))
                {
                    string transactionIdKey = valmebex.mitavik.Base64.encodeBuffer(transactionId);
                    this.@remove(transactionIdKey, caller);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual string addTransaction(ScheduledItem item, object caller)
        {
            var transactionId = ((IceSendMessageArgs)item.getState()).getMessage().getTransactionId();
            string transactionKey = valmebex.mitavik.Base64.encodeBuffer(transactionId);
            ArrayList transactionsByCaller = null;
            // The caller key is the hash code as decimal text, so a caller whose hash code is 42
            // is filed under "42"; every other method derives the key the same way.
            string callerHash = java.lang.Integer.valueOf(global::java.lang.Object.instancehelper_hashCode(caller)).ToString();
            lock (this.__lock)
            {
                Holder transactionsByCallerThisCaller = new Holder(null);
                // tryGetValue reports through the Holder, so the list is read from the holder and
                // the boolean decides whether to append or create a new list.
                bool result = HashMapExtensions.tryGetValue(this.__transactionsByCallerHash, callerHash, transactionsByCallerThisCaller);
                transactionsByCaller = ((ArrayList)transactionsByCallerThisCaller.getValue());
                if (result)
                {
                    transactionsByCaller.add((object)item);
                }
                else
                {
                    ArrayList transactionsByCallerNew = new ArrayList();
                    transactionsByCallerNew.add((object)item);
                    HashMapExtensions.@set(HashMapExtensions.getItem(this.__transactionsByCallerHash), callerHash, transactionsByCallerNew);
                }

                HashMapExtensions.@set(HashMapExtensions.getItem(this.__transactionsByTransactionKey), transactionKey, item);
            }

            // The item reaches the scheduler only after both maps hold it, and this call is made
            // after the lock is released.
            this.__scheduler.add(item);
            // The returned key is the one that tryTriggerOnResponse and remove(string, object)
            // expect.
            return transactionKey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void @remove(string transactionId, object caller)
        {
            lock (this.__lock)
            {
                ArrayList transactionsByCaller = null;
                string callerHash = java.lang.Integer.valueOf(global::java.lang.Object.instancehelper_hashCode(caller)).ToString();
                Holder transactionsByCallerThisCaller = new Holder(null);
                bool result = HashMapExtensions.tryGetValue(this.__transactionsByCallerHash, callerHash, transactionsByCallerThisCaller);
                transactionsByCaller = ((ArrayList)transactionsByCallerThisCaller.getValue());
                if (result)
                {
                    if ((transactionsByCaller != null))
                    {
                        ScheduledItem scheduledItem = null;
                        Holder scheduledItemHolder = new Holder(null);
                        bool result2 = HashMapExtensions.tryGetValue(this.__transactionsByTransactionKey, transactionId, scheduledItemHolder);
                        scheduledItem = ((ScheduledItem)scheduledItemHolder.getValue());
                        if (result2)
                        {
                            transactionsByCaller.remove((object)scheduledItem);
                            this.__scheduler.remove(scheduledItem);
                        }

                        // A caller whose list is now empty loses its map entry, so
                        // hasActiveTransactions and transactionsForCaller report nothing for it.
                        if ((transactionsByCaller.size() < 1))
                        {
                            HashMapExtensions.@remove(this.__transactionsByCallerHash, callerHash);
                        }
                    }
                    else
                    {
                        HashMapExtensions.@remove(this.__transactionsByCallerHash, callerHash);
                    }
                }

                // Runs even when the caller was not found, so a key filed under a different caller
                // leaves this map while its item stays in that caller's list and in the scheduler.
                HashMapExtensions.@remove(this.__transactionsByTransactionKey, transactionId);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual int calculateInstantaneousRtt(IceSendRequestSuccessArgs args, bool useRequestVersions)
        {
            int useRequestVersionsInt = useRequestVersions ? 1 : 0;
            ScheduledItem item = args.getItem();
            TransactionTransmitCounterAttribute tttAttr = args.getResponse().getTransactionTransmitCounter();
            int sendAttempt = -1;
            long transactionDepartureTime = ScheduledItem.getUnset();
            int useScheduledItem = 0;
            // In request-version mode, the response's transmit counter picks the exact send
            // attempt. Its time is used only if the item records detailed invocation times.
            if ((tttAttr != null && useRequestVersionsInt != 0))
            {
                sendAttempt = tttAttr.getNumRequests();
                if (item.getRecordDetailedInvocationTimes())
                {
                    try
                    {
                        transactionDepartureTime = item.getInvocationTime(sendAttempt);
                    }
                    catch (global::System.Exception eJAVA)
                    {
                        // Exceptions that map to a Java exception are logged and treated as a
                        // missing time; any other exception is rethrown.
                        global::java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(eJAVA, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                        if (e == null)
                            throw;

                        Log.error(global::System.String.Format("Could not obtain transaction execution time for scheduled item {0} attempt {1}:  {2}.", new object[]
                        {
                            item.getId(), 
                            global::java.lang.Integer.valueOf(sendAttempt).ToString(), 
                            global::java.lang.Throwable.instancehelper_toString(e)
                        }));
                        transactionDepartureTime = ScheduledItem.getUnset();
                    }

                    if ((transactionDepartureTime != ScheduledItem.getUnset()))
                    {
                        useScheduledItem = 1;
                    }
                }
            }
            else
            {
                // When request-version mode is on but the response has no counter, nothing is set,
                // so the method returns -1 without logging.
                if ((useRequestVersionsInt == 0))
                {
                    useScheduledItem = 1;
                    transactionDepartureTime = item.getLastInvocationTime();
                }
            }

            if ((useScheduledItem != 0))
            {
                if ((transactionDepartureTime != ScheduledItem.getUnset()))
                {
                    var arrivalTime = Scheduler.getCurrentTime();
                    // Example: a departure time of 1000 with a current time of 1045 gives 45; a
                    // result of 0 or below falls through to -1.
                    var transactionLatency = (arrivalTime - transactionDepartureTime);
                    if ((transactionLatency > 0))
                    {
                        return ((int)transactionLatency);
                    }
                }
                else
                {
                    Log.error("ICE Transaction Manager: departure time is not set for a schedule item. Cannot calculate round trip time for a candidate pair.");
                }
            }

            return -1;
        }

        /// <summary>
        /// A current value of -1 means no history, so the first sample is returned as it is: an
        /// instant of 50 gives 0.8*50 + 0.2*50 = 50.
        /// </summary>
        internal static int calculateSmoothedRtt(int instantaneousRtt, int currentSmoothedRtt)
        {
            if (((currentSmoothedRtt == -1)))
            {
                currentSmoothedRtt = instantaneousRtt;
            }

            // With a current value of 100 and an instant of 50: 0.8*100 + 0.2*50 = 90. The float
            // result is truncated toward zero by the int cast.
            return (int)((float)((float)(currentSmoothedRtt * __rttSmoothingFactor) + (float)(instantaneousRtt * (float)(1F - __rttSmoothingFactor))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void @remove(object caller)
        {
            ArrayList transactionsByCaller = null;
            lock (this.__lock)
            {
                string callerHash = java.lang.Integer.valueOf(global::java.lang.Object.instancehelper_hashCode(caller)).ToString();
                Holder transactionsByCallerThisCaller = new Holder(null);
                bool result = HashMapExtensions.tryGetValue(this.__transactionsByCallerHash, callerHash, transactionsByCallerThisCaller);
                transactionsByCaller = ((ArrayList)transactionsByCallerThisCaller.getValue());
                if (result)
                {
                    if ((transactionsByCaller != null))
                    {
                        global::java.util.Iterator iterator = transactionsByCaller.iterator();
                        while (iterator.hasNext())
                        {
                            var item = ((ScheduledItem)iterator.next());
                            this.__scheduler.remove(item);
                            var state = ((IceSendMessageArgs)item.getState());
                            // Rebuilds each item's key from its state in the same way
                            // addTransaction does, so that the key-map entry can be found.
                            string transactionId = valmebex.mitavik.Base64.encodeBuffer(state.getMessage().getTransactionId());
                            HashMapExtensions.@remove(this.__transactionsByTransactionKey, transactionId);
                        }
                    }

                    transactionsByCaller.clear();
                }

                HashMapExtensions.@remove(this.__transactionsByCallerHash, callerHash);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool hasActiveTransactions(object caller)
        {
            lock (this.__lock)
            {
                string callerHash = java.lang.Integer.valueOf(global::java.lang.Object.instancehelper_hashCode(caller)).ToString();
                if (this.__transactionsByCallerHash.containsKey((object)callerHash))
                {
                    ArrayList transactionsByCaller = null;
                    Holder transactionsByCallerThisCaller = new Holder(null);
                    bool transactionExists = HashMapExtensions.tryGetValue(this.__transactionsByCallerHash, callerHash, transactionsByCallerThisCaller);
                    transactionsByCaller = ((ArrayList)transactionsByCallerThisCaller.getValue());
                    if ((transactionExists && transactionsByCaller.size() > 0))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryTriggerOnResponse(string key, IceSendRequestSuccessArgs successArgs)
        {
            ScheduledItem item = null;
            bool result;
            lock (this.__lock)
            {
                Holder holderItem = new Holder(null);
                result = HashMapExtensions.tryGetValue(this.__transactionsByTransactionKey, key, holderItem);
                item = ((ScheduledItem)holderItem.getValue());
            }

            ScheduledItem foundItem = item;
            if ((foundItem != null))
            {
                IceSendMessageArgs args = ((IceSendMessageArgs)foundItem.getState());
                IceSendMessageArgs args2 = args;
                if ((args2 != null))
                {
                    IAction1 onResponse = args2.getOnResponse();
                    if ((onResponse != null))
                    {
                        // Attaches the matched item to the success args before the callback, so
                        // the callback can read it, for example for calculateInstantaneousRtt.
                        successArgs.setItem(foundItem);
                        onResponse.invoke(successArgs);
                    }
                }
            }

            // The result says whether the key was found, even if no callback was set. The entry is
            // not removed here.
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IceTransactionManager(object lockObject, Scheduler scheduler)
        {
            this.__transactionsByTransactionKey = new global::java.util.HashMap();
            this.__transactionsByCallerHash = new global::java.util.HashMap();
            this.__stunDepartureTimesByTransactionIdOnly = new global::java.util.HashMap();
            this.__stunDepartureTimesByTransactionIdAndSendAttempt = new global::java.util.HashMap();
            this.__lock = lockObject;
            this.__scheduler = scheduler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void start()
        {
            this.__scheduler.start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ScheduledItem[] transactionsForCaller(object caller)
        {
            lock (this.__lock)
            {
                string callerHash = java.lang.Integer.valueOf(global::java.lang.Object.instancehelper_hashCode(caller)).ToString();
                ArrayList transactionsByCaller = (ArrayList)HashMapExtensions.getItem(this.__transactionsByCallerHash).get((object)callerHash);
                if ((transactionsByCaller != null && transactionsByCaller.size() > 0))
                {
                    return (ScheduledItem[])transactionsByCaller.toArray((object[])new ScheduledItem[0]);
                }

                return null;
            }
        }
    }
}
