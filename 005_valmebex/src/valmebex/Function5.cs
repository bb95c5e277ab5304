/*
 * Defines a five-argument function that answers each call from a single delegate: the first one
 * yielded by getDelegates(). It returns that delegate's result unchanged, skips any later
 * delegates, and returns null when the collection holds none. Overrides of BaseDelegate methods
 * return this instance or a newly constructed, empty Function5.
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
	/// Represents a delegate function that returns a value and takes 5 parameters.
	/// </summary>
	[Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;T5:Ljava/lang/Object;R:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/Function5<TT1;TT2;TT3;TT4;TT5;TR;>;>;")]
	public class Function5 : valmebex.BaseDelegate
	{
		/// <summary>
		/// Forwards all five arguments to the first delegate and returns its value as object. If
		/// that delegate is not a Function5, the cast throws InvalidCastException, and any
		/// exception it throws reaches the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(TT1;TT2;TT3;TT4;TT5;)TR;")]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			127,
			2,
			145
		})]
		public virtual object invoke(object p1, object p2, object p3, object p4, object p5)
		{
			Iterator iterator = this.getDelegates().iterator();
			if (iterator.hasNext())
			{
				valmebex.Function5 function = (valmebex.Function5)iterator.next();
				return function.invoke(p1, p2, p3, p4, p5);
			}
			// An empty collection produces null here, which looks the same as a null result from a
			// delegate.
			return null;
		}

		[Signature("()Lfm/Function5<TT1;TT2;TT3;TT4;TT5;TR;>;")]
		[LineNumberTable(15)]
		public virtual new valmebex.Function5 self()
		{
			return this;
		}

		/// <summary>
		/// Produces a new Function5 through the parameterless constructor, sharing nothing with
		/// this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(11)]
		[Signature("()Lfm/Function5<TT1;TT2;TT3;TT4;TT5;TR;>;")]
		public virtual valmebex.Function5 newInstance()
		{
			return new valmebex.Function5();
		}

		/// <summary>
		/// Returns newInstance() under the BaseDelegate return type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(8)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override BaseDelegate __n8dee2fbece009505076aee96()
		{
			return this.newInstance();
		}

		/// <summary>
		/// Returns self(), that is, this instance, under the BaseDelegate return type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(8)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return this.self();
		}

		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Function5()
		{

		}
	}
}
