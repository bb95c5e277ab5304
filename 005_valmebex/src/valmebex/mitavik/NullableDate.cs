/*
 * Typed Date view over Nullable. null means empty, and getValueOrDefault substitutes the current
 * time. There is no toString override.
 */
namespace valmebex.mitavik
{
	[global::IKVM.Attributes.Signature("Lfm/mitavik/Nullable<Ljava/util/Date;>;")]
	public class NullableDate : valmebex.mitavik.Nullable
	{
		[global::IKVM.Attributes.LineNumberTable(27)]
		public virtual global::java.util.Date getValue()
		{
			// Unchecked cast; null when the holder is empty.
			return (global::java.util.Date)value;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 138, 98, 105
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableDate() : 
				base()
		{
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 137, 130, 106
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableDate(global::java.util.Date value) : 
				base((object)value)
		{
		}
		[global::IKVM.Attributes.LineNumberTable(12)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.NullableDate nullValue()
		{
			return new valmebex.mitavik.NullableDate((global::java.util.Date)null);
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 134, 66, 104
		})]
		public virtual void setValue(global::java.util.Date value)
		{
			// Storing null empties the holder, since hasValue tests for null.
			this.value = value;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 133, 98, 137, 141
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::java.util.Date getValueOrDefault()
		{
			if (hasValue())
			{
				return (global::java.util.Date)value;
			}
			else
			{
				// new Date() is the current moment, so an empty holder returns a different time on
				// each call rather than a fixed default.
				return new global::java.util.Date();
			}
		}
	}
}
