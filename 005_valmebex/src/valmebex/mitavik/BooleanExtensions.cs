/*
 * Wraps java.lang.Boolean's own toString as a static call, giving the text "true" or "false".
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;

    public class BooleanExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BooleanExtensions()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String toString(global::java.lang.Boolean b)
        {
            return b.toString();
        }
    }
}
