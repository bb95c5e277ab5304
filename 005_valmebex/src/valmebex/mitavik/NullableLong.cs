/*
 * Holds a long together with a flag that says whether a value has been set. The flag is set to
 * true by the long constructor, by the boxed constructor when its argument is not null, and by
 * setValue, and nothing in the class sets it back to false. getValueOrDefault and toString give 0
 * when there is no value, so an empty instance looks the same as one that holds 0.
 */
using valmebex.mitavik;

using System;

namespace valmebex.mitavik
{
	public class NullableLong : java.lang.Object
	{

		/// <summary>
		/// Starts as false and becomes true only through a constructor or setValue, so an instance
		/// that once held a value never becomes empty again.
		/// </summary>
		internal bool _hasValue;

		internal long _value;

		/// <summary>
		/// Returns the stored field without checking the flag, so an empty instance returns 0L
		/// instead of failing.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(46)]
		public virtual long getValue()
		{
			return this._value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 66, 105, 104, 104 })]
		public NullableLong(long value) : base()
		{
			this._hasValue = true;
			this._value = value;
		}

		/// <summary>
		/// A null argument leaves both fields at their defaults, so the instance is empty and its
		/// stored value is 0L.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 130, 105, 132, 104, 141 })]
		public NullableLong(java.lang.Long value) : base()
		{
			if (value != null)
			{
				this._hasValue = true;
				this._value = value.longValue();
			}
		}

		[IKVM.Attributes.LineNumberTable(41)]
		public virtual bool getHasValue()
		{
			return this._hasValue;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(17)]
		public NullableLong() : base()
		{
			return;
		}

		/// <summary>
		/// For example, nullValue().getValueOrDefault() is 0L, and new
		/// NullableLong(42L).getValueOrDefault() is 42L.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 128, 66, 137, 136 })]
		public virtual long getValueOrDefault()
		{
			if (this._hasValue)
			{
				return this._value;
			}
			return 0L;
		}

		/// <summary>
		/// Passes a null boxed Long, which takes the empty branch of that constructor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(13)]
		public static NullableLong nullValue()
		{
			return new NullableLong((java.lang.Long)null);
		}

		/// <summary>
		/// Gives the same answer as getHasValue.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(36)]
		public virtual bool hasValue()
		{
			return getHasValue();
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 162, 104 })]
		public virtual void setValue(long value)
		{
			this._hasValue = true;
			this._value = value;
		}

		/// <summary>
		/// An empty instance prints "0", the same text as a stored 0L.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(65)]
		public override string toString()
		{
			return new java.lang.Long(getValueOrDefault()).toString();
		}
	}
}
