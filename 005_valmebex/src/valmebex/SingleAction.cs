/*
 * SingleAction is a one-argument callback that also acts as a list of handlers: invoke passes its
 * argument to every delegate returned by getDelegates, in iteration order, and returns nothing.
 * The nested callbacks in this document subclass it and override invoke(object), which replaces
 * this fan-out with their own work.
 */
namespace valmebex
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using java.io;
	using java.lang;
	
	[Signature("<T:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/SingleAction<TT;>;>;")]
	public class SingleAction : BaseDelegate
	{
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SingleAction()
		{
		}
		
		[Signature("(TT;)V")]
		[LineNumberTable(new byte[]
		{
			159, 138, 162, 127, 2,
			104, 99
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void invoke(object p)
		{
            java.util.Iterator delegates = getDelegates().iterator();
			// Handlers run in turn; an exception from one ends the loop, so the handlers after it
			// are skipped.
			while (delegates.hasNext())
			{
				// A delegate that is not a SingleAction makes this cast throw
				// InvalidCastException.
				SingleAction handler = (SingleAction)delegates.next();
				handler.invoke(p);
			}
		}
		
		[Signature("()Lfm/SingleAction<TT;>;")]
		[LineNumberTable(15)]
		public virtual SingleAction self()
		{
			return this;
		}
		
		[Signature("()Lfm/SingleAction<TT;>;")]
		[LineNumberTable(11)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SingleAction newInstance()
		{
			return new SingleAction();
		}
		
		[LineNumberTable(8)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return self();
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public override BaseDelegate __n8dee2fbece009505076aee96()
		{
			return newInstance();
		}
	}
}
