/*
 * Wraps the list of ProfileConditionItem entries for a profile; the list starts null and is passed
 * in and out by reference, with no copy or validation.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace com.evsazo.entities.profiles
{
	public class ProfileCondition : java.lang.Object
	{
		/// <summary>
		/// A raw List whose Signature records ProfileConditionItem elements; the element type is
		/// not checked at run time.
		/// </summary>
		[Signature("Ljava/util/List<Lcom/evsazo/entities/profiles/ProfileConditionItem;>;")]
		internal List profileConditionItems;
		
		[Signature("()Ljava/util/List<Lcom/evsazo/entities/profiles/ProfileConditionItem;>;")]
		[LineNumberTable(9)]
		public virtual List getProfileConditionItems()
		{
			return profileConditionItems;
		}
		
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/profiles/ProfileConditionItem;>;)V")]
		[LineNumberTable(new byte[] { 159, 139, 98, 104 })]
		public virtual void setProfileConditionItems(List profileConditionItems)
		{
			this.profileConditionItems = profileConditionItems;
		}
		
		[LineNumberTable(new byte[] { 159, 138, 66, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfileCondition()
		{
		}
	}
}
