/*
 * Holds six atomic counters about pool use and computes percentages and totals from them. Other
 * types in the assembly can reach the counters through the internal fields, but this class only
 * reads them. Hits and misses make up the call total, which is the base for both percentages.
 * toString formats all seven getters into one line. Each getter reads its counters separately, so
 * a result can mix values taken at different moments while the counters are being updated.
 */
using System;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    public class PoolStatistics : java.lang.Object
    {        
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 120, 98, 105, 108, 108, 108, 108, 108, 108 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PoolStatistics()
        {
            this.__hits = new AtomicInteger();
            this.__misses = new AtomicInteger();
            this.__creates = new AtomicInteger();
            this.__paddingWasted = new AtomicInteger();
            this.__totalPoolSize = new AtomicInteger();
            this.__pendingPoolSize = new AtomicInteger();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]        
        [IKVM.Attributes.LineNumberTable(67)]
        public virtual int getTotalCalls()
        {
            // For example, 30 hits and 10 misses give a total of 40.
            return __hits.getValue() + __misses.getValue();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(31)]
        public virtual double getHitPercentage()
        {
            // Both values are cast to double before dividing, so integer division cannot truncate
            // the result: 30 / 40 * 100 gives 75.0. With no calls recorded, 0.0 / 0.0 yields NaN
            // rather than throwing.
            return (double)__hits.getValue() / (double)getTotalCalls() * 100.0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(40)]
        public virtual double getMissPercentage()
        {
            // Creates are subtracted from misses before dividing: 10 misses and 4 creates over 40
            // calls give 6 / 40 * 100 = 15.0. Whenever creates are above zero, the two percentages
            // add up to less than 100.
            return (double)(__misses.getValue() - __creates.getValue()) / (double)getTotalCalls() * 100.0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(76)]
        public virtual int getTotalPools()
        {
            return __creates.getValue();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(22)]
        public virtual int getActivePools()
        {
            // Reads the same counter as getTotalPools.
            return __creates.getValue();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(58)]
        public virtual int getPendingPoolSize()
        {
            return __pendingPoolSize.getValue();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(85)]
        public virtual int getTotalPoolSize()
        {
            return __totalPoolSize.getValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]        
        [IKVM.Attributes.LineNumberTable(49)]
        public virtual int getPaddingWasted()
        {
            return __paddingWasted.getValue();
        }        

        [MethodImpl(MethodImplOptions.NoInlining)]        
        [IKVM.Attributes.LineNumberTable(104)]
        public override string toString()
        {
            // Each placeholder from {0} to {6} takes the array entry at the same position, so
            // reordering the array changes the labels that the values appear under.
            return StringExtensions.format("Hits: {0}, Misses: {1}, TotalPools: {2}, ActivePools: {3}, PendingSize: {4}, TotalSize:{5}, WastedPadding: {6}", new object[]
			{
				DoubleExtensions.toString(java.lang.Double.valueOf(getHitPercentage())),
				DoubleExtensions.toString(java.lang.Double.valueOf(getMissPercentage())),
				IntegerExtensions.toString(java.lang.Integer.valueOf(getTotalPools())),
				IntegerExtensions.toString(java.lang.Integer.valueOf(getActivePools())),
				IntegerExtensions.toString(java.lang.Integer.valueOf(getPendingPoolSize())),
				IntegerExtensions.toString(java.lang.Integer.valueOf(getTotalPoolSize())),
				IntegerExtensions.toString(java.lang.Integer.valueOf(getPaddingWasted()))
			});
        }
        
        /// <summary>
        /// These fields are internal rather than private, so any type in the assembly can reach
        /// them directly.
        /// </summary>
        internal AtomicInteger __creates;

        internal AtomicInteger __hits;

        internal AtomicInteger __misses;

        internal AtomicInteger __paddingWasted;

        internal AtomicInteger __pendingPoolSize;

        internal AtomicInteger __totalPoolSize;
    }
}
