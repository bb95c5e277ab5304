/*
 * Keeps the candidate pairs for connectivity checks in three places: a triggered FIFO list, an
 * ordinary list sorted by priority with a foundation-keyed index, and a foundation-keyed table of
 * pairs waiting for relay permission. Pairs move from the permission table into the ordinary list
 * when permission arrives (processGotOriginalRelayPermission) or when a check is triggered on
 * them. getWaitingCandidatePair hands out the next pair to check, always preferring the triggered
 * list. The state queries report on the whole set. All containers are guarded by a lock object
 * supplied by the caller, so outside code holding that object is serialized with these methods.
 */
using java.util;

namespace valmebex.mitavik {

internal class IceCheckList : java.lang.Object {
    /// <summary>
    /// Pairs queued for an early check in arrival order; drained from the front by
    /// getWaitingCandidatePair.
    /// </summary>
    private ArrayList __triggeredCheckList;
    /// <summary>
    /// Kept in descending priority order by addToOrdinaryCheckList; pairs stay here after being
    /// handed out.
    /// </summary>
    private ArrayList __ordinaryCheckList;
    /// <summary>
    /// Foundation to pair index over the ordinary list, used to reject a second pair with the same
    /// foundation.
    /// </summary>
    private HashMap __ordinaryCheckListHash;
    /// <summary>
    /// Foundation to pair table of pairs whose relay permission requests are still outstanding.
    /// </summary>
    private HashMap __waitingForPermissionRequestResponseHash;
    /// <summary>
    /// Shared with the owner through the constructor rather than created here.
    /// </summary>
    private object __lock;
    /// <summary>
    /// Returns false and stops the pair when its foundation is already listed; otherwise inserts
    /// it, sets it Waiting and indexes it, then returns true.
    /// </summary>
    public virtual bool addToOrdinaryCheckList(IceCandidatePair candidatePair) {
        // A server-reflexive local candidate is swapped for its host base before the foundation is
        // read and the pair is stored.
        if (candidatePair.getLocal().getType() == CandidateType.ServerReflexive) {
            candidatePair.setLocal(((IceLocalReflexiveCandidate)candidatePair.getLocal()).getLocalHostBaseCandidate());
        }

        if (__ordinaryCheckListHash.containsKey(candidatePair.getFoundation())) {
            candidatePair.stop();
            return false;
        }

        int inserted = 0;
        int i = 0;
        lock (__lock) {
            // Inserts ahead of the first pair whose priority is not higher, so equal priorities go
            // newest first: with priorities [9, 5, 3], a new 5 lands at index 1, giving [9, 5new,
            // 5, 3].
            while (inserted == 0 && i < ArrayListExtensions.getCount(__ordinaryCheckList)) {
                IceCandidatePair pair = (IceCandidatePair)ArrayListExtensions.getItem(__ordinaryCheckList).get(i);
                if (pair.getPriority() <= candidatePair.getPriority()) {
                    if (!__ordinaryCheckList.contains(candidatePair)) {
                        ArrayListExtensions.insert(__ordinaryCheckList, i, candidatePair);
                    }
                    inserted = 1;
                } else {
                    i++;
                }
            }
            // No lower or equal priority was found, so the pair has the lowest priority and is
            // appended.
            if (inserted == 0 && !__ordinaryCheckList.contains(candidatePair)) {
                __ordinaryCheckList.add(candidatePair);
            }
            candidatePair.setState(CandidatePairState.Waiting);
            HashMapExtensions.set(HashMapExtensions.getItem(__ordinaryCheckListHash), candidatePair.getFoundation(), candidatePair);
        }
        return true;
    }
    /// <summary>
    /// Looks the pair up by the foundation of the two candidates in the ordinary index and then in
    /// the permission table; returns null when neither holds it.
    /// </summary>
    public virtual IceCandidatePair findMatchingCandidatePair(IceCandidate local, IceCandidate remote) {
        IceCandidatePair pair = null;
        lock (__lock) {
            string foundation = IceCandidatePair.calculateFoundation(local, remote);
            Holder pair_holder = new Holder(null);
            bool found = HashMapExtensions.tryGetValue(__ordinaryCheckListHash, foundation, pair_holder);
            pair = (IceCandidatePair)pair_holder.getValue();

            // The second holder starts with the ordinary-list result, so a hit in the permission
            // table replaces it and a miss leaves it.
            Holder pair_holder2 = new Holder(pair);
            bool waiting = HashMapExtensions.tryGetValue(__waitingForPermissionRequestResponseHash, foundation, pair_holder2);
            pair = (IceCandidatePair)pair_holder2.getValue();

            if (found || waiting) {
                return pair;
            }
        }
        return pair;
    }

