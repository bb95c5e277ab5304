/*
 * Holds a double with a separate presence flag. The double constructor and setValue fill it, while
 * a null Double leaves it empty. Empty reads fall back to 0.0.
 */
namespace valmebex.mitavik
{
	public class NullableDouble : java.lang.Object
	{
		/// <summary>
		/// Set only by the filling constructors and setValue; no method here sets it back to false.
		/// </summary>
		internal bool _hasValue;
		internal double _value;
		[global::IKVM.Attributes.LineNumberTable(45)]
		public virtual double getValue()
		{
			// Does not check _hasValue, so an empty holder reads as 0.0.
			return _value;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 138, 162, 105, 104, 106
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableDouble(double value)
		{
			double value2 = value;
			_hasValue = true;
			_value = (double)value2;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 136, 98, 105, 132, 104, 142
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableDouble(java.lang.Double value)
		{
			// A null Double leaves the holder empty; any non-null Double, NaN included, counts as
			// a value.
			if ((object)value != null)
			{
				_hasValue = true;
				_value = (double)value.doubleValue();
			}
		}
		[global::IKVM.Attributes.LineNumberTable(40)]
		public virtual bool getHasValue()
		{
			return _hasValue;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 129, 162, 137, 136
		})]
		public virtual double getValueOrDefault()
		{
			if (_hasValue)
			{
				return _value;
			}
			else
			{
				// An empty holder and a stored 0.0 both give zero here.
				return (double)0;
			}
		}
		[global::IKVM.Attributes.LineNumberTable(13)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.NullableDouble nullValue()
		{
			return new valmebex.mitavik.NullableDouble((java.lang.Double)null);
		}
		[global::IKVM.Attributes.LineNumberTable(16)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableDouble() : 
				base()
		{
		}
		[global::IKVM.Attributes.LineNumberTable(35)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool hasValue()
		{
			return getHasValue();
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 130, 130, 106
		})]
		public virtual void setValue(double value)
		{
			this._hasValue = true;
			double value2 = value;
			_value = (double)value2;
		}
		[global::IKVM.Attributes.LineNumberTable(64)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Formats with java.lang.Double, so 1.5 prints "1.5" and an empty holder prints "0.0".
			return (new global::java.lang.Double(getValueOrDefault())).toString();
		}
	}
}
