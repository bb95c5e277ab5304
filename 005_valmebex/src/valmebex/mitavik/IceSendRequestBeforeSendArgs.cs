/*
 * Carries the details of one outgoing STUN request attempt: target address, attempt number,
 * request, TURN relay and socket manager, plus a cancel flag. The data fields are set only by
 * internal setters, so only code in this assembly fills them. setCancel is public, so any holder
 * of these args can change the flag.
 */
using System.Runtime.CompilerServices;
using fmcore = valmebex;

namespace valmebex.mitavik
{
    internal class IceSendRequestBeforeSendArgs : Dynamic
    {

        #region Fields

        private TransportAddress _address;

        /// <summary>
        /// Stays 0 until setAttempt is called.
        /// </summary>
        private int _attempt;

        /// <summary>
        /// Starts false and is changed only through the public setCancel.
        /// </summary>
        private bool _cancel;

        /// <summary>
        /// Typed as IceSocketManager and exposed through getMessageBroker and setMessageBroker.
        /// </summary>
        private IceSocketManager _messageBroker;

        private valmebex.mitavik.stun.Message _request;

        private TransportAddress _turnRelay;

        #endregion

        #region Methods

    [IKVM.Attributes.LineNumberTable(12)]
    public virtual TransportAddress getAddress()
    {
        return _address;
    }

    [IKVM.Attributes.LineNumberTable(16)]
    public virtual int getAttempt()
    {
        return _attempt;
    }

    [IKVM.Attributes.LineNumberTable(20)]
    public virtual bool getCancel()
    {
        return _cancel;
    }

    [IKVM.Attributes.LineNumberTable(24)]
    public virtual IceSocketManager getMessageBroker()
    {
        return _messageBroker;
    }

    [IKVM.Attributes.LineNumberTable(28)]
    public virtual valmebex.mitavik.stun.Message getRequest()
    {
        return _request;
    }

    [IKVM.Attributes.LineNumberTable(32)]
    public virtual TransportAddress getTurnRelay()
    {
        return _turnRelay;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 133, 66, 105
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public IceSendRequestBeforeSendArgs()
    {
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 132, 66, 104
    })]
    internal virtual void setAddress(TransportAddress value)
    {
        _address = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 131, 66, 104
    })]
    internal virtual void setAttempt(int value)
    {
        _attempt = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 130, 65, 67, 104
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setCancel(bool value)
    {
            // Converting to 1 or 0 and back stores the same bool that was passed in.
            int cStyleBooleanForTemp = ((value) ? 1 : 0);
            _cancel = cStyleBooleanForTemp != 0;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 129, 66, 104
    })]
    internal virtual void setMessageBroker(IceSocketManager value)
    {
        _messageBroker = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 128, 66, 104
    })]
    internal virtual void setRequest(valmebex.mitavik.stun.Message value)
    {
        _request = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 127, 66, 104
    })]
    internal virtual void setTurnRelay(TransportAddress value)
    {
        _turnRelay = value;
    }

        #endregion
    }
}