    /// <summary>
    /// Registers the pair and starts its permission requests only when no pair with its foundation
    /// is waiting yet; a duplicate gets false and nothing is started.
    /// </summary>
    internal virtual bool addToAwaitingOriginalRelayPermissionsList(IceCandidatePair candidatePair) {
        lock (__lock) {
            IceCandidatePair pair = null;
            string foundation = candidatePair.getFoundation();
            Holder pair_holder = new Holder(null);
            bool waiting = HashMapExtensions.tryGetValue(__waitingForPermissionRequestResponseHash, foundation, pair_holder);
            pair = (IceCandidatePair)pair_holder.getValue();

            if (!waiting) {
                HashMapExtensions.set(HashMapExtensions.getItem(__waitingForPermissionRequestResponseHash), foundation, candidatePair);
                candidatePair.startPermissionRequests();
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// With existing true, a pair still waiting for relay permission is first moved into the
    /// ordinary list, which normally leaves it Waiting so the Waiting branch below queues it.
    /// In-progress checks are cancelled and failed pairs are reset to Waiting before queueing;
    /// succeeded or cancelled pairs are left alone.
    /// </summary>
    public virtual void addToTriggeredCheckList(IceCandidatePair pair, bool existing) {
        if (existing) {
            if (pair.getState() == CandidatePairState.WaitingForRelayPermissionToSendStun) {
                pair.setOnOriginalRelayPermissionsObtained(null);
                pair.setAwaitingOriginalRelayPermissions(false);
                // Goes through the ordinary-list insert so the pair is set Waiting, unless its
                // foundation is already listed, in which case the pair is stopped instead.
                addToOrdinaryCheckList(pair);
                lock (__lock) {
                    HashMapExtensions.remove(__waitingForPermissionRequestResponseHash, pair.getFoundation());
                }
            }
            if (pair.getState() == CandidatePairState.Waiting) {
                lock (__lock) {
                    if (!__triggeredCheckList.contains(pair)) {
                        __triggeredCheckList.add(pair);
                    }
                }
            } else if (pair.getState() == CandidatePairState.InProgress) {
                pair.cancelConnectivityCheck();
                lock (__lock) {
                    if (!__triggeredCheckList.contains(pair)) {
                        __triggeredCheckList.add(pair);
                    }
                }
                pair.setState(CandidatePairState.Waiting);
            } else if (pair.getState() == CandidatePairState.Failed) {
                lock (__lock) {
                    if (!__triggeredCheckList.contains(pair)) {
                        __triggeredCheckList.add(pair);
                    }
                }
                pair.setState(CandidatePairState.Waiting);
            }
        } else {
            // A new pair is queued unless it has already succeeded; a relayed local candidate
            // starts its permission requests first.
            if (pair.getState() != CandidatePairState.Succeeded) {
                if (pair.getLocal().getType() == CandidateType.Relayed) {
                    pair.startPermissionRequests();
                }

                lock (__lock) {
                    if (!__triggeredCheckList.contains(pair)) {
                        __triggeredCheckList.add(pair);
                    }
                }
                pair.setAwaitingOriginalRelayPermissions(false);
                // Added after queueing, so the pair sits in both lists and is set Waiting by the
                // insert.
                addToOrdinaryCheckList(pair);
            }
        }
    }
    /// <summary>
    /// Stops every pair held in the triggered list, the ordinary list and the permission table,
    /// then empties all four containers; a pair held in more than one place is stopped once per
    /// place.
    /// </summary>
    public virtual void clear() {
        lock (__lock) {
            Iterator __index = __triggeredCheckList.iterator();
            while (__index.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index.next();
                pair.stop();
            }
            __triggeredCheckList.clear();

            Iterator __index2 = __ordinaryCheckList.iterator();
            while (__index2.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index2.next();
                pair.stop();
            }
            __ordinaryCheckList.clear();
            __ordinaryCheckListHash.clear();

            Iterator __index3 = HashMapExtensions.getValues(__waitingForPermissionRequestResponseHash).iterator();
            while (__index3.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index3.next();
                pair.stop();
            }
            __waitingForPermissionRequestResponseHash.clear();
        }
    }
    public virtual IceCandidatePair findMatchingCandidatePair(IceCandidatePair cp) {
        IceCandidate local = cp.getLocal();
        IceCandidate remote = cp.getRemote();
        return findMatchingCandidatePair(local, remote);
    }
    /// <summary>
    /// Compares with string value equality; the ordinary list is searched in priority order before
    /// the permission table, and the first match's local candidate wins.
    /// </summary>
    internal virtual IceCandidate findMatchingLocalCandidate(string ipAddress, int port) {
        lock (__lock) {
            Iterator __index = __ordinaryCheckList.iterator();
            while (__index.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index.next();
                if (pair.getLocal().getIPAddress() == ipAddress && pair.getLocal().getPort() == port) {
                    return pair.getLocal();
                }
            }
        }

        lock (__lock) {
            Iterator __index2 = HashMapExtensions.getValues(__waitingForPermissionRequestResponseHash).iterator();
            while (__index2.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index2.next();
                if (pair.getLocal().getIPAddress() == ipAddress && pair.getLocal().getPort() == port) {
                    return pair.getLocal();
                }
            }
        }
        return null;
    }
    /// <summary>
    /// False while any permission request is outstanding. Otherwise true only when every ordinary
    /// pair is Succeeded, Failed or Cancelled and at least one Succeeded; an empty list gives
    /// false.
    /// </summary>
    public virtual bool getAllCandidatePairsCompletedAndAtLeastOneSucceeded() {
        int noneNotCompleted = 1;
        int atLeastOneSucceeded = 0;
        if (HashMapExtensions.getCount(__waitingForPermissionRequestResponseHash) > 0) {
            return false;
        }
        lock (__lock) {
            Iterator __index = __ordinaryCheckList.iterator();
            while (__index.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index.next();
                noneNotCompleted = (noneNotCompleted != 0 && (pair.getState() == CandidatePairState.Succeeded || pair.getState() == CandidatePairState.Failed || pair.getState() == CandidatePairState.Cancelled)) ? 1 : 0;
                atLeastOneSucceeded = (atLeastOneSucceeded != 0 || pair.getState() == CandidatePairState.Succeeded) ? 1 : 0;
            }
        }
        return noneNotCompleted != 0 && atLeastOneSucceeded != 0;
    }
    public virtual bool getAtLeastOneCandidatePairSucceeded() {
        lock (__lock) {
            Iterator __index = __ordinaryCheckList.iterator();
            while (__index.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index.next();
                if (pair.getState() == CandidatePairState.Succeeded) {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Snapshot in this order: the ordinary list, then triggered pairs and waiting pairs whose
    /// foundations are not in the ordinary index.
    /// </summary>
    public virtual IceCandidatePair[] getCandidatePairs() {
        ArrayList lists = new ArrayList();
        lock (__lock) {
            ArrayListExtensions.addRange(lists, __ordinaryCheckList);
            Iterator __index = __triggeredCheckList.iterator();
            while (__index.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index.next();
                if (!__ordinaryCheckListHash.containsKey(pair.getFoundation())) {
                    lists.add(pair);
                }
            }
            Iterator __index2 = HashMapExtensions.getValues(__waitingForPermissionRequestResponseHash).iterator();
            while (__index2.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index2.next();
                if (!__ordinaryCheckListHash.containsKey(pair.getFoundation())) {
                    lists.add(pair);
                }
            }
        }
        return (IceCandidatePair[])lists.toArray(new IceCandidatePair[0]);
    }
    /// <summary>
    /// True when no ordinary pair is still pending or has succeeded; an empty list gives true, and
    /// the permission table is not consulted.
    /// </summary>
    public virtual bool getConnectivityChecksCompletedAndNoneSucceeded() {
        lock (__lock) {
            Iterator __index = __ordinaryCheckList.iterator();
            while (__index.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index.next();
                if (pair.getState() == CandidatePairState.InProgress || pair.getState() == CandidatePairState.Succeeded || pair.getState() == CandidatePairState.Waiting || pair.getState() == CandidatePairState.WaitingForRelayPermissionToSendStun) {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// True when any ordinary pair is InProgress, Waiting or waiting for relay permission; an empty
    /// list gives false.
    /// </summary>
    public virtual bool getConnectivityChecksNotCompleted() {
        lock (__lock) {
            Iterator __index = __ordinaryCheckList.iterator();
            while (__index.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index.next();
                if (pair.getState() == CandidatePairState.InProgress || pair.getState() == CandidatePairState.Waiting || pair.getState() == CandidatePairState.WaitingForRelayPermissionToSendStun) {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the next pair to check without changing its state, or null when none is Waiting.
    /// </summary>
    public virtual IceCandidatePair getWaitingCandidatePair() {
        IceCandidatePair pair = null;
        int retrieved = 0;
        lock (__lock) {
            int i = 0;
            ArrayList removalList = new ArrayList();
            // Consumes the triggered list from the front: every non-Waiting pair before the first
            // Waiting pair is dropped along with it. With [A InProgress, B Waiting, C Waiting], A
            // and B are removed, B is returned, and C stays. With no Waiting pair the list is
            // emptied.
            while (i < ArrayListExtensions.getCount(__triggeredCheckList) && retrieved == 0) {
                if (((IceCandidatePair)ArrayListExtensions.getItem(__triggeredCheckList).get(i)).getState() == CandidatePairState.Waiting) {
                    pair = (IceCandidatePair)ArrayListExtensions.getItem(__triggeredCheckList).get(i);
                    removalList.add(pair);
                    retrieved = 1;
                } else {
                    IceCandidatePair anotherPair = (IceCandidatePair)ArrayListExtensions.getItem(__triggeredCheckList).get(i);
                    removalList.add(anotherPair);
                }
                i++;
            }
            Iterator __index = removalList.iterator();
            while (__index.hasNext()) {
                IceCandidatePair removalPair = (IceCandidatePair)__index.next();
                __triggeredCheckList.remove(removalPair);
            }
        }

        // Falls back to the highest-priority Waiting ordinary pair, which is not removed, so
        // repeated calls return it until its state leaves Waiting.
        if (retrieved == 0) {
            lock (__lock) {
                int i = 0;
                while (i < ArrayListExtensions.getCount(__ordinaryCheckList) && retrieved == 0) {
                    if (((IceCandidatePair)ArrayListExtensions.getItem(__ordinaryCheckList).get(i)).getState() == CandidatePairState.Waiting) {
                        retrieved = 1;
                        pair = (IceCandidatePair)ArrayListExtensions.getItem(__ordinaryCheckList).get(i);
                    }
                    i++;
                }
            }
        }
        return pair;
    }
    public IceCheckList(object lockObject) {
        __triggeredCheckList = new ArrayList();
        __ordinaryCheckList = new ArrayList();
        __ordinaryCheckListHash = new HashMap();
        __waitingForPermissionRequestResponseHash = new HashMap();
        __lock = lockObject;
    }
    /// <summary>
    /// Moves a pair still waiting for relay permission into the ordinary list and always drops it
    /// from the permission table. Returns true only when that insert succeeded; false if the pair
    /// had left that state or its foundation was already listed.
    /// </summary>
    internal virtual bool processGotOriginalRelayPermission(IceCandidatePair pair) {
        int ordinarylistadded = 0;

        lock (__lock) {
            if (pair.getState() == CandidatePairState.WaitingForRelayPermissionToSendStun) {
                ordinarylistadded = addToOrdinaryCheckList(pair) ? 1 : 0;
            }
            HashMapExtensions.remove(__waitingForPermissionRequestResponseHash, pair.getFoundation());
        }
        // Done outside the lock; the callback is cleared whichever branch ran.
        pair.setOnOriginalRelayPermissionsObtained(null);
        return ordinarylistadded != 0;
    }
    /// <summary>
    /// One line per ordinary pair, then one per waiting pair, with the final newline trimmed;
    /// triggered-only pairs do not appear.
    /// </summary>
    public override string toString() {
        java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
        lock (__lock) {
            Iterator __index = __ordinaryCheckList.iterator();
            while (__index.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index.next();
                stringBuilder.append(pair.toString() + "\n");
            }

            Iterator __index2 = HashMapExtensions.getValues(__waitingForPermissionRequestResponseHash).iterator();
            while (__index2.hasNext()) {
                IceCandidatePair pair = (IceCandidatePair)__index2.next();
                stringBuilder.append(pair.toString() + "\n");
            }
        }
        return StringExtensions.trimEnd(stringBuilder.toString(), new char[] { '\n' });
    }
}

}
