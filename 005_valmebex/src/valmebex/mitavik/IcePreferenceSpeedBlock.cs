/*
 * Holds a start and stop integer pair, set through the constructor or later through the public
 * setters.
 */
using System;
using System.Runtime.CompilerServices;
using fmcore = valmebex;

namespace valmebex.mitavik
{
    internal class IcePreferenceSpeedBlock : java.lang.Object
    {

        #region Fields

        /// <summary>
        /// Set first by the constructor and replaceable afterwards through setStart.
        /// </summary>
        private int _start;

        /// <summary>
        /// Set by the constructor after _start and replaceable afterwards through setStop.
        /// </summary>
        private int _stop;

        #endregion

        #region Methods

    [IKVM.Attributes.LineNumberTable(8)]
    public virtual int getStart()
    {
        return _start;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 137, 130, 104
    })]
    public virtual void setStart(int value)
    {
        _start = value;
    }

    [IKVM.Attributes.LineNumberTable(12)]
    public virtual int getStop()
    {
        return _stop;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 136, 130, 104
    })]
    public virtual void setStop(int value)
    {
        _stop = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 138, 66, 105, 104, 106
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IcePreferenceSpeedBlock(int start, int stop)
    {
        // The constructor calls the virtual setters, so a subclass that overrides them sees these
        // initial values.
        setStart(start);
        setStop(stop);
    }

        #endregion
    }
}
