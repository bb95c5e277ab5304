/*
 * Holds a six-argument function as a BaseDelegate whose registered delegates are themselves
 * Function6 instances. invoke forwards all six arguments to the first handler that getDelegates
 * yields and returns its result, or null when there is none. self and newInstance give the base
 * class this object and a fresh empty Function6 through the two overrides that return
 * BaseDelegate.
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
	
	[Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;T5:Ljava/lang/Object;T6:Ljava/lang/Object;R:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/Function6<TT1;TT2;TT3;TT4;TT5;TT6;TR;>;>;")]
	public class Function6 : valmebex.BaseDelegate
	{
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Function6()
		{
		}
		
		[Signature("(TT1;TT2;TT3;TT4;TT5;TT6;)TR;")]
		[LineNumberTable(new byte[]
		{
			159, 138, 162, 127, 2,
			147
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object invoke(object p1, object p2, object p3, object p4, object p5, object p6)
		{
			// Each delegate is cast to Function6, so a registered handler of any other type makes
			// this cast throw InvalidCastException.
			java.util.Iterator iterator = (java.util.Iterator)getDelegates().iterator();
			// Only the first handler runs; with handlers A and B registered, only A is called and
			// A's return value comes back.
			if (iterator.hasNext())
			{
				Function6 handler = (Function6)iterator.next();
				return handler.invoke(p1, p2, p3, p4, p5, p6);
			}
			// With no handlers the result is null, which a caller cannot tell apart from a handler
			// that returned null.
			return null;
		}
		
		[Signature("()Lfm/Function6<TT1;TT2;TT3;TT4;TT5;TT6;TR;>;")]
		[LineNumberTable(15)]
		public virtual Function6 self()
		{
			return this;
		}
		
		[Signature("()Lfm/Function6<TT1;TT2;TT3;TT4;TT5;TT6;TR;>;")]
		[LineNumberTable(11)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Function6 newInstance()
		{
			return new Function6();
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
		[LineNumberTable(8)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseDelegate __n8dee2fbece009505076aee96()
		{
			return newInstance();
		}
	}
}
