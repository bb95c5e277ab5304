/*
 * Static helpers for java.util.Stack: one creates an empty stack and one reports how many elements
 * a stack holds.
 */
using System;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    public class StackExtensions : java.lang.Object
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("<T:Ljava/lang/Object;>(I)Ljava/util/Stack<TT;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(7)]
        public static global::java.util.Stack createStack(int capacity)
        {
            // The returned stack is always empty, whatever capacity is passed.
            return new global::java.util.Stack();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("<T:Ljava/lang/Object;>(Ljava/util/Stack<TT;>;)I")]
        [global::IKVM.Attributes.LineNumberTableAttribute(10)]
        public static int getCount(global::java.util.Stack stack)
        {
            // java.util.Stack extends Vector, so size() gives the number of elements on the stack.
            return ((global::java.util.Vector)stack).size();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(5)]
        public StackExtensions()
        {
        }
    }
}
