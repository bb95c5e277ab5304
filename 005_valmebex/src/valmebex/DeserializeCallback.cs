/*
 * Base callback whose invoke does nothing; subclasses override it to receive a target object
 * together with a name string and a value string.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
    [Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class DeserializeCallback : java.lang.Object
    {
        [LineNumberTable(10)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeserializeCallback()
        {
        }

        [LineNumberTable(12)]
        [Signature("(TT;Ljava/lang/String;Ljava/lang/String;)V")]
        public virtual void invoke(object target, string name, string valueJson)
        {
        }
    }
}
