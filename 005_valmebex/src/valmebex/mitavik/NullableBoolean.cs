/*
 * Holds a boolean with its own presence flag instead of using Nullable. The primitive constructor
 * and setValue fill it, while the boxed constructor leaves it empty when given null. Reads that
 * ignore the flag see false when it is empty.
 */
namespace valmebex.mitavik
{
	public class NullableBoolean : java.lang.Object
	{
		/// <summary>
		/// Set to true only by the filling constructors and setValue; no method here sets it back
		/// to false, so once filled it stays filled.
		/// </summary>
		internal bool _hasValue;
		/// <summary>
		/// Meaningful only when _hasValue is true; otherwise it keeps the default false.
		/// </summary>
		internal bool _value;
		[global::IKVM.Attributes.LineNumberTable(55)]
		public virtual bool getValue()
		{
			// Does not check _hasValue, so an empty holder returns false here too.
			return _value;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 135, 97, 67, 105, 104, 104
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableBoolean(bool value)
		{
			bool value2 = value;
			_hasValue = true;
			_value = value2;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 134, 162, 105, 132, 104, 141
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableBoolean(java.lang.Boolean value)
		{
			// A null Boolean leaves both fields at their defaults, which is the empty state
			// nullValue relies on.
			if ((object)value != null)
			{
				_hasValue = true;
				_value = value.booleanValue();
			}
		}
		[global::IKVM.Attributes.LineNumberTable(50)]
		public virtual bool getHasValue()
		{
			return _hasValue;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 126, 98, 137, 136
		})]
		public virtual bool getValueOrDefault()
		{
			// The empty case and a stored false both give false; use getHasValue to tell them
			// apart.
			if (_hasValue)
			{
				return _value;
			}
			else
			{
				return false;
			}
		}
		[global::IKVM.Attributes.LineNumberTable(13)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.NullableBoolean nullValue()
		{
			// Goes through the boxed constructor with null to get an empty holder.
			return new valmebex.mitavik.NullableBoolean((java.lang.Boolean)null);
		}
		[global::IKVM.Attributes.LineNumberTable(18)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.NullableBoolean trueValue()
		{
			return new valmebex.mitavik.NullableBoolean(true);
		}
		[global::IKVM.Attributes.LineNumberTable(23)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.NullableBoolean falseValue()
		{
			return new valmebex.mitavik.NullableBoolean(false);
		}
		[global::IKVM.Attributes.LineNumberTable(26)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableBoolean() : 
				base()
		{
		}
		[global::IKVM.Attributes.LineNumberTable(45)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool hasValue()
		{
			return getHasValue();
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 127, 65, 67, 104
		})]
		public virtual void setValue(bool value)
		{
			this._hasValue = true;
			bool value2 = value;
			_value = value2;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 124, 130, 137, 135
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Prints capitalised "True" or "False", not Java's lowercase forms; an empty holder
			// prints "False".
			if (getValueOrDefault())
			{
				return "True";
			}
			else
			{
				return "False";
			}
		}
	}
}
