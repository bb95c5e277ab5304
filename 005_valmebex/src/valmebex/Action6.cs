/*
 * Defines a six-argument action that forwards one call to each delegate that getDelegates()
 * yields, in the iterator's order and with identical arguments. The rest of the class supplies
 * typed and BaseDelegate-typed accessors: self() returns this object, and newInstance() creates an
 * empty Action6.
 */
namespace valmebex
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using java.lang;
	using java.util;


	/// <summary>
	/// Represents a delegate function that takes 6 parameters.
	/// </summary>
	[Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;T5:Ljava/lang/Object;T6:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/Action6<TT1;TT2;TT3;TT4;TT5;TT6;>;>;")]
	public class Action6 : valmebex.BaseDelegate
	{
		/// <summary>
		/// Calls each delegate in turn with the arguments p1 to p6 and returns nothing. An empty
		/// delegate collection makes this a no-op. Every element must be an Action6, or the cast
		/// fails with InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(TT1;TT2;TT3;TT4;TT5;TT6;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			127,
			2,
			112,
			99
		})]
		public virtual void invoke(object p1, object p2, object p3, object p4, object p5, object p6)
		{
			Iterator iterator = this.getDelegates().iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				valmebex.Action6 action = (valmebex.Action6)iterator.next();
				// A delegate that throws stops the iteration, and the remaining delegates never
				// receive the call.
				action.invoke(p1, p2, p3, p4, p5, p6);
			}
		}

		[Signature("()Lfm/Action6<TT1;TT2;TT3;TT4;TT5;TT6;>;")]
		[LineNumberTable(15)]
		public virtual new valmebex.Action6 self()
		{
			return this;
		}

		/// <summary>
		/// Always constructs a fresh Action6 through the parameterless constructor, whatever the
		/// runtime type of this object.
		/// </summary>
		[Signature("()Lfm/Action6<TT1;TT2;TT3;TT4;TT5;TT6;>;")]
		[LineNumberTable(11)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual valmebex.Action6 newInstance()
		{
			return new valmebex.Action6();
		}

		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Action6()
		{

		}

		/// <summary>
		/// Forwards to the typed newInstance(), so both entry points return the same kind of
		/// object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseDelegate __n8dee2fbece009505076aee96()
		{
			return this.newInstance();
		}

		/// <summary>
		/// Returns self(), which is this instance, under the BaseDelegate return type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return this.self();
		}
	}
}
