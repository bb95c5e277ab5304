/*
 * Holds one mutable boolean that can be read and replaced through getValue and setValue. The
 * no-argument constructor starts it at false, and both constructors set the value through the
 * virtual setValue.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.io;
using java.util;

namespace valmebex
{
    public class BooleanHolder : java.lang.Object
    {
        private bool _value;

        /// <summary>
        /// Replaces the held value. Both constructors call it, so a subclass override also runs
        /// during construction.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 133, 65, 67, 104 })]
        public virtual void setValue(bool value)
        {
            _value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 139, 98, 105 })]
        public BooleanHolder() : this(false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 137, 97, 67, 105, 106 })]
        public BooleanHolder(bool value)
        {
            setValue(value);
        }

        [LineNumberTable(29)]
        public virtual bool getValue()
        {
            return _value;
        }
    }
}
