/*
 * Wraps one int in a mutable object, so holders of the same reference see each other's updates
 * through getValue and setValue.
 */
#pragma warning disable 1591

namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

	public class IntegerHolder : java.lang.Object
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 133, 66, 105, 106 })]
        public IntegerHolder(System.Int32 value)
        {
            // Goes through the virtual setter, so a subclass override of setValue runs during
            // construction.
            setValue(value);
        }

		[LineNumberTable(17)]
        public virtual System.Int32 getValue()
        {
            return this._value;
        }

		[LineNumberTable(new byte[] { 159, 131, 130, 104 })]
        public virtual void setValue(System.Int32 value)
        {
            this._value = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 136, 130, 105 })]
        public IntegerHolder()
        {
        }

		private System.Int32 _value;
    }
}
