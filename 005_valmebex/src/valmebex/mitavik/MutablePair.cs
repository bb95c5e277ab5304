/*
 * Holds two independently replaceable values, typed by the Java generic signature as T1 and T2 but
 * stored as object, so any cast falls to the caller. The constructor routes both values through
 * the virtual setters, so a subclass that overrides setItem1 or setItem2 also handles the initial
 * values. Nulls are stored as given.
 */
namespace valmebex.mitavik
{
    [global::IKVM.Attributes.Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class MutablePair : java.lang.Object
    {
        [global::IKVM.Attributes.Signature("TT1;")]
        private object _item1;

        [global::IKVM.Attributes.Signature("TT2;")]
        private object _item2;

        [global::IKVM.Attributes.Signature("(TT1;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 130, 98, 104
        })]
        public virtual void setItem1(object value)
        {
            _item1 = value;
        }

        [global::IKVM.Attributes.Signature("(TT2;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 128, 130, 104
        })]
        public virtual void setItem2(object value)
        {
            _item2 = value;
        }

        [global::IKVM.Attributes.Signature("()TT1;")]
        [global::IKVM.Attributes.LineNumberTable(18)]
        public virtual object getItem1()
        {
            return _item1;
        }

        [global::IKVM.Attributes.Signature("()TT2;")]
        [global::IKVM.Attributes.LineNumberTable(27)]
        public virtual object getItem2()
        {
            return _item2;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(TT1;TT2;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 133, 130, 105, 104, 
        106
        })]
        public MutablePair(object item1, object item2)
        {
            // Because setItem1 and setItem2 are virtual, an overriding subclass runs its version
            // here, before its own constructor body has run.
            setItem1(item1);
            setItem2(item2);
            return;
        }
    }
}
