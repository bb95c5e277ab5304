/*
 * Defines a four-argument function whose invoke takes its value from the first delegate in the
 * getDelegates() collection. Delegates after the first are not called, and an empty collection
 * yields null. self() returns this object and newInstance() creates an empty Function4, each also
 * exposed through a BaseDelegate-typed override.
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
	/// Represents a delegate function that returns a value and takes 4 parameters.
	/// </summary>
	[Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;R:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/Function4<TT1;TT2;TT3;TT4;TR;>;>;")]
	public class Function4 : valmebex.BaseDelegate
	{
		/// <summary>
		/// Takes the first delegate from the iterator, casts it to Function4 and returns its result
		/// for the four arguments. For example, with three delegates, only the first runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(TT1;TT2;TT3;TT4;)TR;")]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			127,
			2,
			143
		})]
		public virtual object invoke(object p1, object p2, object p3, object p4)
		{
			Iterator iterator = this.getDelegates().iterator();
			if (iterator.hasNext())
			{
				valmebex.Function4 function = (valmebex.Function4)iterator.next();
				return function.invoke(p1, p2, p3, p4);
			}
			// Null result when no delegate exists, which matches a delegate that itself returned
			// null.
			return null;
		}

		[Signature("()Lfm/Function4<TT1;TT2;TT3;TT4;TR;>;")]
		[LineNumberTable(15)]
		public virtual new valmebex.Function4 self()
		{
			return this;
		}

		/// <summary>
		/// Always returns a newly constructed Function4, even when this object is a subclass.
		/// </summary>
		[LineNumberTable(11)]
		[Signature("()Lfm/Function4<TT1;TT2;TT3;TT4;TR;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual valmebex.Function4 newInstance()
		{
			return new valmebex.Function4();
		}

		/// <summary>
		/// BaseDelegate-typed route to newInstance().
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
		/// BaseDelegate-typed route to self().
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(8)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return this.self();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(8)]
		public Function4()
		{

		}
	}
}
