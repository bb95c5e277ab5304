/*
 * Defines a two-argument action that broadcasts one call to every delegate in the inherited
 * getDelegates() collection, using the same pair of arguments each time. The remaining overrides
 * expose this object through self() and a new empty DoubleAction through newInstance(), each with
 * a typed form and a BaseDelegate-typed form.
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
	/// Represents a delegate function that takes 2 parameters.
	/// </summary>
	[Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/DoubleAction<TT1;TT2;>;>;")]
	public class DoubleAction : valmebex.BaseDelegate
	{
		/// <summary>
		/// Iterates the delegates and invokes each with p1 and p2. With an empty collection it
		/// returns at once. An element that is not a DoubleAction makes the cast throw
		/// InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(TT1;TT2;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			127,
			2,
			105,
			99
		})]
		public virtual void invoke(object p1, object p2)
		{
			Iterator iterator = this.getDelegates().iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				valmebex.DoubleAction action = (valmebex.DoubleAction)iterator.next();
				// Calls are made one after another, so an exception here prevents the later
				// delegates from running.
				action.invoke(p1, p2);
			}
		}

		/// <summary>
		/// Returns this instance through self(), typed as BaseDelegate.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return this.self();
		}

		[Signature("()Lfm/DoubleAction<TT1;TT2;>;")]
		[LineNumberTable(15)]
		public virtual new valmebex.DoubleAction self()
		{
			return this;
		}

		/// <summary>
		/// Returns the result of the typed newInstance(), which subclasses may override.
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
		/// Creates a new DoubleAction and copies nothing from the current instance.
		/// </summary>
		[Signature("()Lfm/DoubleAction<TT1;TT2;>;")]
		[LineNumberTable(11)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual valmebex.DoubleAction newInstance()
		{
			return new valmebex.DoubleAction();
		}

		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DoubleAction()
		{

		}
	}
}
