/*
 * Null-tolerant helpers that combine or remove BaseDelegate chains by delegating to merge and
 * split.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
    public class Delegate : java.lang.Object
    {
        [LineNumberTable(3)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Delegate()
        {
        }

        /// <summary>
        /// If a is null the result is b, even when b is null as well; if only b is null the result
        /// is a; merge runs only when both are present.
        /// </summary>
        [LineNumberTable(new byte[] {159, 141, 98, 100, 131, 100, 131})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("<T:Lfm/BaseDelegate<TT;>;>(TT;TT;)TT;")]
        public static BaseDelegate combine(BaseDelegate a, BaseDelegate b) => a != null ? (b != null ? a.merge(b) : a) : b;

        /// <summary>
        /// A null source gives null without calling split; a null value is passed on to split
        /// unchanged.
        /// </summary>
        [LineNumberTable(new byte[] {159, 139, 130, 100, 131})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("<T:Lfm/BaseDelegate<TT;>;>(TT;TT;)TT;")]
        public static BaseDelegate remove(BaseDelegate source, BaseDelegate value) => source != null ? source.split(value) : null;
    }
}
