/*
 * Defines a five-argument action that fans one call out to the delegates returned by the inherited
 * getDelegates(), passing the same five arguments to each of them in iteration order. The other
 * members are overrides of BaseDelegate methods, and they hand back either this instance or a
 * fresh, empty Action5.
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
	/// Represents a delegate function that takes 5 parameters.
	/// </summary>
	[Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;T5:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/Action5<TT1;TT2;TT3;TT4;TT5;>;>;")]
	public class Action5 : valmebex.BaseDelegate
	{
		/// <summary>
		/// Walks the delegate collection and calls invoke on each element with the arguments
		/// unchanged, so with no delegates nothing happens. Each element is cast to Action5, and an
		/// element of any other type throws InvalidCastException at that point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(TT1;TT2;TT3;TT4;TT5;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			127,
			2,
			110,
			99
		})]
		public virtual void invoke(object p1, object p2, object p3, object p4, object p5)
		{
			Iterator iterator = this.getDelegates().iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				valmebex.Action5 action = (valmebex.Action5)iterator.next();
				// An exception thrown by one delegate leaves this loop, so the delegates after it
				// are not called.
				action.invoke(p1, p2, p3, p4, p5);
			}
		}

		[Signature("()Lfm/Action5<TT1;TT2;TT3;TT4;TT5;>;")]
		[LineNumberTable(15)]
		public virtual new valmebex.Action5 self()
		{
			return this;
		}

		/// <summary>
		/// Returns the same object as self(), typed as BaseDelegate to match the overridden
		/// signature.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return this.self();
		}

		/// <summary>
		/// Forwards to newInstance(), so a subclass that overrides newInstance() also changes what
		/// this returns.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseDelegate __n8dee2fbece009505076aee96()
		{
			return this.newInstance();
		}

		/// <summary>
		/// Builds a new Action5 through the parameterless constructor, not a copy of this one, so a
		/// subclass gets a plain Action5 unless it overrides this.
		/// </summary>
		[Signature("()Lfm/Action5<TT1;TT2;TT3;TT4;TT5;>;")]
		[LineNumberTable(11)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual valmebex.Action5 newInstance()
		{
			return new valmebex.Action5();
		}

		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Action5()
		{

		}
	}
}
