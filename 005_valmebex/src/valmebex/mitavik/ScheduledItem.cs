/*
 * Holds the settings and run-time bookkeeping for one scheduled callback: delay, interval, backoff
 * multiplier, count and lifetime limits, suspension times and per-attempt invocation times. The
 * class only stores these values and does not act on them, apart from raising the suspend-status
 * callback when the suspended flag changes. Limits and times use -1, from getUnset, to mean "not
 * set". The constructor fills in defaults, and reset restores most of them so the item can be used
 * again, but it keeps the id, interval and several callbacks.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;

using java.util;

namespace valmebex.mitavik
{
	internal class ScheduledItem : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 108, 66, 105, 108, 109, 127, 35, 104, 104,
			104, 104, 105, 105, 104, 108, 109, 104, 104, 109,
			109, 107
		})]
		public ScheduledItem(IAction1 defaultCallback, int delay, int interval, int lifetimeLimit, int invocationCountLimit)
		{
			// The map must exist before reset or getInvocationTime is called, because both use it
			// without a null check.
			__invocationTimes = new HashMap();
			__lastInvocationTime = getUnset();
			// The id is the new guid's text with every hyphen taken out. It is set only here, and
			// reset keeps it.
			setId(global::valmebex.mitavik.Guid.newGuid().toString().Replace("-", ""));
			setRecordDetailedInvocationTimes(value: false);
			setDefaultCallback(defaultCallback);
			setInterval(interval);
			setDelay(delay);
			setInvocationLifetimeLimit(lifetimeLimit);
			setInvocationCountLimit(invocationCountLimit);
			setInvocationCount(0);
			setIntervalBackoffMultiplier(1f);
			setOriginalInvocationTime(getUnset());
			setLastDefaultInvocationOccurred(value: false);
			// The field is already false at this point, so this call finds no change and raises no
			// callback.
			setSuspended(value: false);
			setLastResumedTime(getUnset());
			setLastSuspendedTime(getUnset());
			setTotalSuspendedDuration(0L);
		}

		/// <summary>
		/// -1 is the shared "not set" value for limits and times. getInvocationTime returns the
		/// same -1 for an attempt that has no stored time.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(114)]
		public static int getUnset()
		{
			return -1;
		}

		/// <summary>
		/// Maps a boxed Integer attempt number to a boxed Long time. It is filled only by
		/// setInvocationTime and emptied by reset.
		/// </summary>
		private HashMap __invocationTimes;

		private long __lastInvocationTime;

		private bool __suspended;

		private IAction1 _defaultCallback;

		private int _delay;

		private string _id;

		private int _interval;

		/// <summary>
		/// A value of 1 is the neutral starting point that both the constructor and reset restore.
		/// </summary>
		private float _intervalBackoffMultiplier;

		private int _invocationCount;

		private int _invocationCountLimit;

		private int _invocationLifetimeLimit;

		private bool _lastDefaultInvocationOccurred;

		private long _lastResumedTime;

		private long _lastSuspendedTime;

		private long _nextInvocationTime;

		/// <summary>
		/// When the suspended flag changes, setSuspended calls this handler and passes the item
		/// itself.
		/// </summary>
		private IAction1 _onSuspendStatusChanged;

		private long _originalInvocationTime;

		private bool _recordDetailedInvocationTimes;

		/// <summary>
		/// An opaque value that reset clears to null; the constructor never sets it.
		/// </summary>
		private object _state;

		private IAction1 _timeoutCallback;

		private long _totalSuspendedDuration;

		[IKVM.Attributes.LineNumberTable(98)]
		public virtual object getState()
		{
			return _state;
		}

		[IKVM.Attributes.LineNumberTable(47)]
		public virtual int getInvocationCount()
		{
			return _invocationCount;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 86, 98, 104
		})]
		public virtual void setState(object value)
		{
			_state = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 99, 98, 105
		})]
		public virtual void setIntervalBackoffMultiplier(float value)
		{
			_intervalBackoffMultiplier = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 83, 162, 104
		})]
		public virtual void setTimeoutCallback(IAction1 value)
		{
			_timeoutCallback = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 87, 97, 67, 104
		})]
		public virtual void setRecordDetailedInvocationTimes(bool value)
		{
			bool recordDetailedInvocationTimes = value;
			_recordDetailedInvocationTimes = recordDetailedInvocationTimes;
		}

		[IKVM.Attributes.LineNumberTable(55)]
		public virtual int getInvocationLifetimeLimit()
		{
			return _invocationLifetimeLimit;
		}

		[IKVM.Attributes.LineNumberTable(90)]
		internal virtual long getOriginalInvocationTime()
		{
			return _originalInvocationTime;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 96, 98, 104
		})]
		public virtual void setInvocationLifetimeLimit(int value)
		{
			_invocationLifetimeLimit = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 102, 98, 104
		})]
		public virtual void setDelay(int value)
		{
			_delay = value;
		}

		[IKVM.Attributes.LineNumberTable(94)]
		public virtual bool getRecordDetailedInvocationTimes()
		{
			return _recordDetailedInvocationTimes;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 128, 162, 116, 159, 5
		})]
		public virtual long getInvocationTime(int attempt)
		{
			// An attempt with no entry gives -1, the same value as getUnset, so callers cannot
			// tell it apart from a stored time of -1.
			if (__invocationTimes.containsKey(global::java.lang.Integer.valueOf(attempt)))
			{
				// The cast to Long works because setInvocationTime always stores its values as
				// Long.
				return ((java.lang.Long)__invocationTimes.get(global::java.lang.Integer.valueOf(attempt))).longValue();
			}
			return -1L;
		}

		[IKVM.Attributes.LineNumberTable(35)]
		public virtual string getId()
		{
			return _id;
		}

		[IKVM.Attributes.LineNumberTable(70)]
		internal virtual long getLastInvocationTime()
		{
			return __lastInvocationTime;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 85, 97, 67, 121, 104, 104, 100, 170
		})]
		public virtual void setSuspended(bool value)
		{
			bool suspended = value;
			// The two flags are compared as boxed Booleans. Setting the same value again does
			// nothing and raises no callback.
			if (!global::valmebex.mitavik.Global.equals(global::java.lang.Boolean.valueOf(__suspended), global::java.lang.Boolean.valueOf(suspended)))
			{
				__suspended = suspended;
				global::valmebex.mitavik.IAction1 onSuspendStatusChanged = getOnSuspendStatusChanged();
				if (onSuspendStatusChanged != null)
				{
					// The handler runs after the field has been updated, so a call to getSuspended
					// from inside it sees the new value. This setter does not change the suspended
					// or resumed times; they have their own setters.
					onSuspendStatusChanged.invoke(this);
				}
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 103, 98, 104
		})]
		public virtual void setDefaultCallback(IAction1 value)
		{
			_defaultCallback = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 88, 98, 104
		})]
		internal virtual void setOriginalInvocationTime(long value)
		{
			_originalInvocationTime = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 98, 98, 104
		})]
		internal virtual void setInvocationCount(int value)
		{
			_invocationCount = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 97, 98, 104
		})]
		public virtual void setInvocationCountLimit(int value)
		{
			_invocationCountLimit = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 90, 98, 104
		})]
		internal virtual void setNextInvocationTime(long value)
		{
			_nextInvocationTime = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 94, 97, 67, 104
		})]
		internal virtual void setLastDefaultInvocationOccurred(bool value)
		{
			bool lastDefaultInvocationOccurred = value;
			_lastDefaultInvocationOccurred = lastDefaultInvocationOccurred;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 92, 98, 104
		})]
		public virtual void setLastResumedTime(long value)
		{
			_lastResumedTime = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 91, 98, 104
		})]
		public virtual void setLastSuspendedTime(long value)
		{
			_lastSuspendedTime = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 82, 162, 104
		})]
		public virtual void setTotalSuspendedDuration(long value)
		{
			_totalSuspendedDuration = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 101, 98, 104
		})]
		private void setId(string value)
		{
			_id = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 100, 98, 104
		})]
		public virtual void setInterval(int value)
		{
			_interval = value;
		}

		[IKVM.Attributes.LineNumberTable(86)]
		public virtual IAction1 getOnSuspendStatusChanged()
		{
			return _onSuspendStatusChanged;
		}

		[IKVM.Attributes.LineNumberTable(27)]
		public virtual IAction1 getDefaultCallback()
		{
			return _defaultCallback;
		}

		[IKVM.Attributes.LineNumberTable(31)]
		public virtual int getDelay()
		{
			return _delay;
		}

		[IKVM.Attributes.LineNumberTable(39)]
		public virtual int getInterval()
		{
			return _interval;
		}

		[IKVM.Attributes.LineNumberTable(43)]
		public virtual float getIntervalBackoffMultiplier()
		{
			return _intervalBackoffMultiplier;
		}

		[IKVM.Attributes.LineNumberTable(51)]
		public virtual int getInvocationCountLimit()
		{
			return _invocationCountLimit;
		}

		[IKVM.Attributes.LineNumberTable(66)]
		public virtual bool getLastDefaultInvocationOccurred()
		{
			return _lastDefaultInvocationOccurred;
		}

		[IKVM.Attributes.LineNumberTable(74)]
		public virtual long getLastResumedTime()
		{
			return _lastResumedTime;
		}

		[IKVM.Attributes.LineNumberTable(78)]
		public virtual long getLastSuspendedTime()
		{
			return _lastSuspendedTime;
		}

		[IKVM.Attributes.LineNumberTable(82)]
		internal virtual long getNextInvocationTime()
		{
			return _nextInvocationTime;
		}

		[IKVM.Attributes.LineNumberTable(102)]
		public virtual bool getSuspended()
		{
			return __suspended;
		}

		[IKVM.Attributes.LineNumberTable(106)]
		public virtual IAction1 getTimeoutCallback()
		{
			return _timeoutCallback;
		}

		[IKVM.Attributes.LineNumberTable(110)]
		public virtual long getTotalSuspendedDuration()
		{
			return _totalSuspendedDuration;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 113, 130, 104, 104, 109, 104, 104, 108, 108,
			109, 108, 104, 104, 109, 109, 105, 110
		})]
		public virtual void reset()
		{
			// Reset puts back the constructor's defaults for timing, limits, counters and
			// suspension, and additionally clears the callback and state. It leaves the id,
			// interval, last invocation time, timeout callback, suspend-status handler and
			// detailed-recording flag as they were. The next invocation time is set to -1, whereas
			// the constructor never assigns it.
			setDefaultCallback(null);
			setState(null);
			setOriginalInvocationTime(getUnset());
			setInvocationCount(0);
			setDelay(0);
			setInvocationCountLimit(getUnset());
			setInvocationLifetimeLimit(getUnset());
			setNextInvocationTime(getUnset());
			setIntervalBackoffMultiplier(1f);
			setLastDefaultInvocationOccurred(value: false);
			// The suspend-status handler is kept through reset, so resetting an item that is
			// currently suspended still raises that handler once.
			setSuspended(value: false);
			setLastResumedTime(getUnset());
			setLastSuspendedTime(getUnset());
			setTotalSuspendedDuration(0L);
			// Removes every per-attempt time, so each attempt then reads as -1 until it is
			// recorded again.
			__invocationTimes.clear();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 95, 98, 126
		})]
		public virtual void setInvocationTime(int attempt, long time)
		{
			// The attempt number is boxed as Integer and the time as Long, which are the types
			// that getInvocationTime expects when it reads the map.
			HashMapExtensions.set(HashMapExtensions.getItem(__invocationTimes), global::java.lang.Integer.valueOf(attempt), global::java.lang.Long.valueOf(time));
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 93, 98, 104
		})]
		internal virtual void setLastInvocationTime(long value)
		{
			__lastInvocationTime = value;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 89, 98, 104
		})]
		public virtual void setOnSuspendStatusChanged(IAction1 value)
		{
			_onSuspendStatusChanged = value;
		}
	}
}
