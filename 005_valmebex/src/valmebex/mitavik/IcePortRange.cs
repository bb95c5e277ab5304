/*
 * Holds a minimum and maximum port number. The constructors chain so that an omitted bound
 * defaults to 49152 for the minimum and 65535 for the maximum.
 */
using System;
using System.Runtime.CompilerServices;
using fmcore = valmebex;

namespace valmebex.mitavik
{
    public class IcePortRange : java.lang.Object
    {

        #region Fields

        private int __maximum;

        private int __minimum;

        #endregion

        #region Methods

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 127, 98, 110
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IcePortRange()
            : this(49152)
    {
    }

    [IKVM.Attributes.LineNumberTable(29)]
    public virtual int getMinimum()
    {
        return __minimum;
    }

    [IKVM.Attributes.LineNumberTable(19)]
    public virtual int getMaximum()
    {
        return __maximum;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 132, 66, 105, 104, 104
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IcePortRange(int minimum, int maximum)
    {
        // Both bounds are stored exactly as given, so passing 60000 and 50000 returns those same
        // numbers from the getters.
        __minimum = minimum;
        __maximum = maximum;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 129, 66, 111
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
    public IcePortRange(int minimum)
            : this(minimum, 65535)
    {
        }

        #endregion
    }
}
