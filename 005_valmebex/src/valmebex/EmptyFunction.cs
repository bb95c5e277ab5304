/*
 * Defines a parameterless function that produces a value by asking its delegate collection. It
 * calls only the first delegate from getDelegates() and returns that result. When the collection
 * is empty, it returns null. The remaining overrides return this instance or a fresh
 * EmptyFunction.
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
	/// The result type exists only in the Signature attribute; at run time invoke returns object.
	/// </summary>
	[Signature("<R:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/EmptyFunction<TR;>;>;")]
	public class EmptyFunction : valmebex.BaseDelegate
	{
		/// <summary>
		/// Only the first delegate is called, and any others are neither called nor consulted.
		/// Casting that delegate to EmptyFunction throws InvalidCastException if it has another
		/// type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()TR;")]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			127,
			2,
			138
		})]
		public virtual object invoke()
		{
			Iterator iterator = this.getDelegates().iterator();
			if (iterator.hasNext())
			{
				EmptyFunction emptyFunction = (EmptyFunction)iterator.next();
				return emptyFunction.invoke();
			}
			// An empty collection gives null, the same value a delegate returning null would give.
			return null;
		}

		[Signature("()Lfm/EmptyFunction<TR;>;")]
		[LineNumberTable(15)]
		public virtual new EmptyFunction self()
		{
			return this;
		}

		[LineNumberTable(8)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return this.self();
		}

		/// <summary>
		/// Returns what newInstance() returns, typed as BaseDelegate.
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
		/// Creates a fresh EmptyFunction with the parameterless constructor.
		/// </summary>
		[Signature("()Lfm/EmptyFunction<TR;>;")]
		[LineNumberTable(11)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EmptyFunction newInstance()
		{
			return new EmptyFunction();
		}

		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EmptyFunction()
		{

		}
	}
}
