/*
 * Mutable box whose type parameter exists only in the Java signature, with a public value field.
 * HashMapExtensions.tryGetValue writes the value it finds into it through setValue.
 */
using System;
namespace valmebex
{
    [global::IKVM.Attributes.Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class Holder : java.lang.Object
    {
        [IKVM.Attributes.Signature("TT;")]
        public object value;

        [IKVM.Attributes.Signature("(TT;)V")]
        public Holder(object value)
            : base()
        {
            this.value = value;
        }

        [IKVM.Attributes.Signature("()TT;")]
        public virtual object getValue()
        {
            return this.value;
        }

        [IKVM.Attributes.Signature("(TT;)V")]
        public virtual void setValue(object value)
        {
            this.value = value;
        }
    }
}
