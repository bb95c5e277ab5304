/*
 * Defines a two-argument function whose invoke returns a value taken from its delegate collection.
 * Unlike the action types, it does not call all of its delegates. It calls only the first one
 * yielded by getDelegates() and returns that delegate's result, or null when there are no
 * delegates. self() and newInstance() return this object or a new empty DoubleFunction.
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
	/// The return type and parameter types are object at run time, so callers must cast the result.
	/// </summary>
	[Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;R:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/DoubleFunction<TT1;TT2;TR;>;>;")]
	public class DoubleFunction : valmebex.BaseDelegate
	{
		/// <summary>
		/// Calls only the first element the iterator yields and ignores any further delegates. For
		/// example, with two delegates returning 1 and 2, the call returns 1 and the second
		/// delegate never runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(TT1;TT2;)TR;")]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			127,
			2,
			140
		})]
		public virtual object invoke(object p1, object p2)
		{
			Iterator iterator = this.getDelegates().iterator();
			if (iterator.hasNext())
			{
				valmebex.DoubleFunction doubleFunction = (valmebex.DoubleFunction)iterator.next();
				return doubleFunction.invoke(p1, p2);
			}
			// Reached only when the collection is empty, so null stands for "no delegate" as well
			// as for a delegate that returned null.
			return null;
		}

		[Signature("()Lfm/DoubleFunction<TT1;TT2;TR;>;")]
		[LineNumberTable(15)]
		public virtual new valmebex.DoubleFunction self()
		{
			return this;
		}

		/// <summary>
		/// Always yields a new DoubleFunction through the parameterless constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Lfm/DoubleFunction<TT1;TT2;TR;>;")]
		[LineNumberTable(11)]
		public virtual valmebex.DoubleFunction newInstance()
		{
			return new valmebex.DoubleFunction();
		}

		/// <summary>
		/// BaseDelegate-typed form of newInstance().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public override BaseDelegate __n8dee2fbece009505076aee96()
		{
			return this.newInstance();
		}

		/// <summary>
		/// BaseDelegate-typed form of self(), which returns this instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[LineNumberTable(8)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return this.self();
		}

		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DoubleFunction()
		{

		}
	}
}
