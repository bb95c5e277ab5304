using System.Runtime.CompilerServices;
using IKVM.Attributes;

using util = java.util;


namespace valmebex
{
	[Signature("<T:Lfm/BaseDelegate<TT;>;>Ljava/lang/Object;")]
	public abstract class BaseDelegate : java.lang.Object
	{
		[Signature("Ljava/util/ArrayList<TT;>;")]
		internal util.ArrayList chain;

		/// <summary>
		/// Held by merge, split and getDelegates for every access to chain.
		/// </summary>
		internal object @lock;

		[Signature("()TT;")]
		// Subclasses implement both through their bridge methods (the __n names below).
		public BaseDelegate newInstance() => __n8dee2fbece009505076aee96();

		public abstract BaseDelegate __n8dee2fbece009505076aee96();

		[Signature("()TT;")]
		public BaseDelegate self() => __n83c2e5b1859811e5b8ec729c();

		public abstract BaseDelegate __n83c2e5b1859811e5b8ec729c();

		/// <summary>
		/// Instantiates a new BaseDelegate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				159, 141, 98, 137, 108
			})]
		public BaseDelegate()
		{
			this.chain = new java.util.ArrayList();
			this.@lock = new java.lang.Object();
		}

		/// <summary>
		/// Merges the target delegate with current delegate. The call chain created by this delegate will now be
		/// executed also on the target. The scoping context will be the one of the current one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				159, 139, 66, 174, 174,
				168, 179, 174, 235, 69,
				174, 147
			})]
		[Signature("(TT;)TT;")]
		internal virtual BaseDelegate merge(BaseDelegate targetDelegate)
		{
			lock (this.@lock)
			{
				// A lone delegate returns a new instance holding both and stays unchanged, so
				// callers must keep the return value.
				if (chain.size() == 0)
				{
					BaseDelegate merged = newInstance();
					merged.chain.add(self());
					merged.chain.add(targetDelegate);
					return merged;
				}
				// An existing chain gets target appended in place.
				chain.add(targetDelegate);
				BaseDelegate baseDelegate = self();
				return baseDelegate;
			}
		}

		///	<summary>
		/// Removes the target delegate from this delegate call chain. Notice that removing all delegates from this chain will not remove this
		/// particular delegate from the parent delegate or from any targets. By calling this method you are just editing the internal structure of the delegate,
		/// not the structure of other integrating objects. Also, make sure you release all references to this object from other places because the delegate will no longer work.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				159, 132, 130, 174, 174,
				170, 238, 69, 243, 70,
				177, 176, 174, 227, 55,
				231, 78, 174, 235, 69,
				179
			})]
		[Signature("(TT;)TT;")]
		internal virtual BaseDelegate split(BaseDelegate targetDelegate)
		{
			lock (this.@lock)
			{
				// A lone delegate splits to null only when removing itself.
				if (chain.size() == 0)
				{
					if ((object)self() == (object)targetDelegate)
						return (BaseDelegate)null;
					return self();
				}
				int i;
				// Matches by reference and removes only the first occurrence; an absent target
				// changes nothing.
				for (i = 0; i < chain.size(); i++)
				{
					if (!((object)chain.get(i) == (object)targetDelegate))
						continue;
					chain.remove(i);
					break;
				}
				// A chain left empty returns null.
				if (chain.size() == 0)
					return (BaseDelegate)null;
				BaseDelegate baseDelegate = self();
				return baseDelegate;
			}
		}

		/// <summary>
		/// Gets the list of subdelegates associated with this delegate.
		/// @return list of subdelegates
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/ArrayList<TT;>;")]
		[LineNumberTable(new byte[]
			{
				159, 119, 66, 206, 103,
				159, 2, 105, 99, 106
			})]
		public virtual util.ArrayList getDelegates()
		{
			lock (this.@lock)
			{
				// Returns a copy, so callers can iterate it without the lock.
				util.ArrayList arrayList = new util.ArrayList();
				util.Iterator iterator = chain.iterator();
				while (iterator.hasNext())
				{
					BaseDelegate o = (BaseDelegate)iterator.next();
					((util.Collection)arrayList).add(o);
				}
				return arrayList;
			}
		}
	}
}
