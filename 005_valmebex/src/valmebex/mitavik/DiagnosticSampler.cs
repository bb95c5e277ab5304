using System;

using j = java;
using ji = java.io;
using jn = java.net;
using jt = java.text;
using jtc = java.util.concurrent;

namespace valmebex.mitavik
{
    /**
     * Allows you to track and average incoming values.
     */
    [IKVM.Attributes.Signature("Ljava/lang/Object;")]
    public class DiagnosticSampler : j.lang.Object
    {
        /// <summary>
        /// Count, min, max and the write slot are atomics so addSample can run on several threads.
        /// The samples array is a ring that only ever holds the most recent values.
        /// </summary>
        private AtomicInteger __arrayPointer;
        private AtomicLong __count;
        private AtomicLong __max;
        private AtomicLong __min;
        private long[] __samples;
        private string _label;
        private long _lastValue;

        [IKVM.Attributes.LineNumberTable(28)]
        private void setLastValue(long value)
        {
            _lastValue = value;
        }

        /**
         * Creates a sampler that will average the specified number of samples.
         * 
         * @param averageSampleCount The number of samples to average.
         * @param label The name to display in the string.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(39)]
        public DiagnosticSampler(int averageSampleCount, string label)
        {
            setLastValue(0L);
            setLabel(label);
            // Starts at the largest long so the first sample always lowers it. Until a sample
            // arrives, getMin returns that value.
            __min = new AtomicLong(9223372036854775807L);
            __max = new AtomicLong();
            __count = new AtomicLong();
            __arrayPointer = new AtomicInteger();
            // averageSampleCount must be at least 1. addSample takes the slot as a remainder of
            // the array length, and a zero length throws there.
            __samples = new long[averageSampleCount];
        }

        /**
         * Creates a sampler that will average 100 samples.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(49)]
        public DiagnosticSampler(string label):
            this(100, label)
        {
        }

        [IKVM.Attributes.LineNumberTable(27)]
        private void setLabel(string value)
        {
            _label = value;
        }

        /**
         * Gets the number of samples that have been added.
         * @return The count.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(108)]
        public virtual long getCount()
        {
            return __count.getValue();
        }

        /**
         * Adds a sample to the sampler.
         * @param longSample The sample.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(112)]
        public virtual void addSample(long longSample)
        {
            setLastValue(longSample);
            __count.increment();
            // The slot is the pointer's value modulo the array length, so once the array is full
            // each sample overwrites the oldest. With 100 slots, a pointer of 205 writes slot 5.
            int value = __arrayPointer.increment();
            int length = ArrayExtensions.getLength(__samples);
            int slot;
            // A length reported as -1 sends every sample to slot 0.
            if (length == -1)
            {
                slot = 0;
            }
            else
                slot = (int) ((uint) value % (uint) length);
            __samples[slot] = longSample;
            // The first comparison skips the swap when the sample cannot lower the minimum. The
            // loop retries with a fresh value until the swap lands on the value it read. A lower
            // minimum written by another thread is therefore never replaced by a higher one.
            if (__min.getValue() > longSample)
            {
                long old = __min.getValue();
                long newMin = MathAssistant.min(old, longSample);
                while (__min.compareAndSwap(old, newMin) != old)
                {
                    old = __min.getValue();
                    newMin = MathAssistant.min(old, longSample);
                }
            }
            // Same retry scheme as the minimum, mirrored for the maximum.
            if (__max.getValue() < longSample)
            {
                long old = __max.getValue();
                long newMax = MathAssistant.max(old, longSample);
                while (__max.compareAndSwap(old, newMax) != old)
                {
                    old = __max.getValue();
                    newMax = MathAssistant.max(old, longSample);
                }
            }
        }

        /**
         * Creates a sampler that will average the specified number of samples.
         * @param averageSampleCount The number of samples to average.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(47)]
        public DiagnosticSampler(int averageSampleCount):
            this(averageSampleCount, null)
        {
        }

        /**
         * Creates a sampler that will average 100 samples.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(51)]
        public DiagnosticSampler():
            this(null)
        {
        }

        /**
         * Gets the average.
         * @return The average.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(116)]
        public virtual double getAverage()
        {
            // Averages only the slots filled so far. With 100 slots and 30 samples it sums slots 0
            // to 29 and divides by 30. With no samples this is 0.0 / 0, which yields NaN.
            long filledCount = MathAssistant.min((long) ArrayExtensions.getLength(__samples), getCount());
            double sum = 0.0;
            for (int i = 0; (long) i < filledCount; i++)
            {
                sum += __samples[i];
            }
            return sum / (double) filledCount;
        }

        /**
         * Gets the label.
         * @return The label.
         */
        [IKVM.Attributes.LineNumberTable(118)]
        public virtual string getLabel()
        {
            return _label;
        }

        /**
         * Gets the last sampled value.
         */
        [IKVM.Attributes.LineNumberTable(127)]
        public virtual long getLastValue()
        {
            return _lastValue;
        }

        /**
         * Gets the largest sample that has been seen.
         * @return The largest sample that has been seen.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(136)]
        public virtual long getMax()
        {
            return __max.getValue();
        }

        /**
         * Gets the smallest sample that has been seen.
         * @return The smallest sample that has been seen.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(145)]
        public virtual long getMin()
        {
            return __min.getValue();
        }

        /**
         * Gets the number of samples kept for the purposes of averaging.
         * @return The samples kept for the purposes of averaging.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(154)]
        public virtual int getSamplesInAverage()
        {
            return ArrayExtensions.getLength(__samples);
        }
    }
}
