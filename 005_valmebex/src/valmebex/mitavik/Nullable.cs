/*
 * Generic holder, with its type erased to object, in which a null value means empty;
 * NullableBigDecimal and NullableDate build on its shared field and hasValue.
 */
namespace valmebex.mitavik
{
	[global::IKVM.Attributes.Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
	public class Nullable : java.lang.Object
	{
		[global::IKVM.Attributes.Signature("TT;")]
		protected internal object value;
		[global::IKVM.Attributes.LineNumberTable(15)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getHasValue()
		{
			// Delegates to hasValue, so an override of hasValue changes both answers.
			return hasValue();
		}
		[global::IKVM.Attributes.LineNumberTable(12)]
		public virtual bool hasValue()
		{
			return value != null;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 141, 98, 105, 104
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Nullable()
		{
			value = null;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 140, 66, 105, 104
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TT;)V")]
		public Nullable(object value)
		{
			this.value = value;
		}
	}
}
