namespace valmebex.mitavik
{
	/// <summary>
	/// Wraps the Java atomic integer so each single operation is atomic across threads. Overflow
	/// wraps around rather than throwing.
	/// </summary>
	public class AtomicInteger : java.lang.Object
	{
		internal java.util.concurrent.atomic.AtomicInteger _integer;

		public AtomicInteger()
		{
			_integer = new java.util.concurrent.atomic.AtomicInteger();
		}

		/// <summary>
		/// Initializes a new instance of the AtomicInteger class.
		/// </summary>
		/// <param name="initialValue">The initial value of the integer.</param>
		public AtomicInteger(int initialValue)
		{
			_integer = new java.util.concurrent.atomic.AtomicInteger(initialValue);
		}

		/// <summary>
		/// Returns the value read just before the swap attempt, not a success flag. Callers compare
		/// it with expected to tell whether their swap applied.
		/// </summary>
		public virtual int compareAndSwap(int expected, int newValue)
		{
			while (true)
			{
				var previousValue = _integer.get();
				if (previousValue != expected || _integer.compareAndSet(expected, newValue))
				{
					return previousValue;
				}
			}
		}

		/// <summary>
		/// Gets the value of the integer.
		/// </summary>
		public virtual int getValue()
		{
			int retVal = _integer.get();
			return retVal;
		}

		/// <summary>
		/// Adds the specified value to the value of the integer and returns the new value.
		/// </summary>
		/// <param name="value">The value to add to the current one.</param>
		public virtual int add(int value)
		{
			int retVal = _integer.addAndGet(value);
			return retVal;
		}

		/// <summary>
		/// Subtracts the specified value from the value of the integer and returns the new value.
		/// </summary>
		/// <param name="value">The value to subtract from the current one.</param>
		public virtual int subtract(int value)
		{
			// Implemented as adding the negation. For int.MinValue the negation wraps to itself,
			// which gives the same wrapped result as subtracting it.
			int retVal = _integer.addAndGet(-value);
			return retVal;
		}

		/// <summary>
		/// Increments the value of the integer and returns the new value.
		/// </summary>
		public virtual int increment()
		{
			int retVal = _integer.incrementAndGet();
			return retVal;
		}

		/// <summary>
		/// Decrements the value of the integer and returns the new value.
		/// </summary>
		public virtual int decrement()
		{
			int retVal = _integer.decrementAndGet();
			return retVal;
		}
	}
}
