/*
 * Holds a float together with a flag that says whether a value has been set. The flag is set to
 * true by the float constructor, by the boxed constructor when its argument is not null, and by
 * setValue, and nothing in the class sets it back to false. getValueOrDefault and toString give 0
 * when there is no value, so an empty instance looks the same as one that holds 0.
 */
using valmebex.mitavik;

using System;

namespace valmebex.mitavik
{
	public class NullableFloat : java.lang.Object
	{

		/// <summary>
		/// Starts as false and becomes true only through a constructor or setValue, so an instance
		/// that once held a value never becomes empty again.
		/// </summary>
		internal bool _hasValue;

		internal float _value;

		/// <summary>
		/// A null argument leaves both fields at their defaults, so the instance is empty and its
		/// stored value is 0f.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 98, 105, 132, 104, 141 })]
		public NullableFloat(java.lang.Float value) : base()
		{
			if (value != null)
			{
				this._hasValue = true;
				this._value = value.floatValue();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 162, 105, 104, 105 })]
		public NullableFloat(float value) : base()
		{
			this._hasValue = true;
			this._value = value;
		}

		/// <summary>
		/// Returns the stored field without checking the flag, so an empty instance returns 0f
		/// instead of failing.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(45)]
		public virtual float getValue()
		{
			return this._value;
		}

		[IKVM.Attributes.LineNumberTable(40)]
		public virtual bool getHasValue()
		{
			return this._hasValue;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(16)]
		public NullableFloat() : base()
		{
			return;
		}

		/// <summary>
		/// For example, nullValue().getValueOrDefault() is 0f, and new
		/// NullableFloat(2.5f).getValueOrDefault() is 2.5f.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 162, 137, 136 })]
		public virtual float getValueOrDefault()
		{
			if (this._hasValue)
			{
				return this._value;
			}
			return 0f;
		}

		/// <summary>
		/// Passes a null boxed Float, which takes the empty branch of that constructor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(13)]
		public static NullableFloat nullValue()
		{
			return new NullableFloat((java.lang.Float)null);
		}

		/// <summary>
		/// Gives the same answer as getHasValue.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(35)]
		public virtual bool hasValue()
		{
			return getHasValue();
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 130, 105 })]
		public virtual void setValue(float value)
		{
			this._hasValue = true;
			this._value = value;
		}

		/// <summary>
		/// An empty instance prints "0.0", the same text as a stored 0f.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(64)]
		public override string toString()
		{
			return new java.lang.Float(getValueOrDefault()).toString();
		}
	}
}
