/*
 * SingleFunction is the one-argument, value-returning counterpart of SingleAction: it keeps
 * registered SingleFunction delegates through BaseDelegate, and invoke forwards its argument to
 * the first of them and returns that result. self and newInstance supply this object and a new
 * empty SingleFunction to the base class through the two BaseDelegate overrides.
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
	
	[Signature("<T:Ljava/lang/Object;R:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/SingleFunction<TT;TR;>;>;")]
	public class SingleFunction : BaseDelegate
	{
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SingleFunction()
		{
		}
		
		[Signature("(TT;)TR;")]
		[LineNumberTable(new byte[]
		{
			159, 138, 162, 127, 2,
			139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object invoke(object p)
		{
			java.util.Iterator iterator = (java.util.Iterator)getDelegates().iterator();
			// Unlike SingleAction.invoke, which calls every handler, only the first handler is
			// called and its result returned; later handlers never run.
			if (iterator.hasNext())
			{
				SingleFunction handler = (SingleFunction)iterator.next();
				return handler.invoke(p);
			}
			// null here means no handler is registered, or may equally be a handler's own null
			// result.
			return null;
		}
		
		[Signature("()Lfm/SingleFunction<TT;TR;>;")]
		[LineNumberTable(15)]
		public virtual SingleFunction self()
		{
			return this;
		}
		
		[LineNumberTable(11)]
		[Signature("()Lfm/SingleFunction<TT;TR;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SingleFunction newInstance()
		{
			return new SingleFunction();
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override BaseDelegate __n83c2e5b1859811e5b8ec729c()
		{
			return self();
		}
		
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		public override BaseDelegate __n8dee2fbece009505076aee96()
		{
			return newInstance();
		}
	}
}
