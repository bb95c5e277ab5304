/*
 * Wraps a single replaceable value, typed by the Java generic signature as T but stored as object.
 * The getter and setter read and write the one field, and nulls are stored as given.
 */
namespace valmebex.mitavik
{
    [global::IKVM.Attributes.Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class MutableUnit : java.lang.Object
    {
        [global::IKVM.Attributes.Signature("TT;")]
        private object _item;

        [global::IKVM.Attributes.Signature("(TT;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 133, 98, 104
        })]
        public virtual void setItem(object value)
        {
            _item = value;
        }

        [global::IKVM.Attributes.Signature("()TT;")]
        [global::IKVM.Attributes.LineNumberTable(17)]
        public virtual object getItem()
        {
            return _item;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(TT;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 136, 162, 105, 106
        })]
        public MutableUnit(object item)
        {
            // Goes through the virtual setter, so an override also handles the initial value,
            // before a subclass constructor body runs.
            setItem(item);
            return;
        }
    }
}
