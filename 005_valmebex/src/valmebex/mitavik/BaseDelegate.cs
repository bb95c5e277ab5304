/*
 * Keeps a list of handlers behind one delegate object, so handlers can be combined and removed
 * under a per-instance lock. A delegate with an empty chain stands for a single handler. Merging
 * into it builds a new combined instance that holds both handlers, and later merges and splits
 * edit that combined chain in place. Subclasses supply newInstance and self, which the base class
 * uses to build and return the typed result, and getDelegates hands out a copy of the chain.
 */
using System;
namespace valmebex.mitavik
{
	/// <summary>Manages event handlers that are subscribed to an event.
	/// 
	///  </summary>
	[global::IKVM.Attributes.SignatureAttribute("<T:Lfm/mitavik/BaseDelegate<TT;>;>Ljava/lang/Object;")]
	public abstract class BaseDelegate : global::java.lang.Object
	{
	
		//
		// MEMBERS
		//

		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/ArrayList<TT;>;")]
	internal global::java.util.ArrayList chain;

		/// <summary>
		/// Guards every read and change of chain, since merge, split and getDelegates all take this
		/// same lock.
		/// </summary>
		internal object @lock;

		//
		// CONSTRUCTORS
		//

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 141, 98, 137, 108 })]
		public BaseDelegate()
			: base()
		{
			this.chain = new global::java.util.ArrayList();
			this.@lock = new global::java.lang.Object();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(TT;)TT;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 66, 174, 174, 168, 179, 174, 235, 69, 174, 147 })]
		internal virtual global::valmebex.mitavik.BaseDelegate merge(global::valmebex.mitavik.BaseDelegate targetDelegate)
		{
			lock (this.@lock)
			{
				// An empty chain means a single handler, so it is left untouched and both handlers
				// go into a fresh combined instance: a.merge(b) returns a new c with chain [a, b],
				// and c.merge(d) then gives [a, b, d] and returns c itself.
				if (this.chain.size() == 0)
				{
					global::valmebex.mitavik.BaseDelegate merged = this.newInstance();
					merged.chain.@add(this.self());
					merged.chain.@add(targetDelegate);
					return merged;
				}
				this.chain.@add(targetDelegate);
				return this.self();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(TT;)TT;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 130, 174, 174, 170, 238, 69, 243, 70, 177, 176, 174, 227, 55, 231, 78, 174, 235, 69, 179 })]
		internal virtual global::valmebex.mitavik.BaseDelegate split(global::valmebex.mitavik.BaseDelegate targetDelegate)
		{
			lock (this.@lock)
			{
				if (this.chain.size() == 0)
				{
					// Compares references, so a single handler can only remove itself, and doing
					// so yields null for no handlers left.
					if ((object)this.self() == (object)targetDelegate)
					{
						return null;
					}
					return this.self();
				}
				for (int i = 0; i < this.chain.size(); i++)
				{
					if ((object)this.chain.@get(i) == (object)targetDelegate)
					{
						// Removes only the first matching entry, so a handler merged twice needs
						// two splits to disappear.
						this.chain.@remove(i);
						break;
					}
				}
				// A chain emptied here yields null, while one with entries left, even a single
				// entry, returns this combined instance rather than that entry.
				if (this.chain.size() == 0)
				{
					return null;
				}
				return this.self();
			}
		}

		[global::IKVM.Attributes.SignatureAttribute("()TT;")]
		public abstract global::valmebex.mitavik.BaseDelegate newInstance();

		[global::IKVM.Attributes.SignatureAttribute("()TT;")]
		public abstract global::valmebex.mitavik.BaseDelegate self();

		//
		// GETTERS AND SETTERS
		//

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/ArrayList<TT;>;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 119, 66, 206, 103, 159, 2, 105, 99, 106 })]
		public virtual global::java.util.ArrayList getDelegates()
		{
			object obj;
			global::System.Threading.Monitor.Enter(obj = this.@lock);
			global::java.util.ArrayList result;
			try
			{
				// Copies the entries while locked, so callers can iterate or change the result
				// without holding the lock or seeing later merges and splits.
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
				global::java.util.Iterator iterator = this.chain.iterator();
				while (iterator.hasNext())
				{
					global::valmebex.mitavik.BaseDelegate baseDelegate = (global::valmebex.mitavik.BaseDelegate)iterator.next();
					arrayList.@add(baseDelegate);
				}
				result = arrayList;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(obj);
			}
			return result;
		}
	}
}
