/*
 * Carries the context of one finished STUN request: address, attempt number, maximum attempts,
 * request, socket manager and TURN relay. Every field is written through an internal setter and
 * read through a public getter, so only code in this assembly fills it.
 */
using System.Runtime.CompilerServices;
using fmcore = valmebex;

namespace valmebex.mitavik
{
    internal class IceSendRequestCompleteArgs : Dynamic
    {

        #region Fields

        private TransportAddress _address;

        /// <summary>
        /// Stays 0 until setAttempt runs. Nothing here compares it with _maxAttempts.
        /// </summary>
        private int _attempt;

        /// <summary>
        /// Stored as given, with no link enforced to _attempt, so a value below the attempt number
        /// is kept unchanged.
        /// </summary>
        private int _maxAttempts;

        private valmebex.mitavik.stun.Message _request;

        /// <summary>
        /// Exposed as getSocketManager here, with the same type the before-send args expose as
        /// getMessageBroker.
        /// </summary>
        private IceSocketManager _socketManager;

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
    public virtual int getMaxAttempts()
    {
        return _maxAttempts;
    }

    [IKVM.Attributes.LineNumberTable(24)]
    public virtual valmebex.mitavik.stun.Message getRequest()
    {
        return _request;
    }

    [IKVM.Attributes.LineNumberTable(28)]
    public virtual IceSocketManager getSocketManager()
    {
        return _socketManager;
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
        public IceSendRequestCompleteArgs()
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
        159, 130, 66, 104
    })]
    internal virtual void setMaxAttempts(int value)
    {
        _maxAttempts = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 129, 66, 104
    })]
    internal virtual void setRequest(valmebex.mitavik.stun.Message value)
    {
        _request = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 128, 66, 104
    })]
    internal virtual void setSocketManager(IceSocketManager value)
    {
        _socketManager = value;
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
