/*
 * Defines a three-argument function that computes its result by calling one delegate from
 * getDelegates(). It uses the first delegate the iterator yields, returns that delegate's result
 * and never calls the rest. With no delegates it returns null. The other members return either
 * this instance or a new, empty Function3.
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
	/// Represents a delegate function that returns a value and takes 3 parameters.
	/// </summary>
	[Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;R:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/Function3<TT1;TT2;TT3;TR;>;>;")]
	public class Function3 : valmebex.BaseDelegate
	{
		/// <summary>
		/// Passes p1, p2 and p3 unchanged to the first delegate and returns its result. For
		/// example, with delegates returning "a" and "b", the call returns "a". A first element
		/// that is not a Function3 throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(TT1;TT2;TT3;)TR;")]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			127,
			2,
			141
		})]
		public virtual object invoke(object p1, object p2, object p3)
		{
			Iterator iterator = this.getDelegates().iterator();
			if (iterator.hasNext())
			{
				valmebex.Function3 function = (valmebex.Function3)iterator.next();
				return function.invoke(p1, p2, p3);
			}
			// Runs only when the collection is empty, so callers cannot distinguish this from a
			// delegate that returned null.
			return null;
		}

		[Signature("()Lfm/Function3<TT1;TT2;TT3;TR;>;")]
		[LineNumberTable(15)]
		public virtual new valmebex.Function3 self()
		{
			return this;
		}

		/// <summary>
		/// Constructs a new Function3 without copying anything from the current one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Lfm/Function3<TT1;TT2;TT3;TR;>;")]
		[LineNumberTable(11)]
		public virtual valmebex.Function3 newInstance()
		{
			return new valmebex.Function3();
		}

		/// <summary>
		/// Delegates to newInstance() and returns the result as BaseDelegate.
		/// </summary>
		[LineNumberTable(8)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseDelegate __n8dee2fbece009505076aee96()
		{
			return this.newInstance();
		}

		/// <summary>
		/// Delegates to self(), so the result is this object.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return this.self();
		}

		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Function3()
		{

		}
	}
}
