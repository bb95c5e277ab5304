/*
 * Keeps the candidate pairs sorted by priority, highest first, and guards every list access with a
 * lock object supplied by the caller, so callers that share that object also share the lock.
 * Adding a pair starts its keep-alives; clear stops all of them. Because the list is sorted, a
 * forward scan finds the best match first, and the reorder, purge and query methods all rely on
 * that. The locks are re-entrant, so reorder and purgePairs can call the add and remove methods
 * while already holding the lock.
 */
#pragma warning disable 0109

namespace valmebex.mitavik
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

	internal class IceValidList : java.lang.Object
    {
        [IKVM.Attributes.Signature("Ljava/util/ArrayList<Lfm/mitavik/IceCandidatePair;>;")]
        private java.util.ArrayList __candidatePairs;

        private System.Object __lock;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 140, 66, 110, 116, 120, 106, 142, 111, 110, 104, 235, 56, 234, 75, 110, 104, 122 })]
        public virtual System.Boolean addCandidatePair(IceCandidatePair candidatePair)
        {
			lock (__lock)
			{
				int index = 0;
				while (true)
				{
					if (index >= ArrayListExtensions.getCount(__candidatePairs))
					{
						break;
					}
					IceCandidatePair iceCandidatePair = (IceCandidatePair)ArrayListExtensions.getItem(__candidatePairs).get(index);
					if (candidatePair.equals((object)iceCandidatePair))
					{
						return false;
					}
					if (iceCandidatePair.getPriority() <= candidatePair.getPriority())
					{
						ArrayListExtensions.insert(__candidatePairs, index, candidatePair);
						candidatePair.startKeepAlives();
						return true;
					}
					index++;
				}
				__candidatePairs.add((object)candidatePair);
				candidatePair.startKeepAlives();
				return true;
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 124, 98, 105, 108, 104 })]
        public IceValidList(System.Object lockObject)
        {
            __candidatePairs = new java.util.ArrayList();
            __lock = lockObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 118, 162, 110, 105, 105, 112 })]
        public virtual void reorder(IceCandidatePair candidatePair)
        {
			lock (__lock)
			{
				// The result of the removal is ignored, so a pair that was not present is simply
				// added; re-adding it moves it to the position its current priority requires and
				// starts its keep-alives again.
				removeCandidatePair(candidatePair);
				addCandidatePair(candidatePair);
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 133, 66, 110, 127, 2, 107, 139, 99, 120 })]
        public virtual IceCandidatePair findMatchingCandidatePair(IceCandidate local, IceCandidate remote)
        {
			// Returns the first pair in priority order that matches both candidates, or null when
			// the list is empty or nothing matches.
			lock (__lock)
			{
				java.util.Iterator iterator = __candidatePairs.iterator();
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					IceCandidatePair iceCandidatePair = (IceCandidatePair)iterator.next();
					if (iceCandidatePair.equals(local, remote))
					{
						return iceCandidatePair;
					}
				}
				return null;
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 127, 130, 110, 127, 2, 123, 139, 99, 110 })]
        public virtual IceCandidatePair getNominatedPairWithHighestPriority()
        {
			// The list is sorted by descending priority, so the first nominated pair in the
			// Succeeded state is the highest-priority one; returns null if there is none.
			lock (__lock)
			{
				java.util.Iterator iterator = __candidatePairs.iterator();
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					IceCandidatePair iceCandidatePair = (IceCandidatePair)iterator.next();
					if (iceCandidatePair.getNominated() && Global.equals((object)iceCandidatePair.getState(), (object)CandidatePairState.Succeeded))
					{
						return iceCandidatePair;
					}
				}
				return null;
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 136, 162, 110, 127, 2, 103, 99, 108, 112 })]
        public virtual void clear()
        {
			// Each pair is stopped before the list is emptied.
			lock (__lock)
			{
				java.util.Iterator iterator = this.__candidatePairs.iterator();
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					IceCandidatePair iceCandidatePair = (IceCandidatePair)iterator.next();
					iceCandidatePair.stop();
				}
				this.__candidatePairs.clear();
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 131, 162, 110, 125 })]
        public virtual IceCandidatePair[] getCandidatePairs()
        {
			lock (__lock)
			{
				// Copies the list while the lock is held; the caller gets a separate array and can
				// iterate it without the lock.
				return (IceCandidatePair[])__candidatePairs.toArray((object[])new IceCandidatePair[0]);
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 119, 98, 110, 115 })]
        public virtual System.Boolean removeCandidatePair(IceCandidatePair candidatePair)
        {
			lock (__lock)
			{
				return this.__candidatePairs.remove((object)candidatePair);
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 129, 98, 117, 123, 3, 231, 69 })]
        public virtual System.Boolean getHasNominatedSucceededPair()
        {
            // Runs the check on the snapshot from getCandidatePairs, so the filter runs outside
            // the lock and reflects the list as it was when copied.
            return (from icp in this.getCandidatePairs()
                    where icp.getNominated() && Global.@equals((object)icp.getState(), (object)CandidatePairState.Succeeded)
                    select icp).Any();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 123, 162, 110, 103, 127, 2, 127, 6, 137, 99, 127, 1, 106, 99, 112 })]
        public virtual void purgePairs()
        {
			lock (__lock)
			{
				// Matches are collected first and removed in a second pass, because removing from
				// an ArrayList while iterating it would make the iterator throw
				// ConcurrentModificationException.
				java.util.ArrayList purged = new java.util.ArrayList();
				java.util.Iterator iterator = this.__candidatePairs.iterator();
				IceCandidatePair iceCandidatePair;
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					iceCandidatePair = (IceCandidatePair)iterator.next();
					// Only pairs in the Failed or sdw state are purged; pairs in any other state
					// stay in place.
					if (Global.equals((object)iceCandidatePair.getState(), (object)CandidatePairState.Failed) || Global.equals((object)iceCandidatePair.getState(), (object)CandidatePairState.sdw))
					{
						purged.add((object)iceCandidatePair);
					}
				}
				java.util.Iterator iterator2 = purged.iterator();
				while (true)
				{
					if (!iterator2.hasNext())
					{
						break;
					}
					IceCandidatePair iceCandidatePair2 = (IceCandidatePair)iterator2.next();
					this.removeCandidatePair(iceCandidatePair2);
				}
			}
        }
    }
}
