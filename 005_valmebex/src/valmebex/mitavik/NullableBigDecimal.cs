/*
 * Typed BigDecimal view over Nullable. getValue gives null when the holder is empty,
 * getValueOrDefault substitutes zero, and toString always prints the default form.
 */
namespace valmebex.mitavik
{
	[global::IKVM.Attributes.Signature("Lfm/mitavik/Nullable<Ljava/math/BigDecimal;>;")]
	public class NullableBigDecimal : valmebex.mitavik.Nullable
	{
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 137, 130, 106
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableBigDecimal(global::java.math.BigDecimal value) : 
				base((object)value)
		{
		}
		[global::IKVM.Attributes.LineNumberTable(27)]
		public virtual global::java.math.BigDecimal getValue()
		{
			// Unchecked cast of the shared field; returns null when the holder is empty.
			return (global::java.math.BigDecimal)value;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 133, 98, 137, 141
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::java.math.BigDecimal getValueOrDefault()
		{
			if (hasValue())
			{
				return (global::java.math.BigDecimal)value;
			}
			else
			{
				// Builds a new BigDecimal zero with scale 0 on each call; the stored field stays
				// null.
				return new global::java.math.BigDecimal(0);
			}
		}
		[global::IKVM.Attributes.LineNumberTable(12)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.NullableBigDecimal nullValue()
		{
			// Gives the same empty holder as the no-argument constructor.
			return new valmebex.mitavik.NullableBigDecimal((global::java.math.BigDecimal)null);
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 138, 98, 105
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableBigDecimal() : 
				base()
		{
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 134, 66, 104
		})]
		public virtual void setValue(global::java.math.BigDecimal value)
		{
			// Passing null empties the holder again, because hasValue only tests for null.
			this.value = value;
		}
		[global::IKVM.Attributes.LineNumberTable(46)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Never prints "null": an empty holder renders as "0", the same as a stored zero.
			return getValueOrDefault().toString();
		}
	}
}
