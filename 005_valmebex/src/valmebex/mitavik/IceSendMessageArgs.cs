/*
 * Carries one STUN message and the address it is sent to, plus optional response and failure
 * callbacks. It also holds a candidate-pair id, a TURN relay address and password, and two flags.
 * The constructor rejects a null message or address and turns on server reflexive candidate
 * raising by default. All other fields are filled by setters afterwards. cancelTransaction sets
 * the cancelled flag, which other code then reads through getCancelled.
 */
using System;
using System.Runtime.CompilerServices;
using Exception = java.lang.Exception;
using fmcore = valmebex;

namespace valmebex.mitavik
{
    internal class IceSendMessageArgs : java.lang.Object
    {

        #region Fields

        private TransportAddress _address;

        /// <summary>
        /// Starts false. cancelTransaction sets it to true, and only setCancelled changes it
        /// because the field is private.
        /// </summary>
        private bool _cancelled;

        private string _candidatePairId;

        private valmebex.mitavik.stun.Message _message;

        /// <summary>
        /// Stored as a plain IAction1. The signature attribute records its argument type as
        /// IceSendRequestFailureArgs.
        /// </summary>
        [global::IKVM.Attributes.Signature("Lfm/mitavik/IAction1<Lfm/mitavik/IceSendRequestFailureArgs;>;")]
        private IAction1 _onFailure;

        /// <summary>
        /// Stored as a plain IAction1. The signature attribute records its argument type as
        /// IceSendRequestSuccessArgs.
        /// </summary>
        [global::IKVM.Attributes.Signature("Lfm/mitavik/IAction1<Lfm/mitavik/IceSendRequestSuccessArgs;>;")]
        private IAction1 _onResponse;

        /// <summary>
        /// Set to true by the constructor and changeable afterwards only through the internal
        /// setter.
        /// </summary>
        private bool _raiseServerReflexiveCandidates;

        /// <summary>
        /// Internal like its accessors, so only code in this assembly reads or writes the relay
        /// password.
        /// </summary>
        private string _relayPassword;

        private TransportAddress _turnRelay;

        #endregion

        #region Methods

    [IKVM.Attributes.LineNumberTable(31)]
    public virtual valmebex.mitavik.stun.Message getMessage()
    {
        return _message;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 139, 162, 106
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void cancelTransaction()
    {
        // Goes through the virtual setCancelled, so an override of it also observes the
        // cancellation.
        setCancelled(true);
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 129, 162, 105, 100, 150, 100, 150,
        104, 104, 106
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IceSendMessageArgs(valmebex.mitavik.stun.Message message, TransportAddress address)
    {
        // Both checks run before any field is set, so a rejected call assigns nothing.
        if (message == null)
        {
            Exception ex = new Exception("request cannot be null.");
                // The java.lang.Exception is wrapped in a java.lang.RuntimeException before it is
                // thrown.
                throw new global::java.lang.RuntimeException((global::System.Exception)ex);
        }
        if (address == null)
        {
            Exception ex2 = new Exception("address cannot be null.");
                throw new global::java.lang.RuntimeException((global::System.Exception)ex2);
        }
        // Only the constructor rejects null here. setMessage and setAddress store whatever they
        // are given later.
        setMessage(message);
        setAddress(address);
        // Set last and to true, so a newly built instance raises server reflexive candidates
        // unless a caller turns this off.
        setRaiseServerReflexiveCandidates(true);
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 117, 66, 104
    })]
    public virtual void setTurnRelay(TransportAddress value)
    {
        _turnRelay = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 123, 66, 104
    })]
    public virtual void setCandidatePairId(string value)
    {
        _candidatePairId = value;
    }

    [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/IceSendRequestSuccessArgs;>;)V")]
    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 120, 66, 104
    })]
    public virtual void setOnResponse(IAction1 value)
    {
        _onResponse = value;
    }

    [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/IceSendRequestFailureArgs;>;)V")]
    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 121, 66, 104
    })]
    public virtual void setOnFailure(IAction1 value)
    {
        _onFailure = value;
    }

    [IKVM.Attributes.LineNumberTable(23)]
    public virtual bool getCancelled()
    {
        return _cancelled;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 118, 66, 104
    })]
    internal virtual void setRelayPassword(string value)
    {
        _relayPassword = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 119, 65, 67, 104
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void setRaiseServerReflexiveCandidates(bool value)
    {
            // Converting the bool to 1 or 0 and back leaves the value unchanged.
            int cStyleBooleanForTemp = ((value) ? 1 : 0);
            _raiseServerReflexiveCandidates = cStyleBooleanForTemp != 0;
    }

    [IKVM.Attributes.LineNumberTable(19)]
    public virtual TransportAddress getAddress()
    {
        return _address;
    }

    [IKVM.Attributes.LineNumberTable(47)]
    internal virtual string getRelayPassword()
    {
        return _relayPassword;
    }

    [IKVM.Attributes.LineNumberTable(43)]
    internal virtual bool getRaiseServerReflexiveCandidates()
    {
        return _raiseServerReflexiveCandidates;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 125, 66, 104
    })]
    public virtual void setAddress(TransportAddress value)
    {
        _address = value;
    }

    [global::IKVM.Attributes.Signature("()Lfm/mitavik/IAction1<Lfm/mitavik/IceSendRequestFailureArgs;>;")]
    [IKVM.Attributes.LineNumberTable(35)]
    public virtual IAction1 getOnFailure()
    {
        return _onFailure;
    }

    [IKVM.Attributes.LineNumberTable(27)]
    public virtual string getCandidatePairId()
    {
        return _candidatePairId;
    }

    [IKVM.Attributes.LineNumberTable(51)]
    public virtual TransportAddress getTurnRelay()
    {
        return _turnRelay;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 124, 65, 67, 104
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void setCancelled(bool value)
    {
            // Same round trip through 1 or 0 as in setRaiseServerReflexiveCandidates, with no
            // effect on the stored value.
            int cStyleBooleanForTemp = ((value) ? 1 : 0);
            _cancelled = cStyleBooleanForTemp != 0;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 122, 66, 104
    })]
    public virtual void setMessage(valmebex.mitavik.stun.Message value)
    {
        _message = value;
    }

    [global::IKVM.Attributes.Signature("()Lfm/mitavik/IAction1<Lfm/mitavik/IceSendRequestSuccessArgs;>;")]
    [IKVM.Attributes.LineNumberTable(39)]
    public virtual IAction1 getOnResponse()
    {
        return _onResponse;
    }

        #endregion
    }
}
