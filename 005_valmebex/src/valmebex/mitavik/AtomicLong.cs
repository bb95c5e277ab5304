namespace valmebex.mitavik
{
	/// <summary>
	/// Wraps the Java atomic long so each single operation is atomic across threads. Overflow wraps
	/// around rather than throwing.
	/// </summary>
	public class AtomicLong : java.lang.Object
	{
		internal java.util.concurrent.atomic.AtomicLong _long;

		/// <summary>
		/// Initializes a new instance of the AtomicLong class.
		/// </summary>
		public AtomicLong()
		{
			_long = new java.util.concurrent.atomic.AtomicLong();
		}

		/// <summary>
		/// Initializes a new instance of the AtomicLong class.
		/// </summary>
		/// <param name="initialValue">The initial value of the long.</param>
		public AtomicLong(long initialValue)
		{
			_long = new java.util.concurrent.atomic.AtomicLong(initialValue);
		}

		/// <summary>
		/// Returns the value read just before the swap attempt, not a success flag. Callers compare
		/// it with expected to tell whether their swap applied.
		/// </summary>
		public virtual long compareAndSwap(long expected, long newValue)
		{
			while (true)
			{
				var previousValue = _long.get();
				if (previousValue != expected || _long.compareAndSet(expected, newValue))
				{
					return previousValue;
				}
			}
		}

		/// <summary>
		/// Gets the value of the long.
		/// </summary>
		public virtual long getValue()
		{
			long retVal = _long.get();
			return retVal;
		}

		/// <summary>
		/// Adds the specified value to the value of the long and returns the new value.
		/// </summary>
		/// <param name="value">The value to add to the current one.</param>
		public virtual long add(long value)
		{
			long retVal = _long.addAndGet(value);
			return retVal;
		}

		/// <summary>
		/// Subtracts the specified value from the value of the long and returns the new value.
		/// </summary>
		/// <param name="value">The value to subtract from the current one.</param>
		public virtual long subtract(long value)
		{
			// Implemented as adding the negation. For long.MinValue the negation wraps to itself,
			// with the same wrapped result.
			long retVal = _long.addAndGet(-value);
			return retVal;
		}

		/// <summary>
		/// Increments the value of the long and returns the new value.
		/// </summary>
		public virtual long increment()
		{
			long retVal = _long.incrementAndGet();
			return retVal;
		}

		/// <summary>
		/// Decrements the value of the long and returns the new value.
		/// </summary>
		public virtual long decrement()
		{
			long retVal = _long.decrementAndGet();
			return retVal;
		}
	}
}
