/*
 * Wraps a list of AppUsage entries in an object.
 */
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
	public class AppUsages : Object
	{

		[Signature("Ljava/util/List<Lcom/evsazo/entities/AppUsage;>;")]
		internal java.util.List appUsages;

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/AppUsage;>;")]
		[LineNumberTable(13)]
		public virtual List getAppUsages()
		{
			return this.appUsages;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/AppUsage;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			98,
			104
		})]
		public virtual void setAppUsages(List appUsages)
		{
			this.appUsages = appUsages;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			137,
			98,
			105,
			104
		})]
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/AppUsage;>;)V")]
		public AppUsages(List appUsages)
		{
			// Stores the caller's list as given, so a null argument is kept and later changes to
			// that list show through this object.
			this.appUsages = appUsages;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			136,
			98,
			105,
			108
		})]
		public AppUsages()
		{
			// Starts with an empty ArrayList, so an object built this way returns a non-null list
			// until setAppUsages stores something else.
			this.appUsages = new ArrayList();
		}
	}
}
