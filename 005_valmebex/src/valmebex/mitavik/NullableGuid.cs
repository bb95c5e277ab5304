/*
 * Wraps a Guid in the base Nullable class, which keeps it in its value field and decides
 * hasValue(). getValue and getValueOrDefault cast that field back to Guid. When hasValue() is
 * false, getValueOrDefault and toString use Guid.empty in its place. nullValue and emptyValue are
 * two different starting points: one passes null to the base class, and the other stores
 * Guid.empty as its value.
 */
using valmebex.mitavik;
using System;

namespace valmebex.mitavik
{
	[IKVM.Attributes.Signature("Lfm/mitavik/Nullable<Lfm/mitavik/Guid;>;")]
	public class NullableGuid : Nullable
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 98, 106 })]
		public NullableGuid(Guid value) : base((object)value)
		{
			return;
		}

		/// <summary>
		/// Casts the stored field without checking hasValue(), so an empty instance can return
		/// null.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(30)]
		public virtual Guid getValue()
		{
			return (Guid)((object)this.value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 66, 105 })]
		public NullableGuid() : base()
		{
			return;
		}

		/// <summary>
		/// Uses Guid.empty whenever the base class reports no value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 66, 137, 141 })]
		public virtual Guid getValueOrDefault()
		{
			if (hasValue())
			{
				return (Guid)((object)this.value);
			}
			return Guid.empty;
		}

		/// <summary>
		/// Passes null to the base class; unlike emptyValue, no Guid is stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(10)]
		public static NullableGuid nullValue()
		{
			return new NullableGuid((Guid)null);
		}

		/// <summary>
		/// Stores Guid.empty as an actual value; whenever hasValue() is false, toString prints the
		/// same text for nullValue() as it does for this.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(15)]
		public static NullableGuid emptyValue()
		{
			return new NullableGuid(Guid.empty);
		}

		/// <summary>
		/// Writes the base class field directly; whether a null argument counts as having a value
		/// is decided by the base class.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 162, 104 })]
		public virtual void setValue(Guid value)
		{
			this.value = ((object)value);
		}

		/// <summary>
		/// Goes through getValueOrDefault, so an instance without a value prints the text of
		/// Guid.empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(49)]
		public override string toString()
		{
			return Guid.toString(getValueOrDefault());
		}
	}
}
