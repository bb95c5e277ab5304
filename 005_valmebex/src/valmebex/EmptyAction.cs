/*
 * Defines a parameterless action that triggers each delegate in its getDelegates() collection, one
 * after another. Through the inherited BaseDelegate overrides it also exposes itself, via self(),
 * and a new empty EmptyAction, via newInstance().
 */
namespace valmebex
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using java.lang;
	using java.util;


	/// <summary>
	/// The generic signature has no type parameters, so invoke takes no arguments.
	/// </summary>
	[Signature("Lfm/BaseDelegate<Lfm/EmptyAction;>;")]
	public class EmptyAction : valmebex.BaseDelegate
	{
		/// <summary>
		/// Calls invoke() on each delegate in iteration order, and does nothing when there are
		/// none. An element that is not an EmptyAction throws InvalidCastException, and an
		/// exception from any delegate ends the loop early.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			127,
			2,
			103,
			99
		})]
		public virtual void invoke()
		{
			Iterator iterator = this.getDelegates().iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				valmebex.EmptyAction emptyAction = (valmebex.EmptyAction)iterator.next();
				emptyAction.invoke();
			}
		}

		/// <summary>
		/// Returns the result of newInstance(), typed as BaseDelegate.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		public override BaseDelegate __n8dee2fbece009505076aee96()
		{
			return this.newInstance();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[LineNumberTable(8)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return this.self();
		}

		/// <summary>
		/// Returns this instance unchanged, typed as EmptyAction.
		/// </summary>
		[LineNumberTable(15)]
		public virtual new valmebex.EmptyAction self()
		{
			return this;
		}

		/// <summary>
		/// Builds a new EmptyAction rather than copying this one.
		/// </summary>
		[LineNumberTable(11)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual valmebex.EmptyAction newInstance()
		{
			return new valmebex.EmptyAction();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(8)]
		public EmptyAction()
		{

		}
	}
}
