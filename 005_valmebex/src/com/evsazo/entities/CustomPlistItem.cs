/*
 * Carries a map from string keys to values of any type on top of what RepositoryItemBase holds.
 */
using java.lang;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities
{
	public class CustomPlistItem : RepositoryItemBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			139,
			98,
			105
		})]
		public CustomPlistItem()
		{

		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable(17)]
		public virtual java.util.HashMap getValues()
		{
			return this.values;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			137,
			98,
			104
		})]
		public virtual void setValues(java.util.HashMap values)
		{
			this.values = values;
		}

		/// <summary>
		/// Null until setValues is called. getValues returns this same map, so changes made through
		/// the returned map change the item.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal java.util.HashMap values;
	}
}
