/*
 * Holds one mutable byte that can be read and replaced through getValue and setValue. The
 * no-argument constructor starts it at zero, and both constructors set the value through the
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
    public class ByteHolder : java.lang.Object
    {
        private byte _value;

        /// <summary>
        /// Replaces the held byte. Both constructors call it, so a subclass override also runs
        /// during construction.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 133, 65, 68, 104 })]
        public virtual void setValue(byte value)
        {
            _value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 139, 98, 105 })]
        public ByteHolder() : this((byte)0)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 137, 97, 68, 105, 106 })]
        public ByteHolder(byte value)
        {
            setValue(value);
        }

        [LineNumberTable(29)]
        public virtual byte getValue()
        {
            return _value;
        }
    }
}
