/*
 * Mutable box around one bool. A caller can pass it by reference so that a callee changes the
 * value the caller later reads through getValue.
 */
namespace valmebex.mitavik
{
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    public class BooleanHolder
    {
        private bool _value;

        /// <summary>
        /// Stores the value through the virtual setValue, so an override in a subclass runs during
        /// construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 136, 161, 67, 105, 106 })]
        public BooleanHolder(bool value)
        {
            this.setValue(value);
        }

        [LineNumberTable(37)]
        public virtual bool getValue()
        {
            return this._value;
        }

        [LineNumberTable(new byte[] { 159, 131, 129, 67, 104 })]
        public virtual void setValue(bool value)
        {
            this._value = value;
        }

        /// <summary>
        /// Leaves the value at its default of false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 138, 98, 105 })]
        public BooleanHolder()
        {
        }
    }
}
