/*
 * A comparison callback whose invoke takes two values and, in this base class, returns 0 for every
 * pair unless a subclass overrides it.
 */
using IKVM.Attributes;

namespace valmebex.mitavik
{
    [Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class Comparison : java.lang.Object
    {
        [LineNumberTable((ushort)3)]
        public Comparison()
        {
        }

        [Signature("(TT;TT;)I")]
        [LineNumberTable((ushort)5)]
        public virtual int invoke(object val1, object val2)
        {
            return 0;
        }
    }
}
