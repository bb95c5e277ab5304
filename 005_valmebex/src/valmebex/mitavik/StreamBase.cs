/*
 * Base type for a media stream. It keeps the stream's identity (a generated id, connection id, tag
 * and type) and tracks its lifecycle through a StreamStateMachine, guarded by a lock object that
 * can be replaced. It turns send/receive booleans into StreamDirection values, using abstract
 * direction accessors that subclasses implement. It takes the media stream id and trickle ICE
 * support from SDP media descriptions. Direction and state events go to listener lists through
 * invoker objects; each invoker is created with the first listener and dropped when the last one
 * is removed.
 */
using System;
using valmebex.mitavik;
using valmebex;
using valmebex.mitavik.sdp;
using valmebex.mitavik.sdp.ice;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    [Implements(new string[] { "fm.mitavik.IStream" })]
    public abstract partial class StreamBase : Dynamic, valmebex.mitavik.IStream
    {
        // Set once in the constructor from a new GUID with its hyphens removed; it is never
        // reassigned afterwards.
        private string __id;
        // Registered direction listeners. The invoker in _onDirectionChange walks a copy of this
        // list; the list itself is never null.
        [Signature("Ljava/util/List<Lfm/mitavik/IAction0;>;")]
        private java.util.List __onDirectionChange;
        [Signature("Ljava/util/List<Lfm/mitavik/IAction0;>;")]
        private java.util.List __onStateChange;
        private bool __remoteSupportsTrickleIce;
        // Held by setState around every transition. A subclass or owner can swap it through
        // setStateLock so that several objects share one lock.
        private object __stateLock;
        // Stays -1 from the constructor until the state machine first reaches Connected.
        private long _connectedTimestamp;
        private string _connectionId;
        private string _mediaStreamIdentification;
        // Non-null only while at least one direction listener is registered, so
        // raiseDirectionChange does nothing when there are no listeners.
        private valmebex.mitavik.IAction0 _onDirectionChange;
        private valmebex.mitavik.IAction0 _onStateChange;
        private string _tag;
        private valmebex.mitavik.StreamType _type;
        private valmebex.mitavik.StreamStateMachine __stateMachine;

        public virtual valmebex.mitavik.StreamState getState()
        {
            return (valmebex.mitavik.StreamState)__stateMachine.getState();
        }

        public virtual bool getIsTerminating()
        {
            // Closing and Failing are the two in-progress terminal states; Closed and Failed count
            // as terminated, not terminating.
            return (!(Global.equals(getState(), valmebex.mitavik.StreamState.Closing) || Global.equals(getState(), valmebex.mitavik.StreamState.Failing)) ? 0 : 1) != 0;
        }

        public virtual bool getIsTerminated()
        {
            // Only Closed or Failed; a stream that is still Closing or Failing returns false here.
            return (!(Global.equals(getState(), valmebex.mitavik.StreamState.Closed) || Global.equals(getState(), valmebex.mitavik.StreamState.Failed)) ? 0 : 1) != 0;
        }

        public virtual string getId()
        {
            return __id;
        }

        public virtual string getConnectionId()
        {
            return _connectionId;
        }

        internal virtual void setMediaStreamIdentification(string value)
        {
            _mediaStreamIdentification = value;
        }

        internal virtual string getMediaStreamIdentification()
        {
            return _mediaStreamIdentification;
        }

        // Returns true as soon as one entry has the trickle option set, and the loop stops there.
        // A null array gives false. Each element is cast to OptionsAttribute, so an element of any
        // other attribute type would throw.
        private bool trickleIceSupported(valmebex.mitavik.sdp.Attribute[] iceOptions)
        {
            valmebex.mitavik.sdp.ice.OptionsAttribute option = null;
            bool supported = false;
            if (iceOptions != null)
            {
                int index = 0;
                while (true)
                {
                    // Exit test at the top of the loop: stop after a match or at the end of the
                    // array, so an empty array returns false without a cast.
                    if (supported || index >= ArrayExtensions.getLength((object[])iceOptions))
                    {
                        break;
                    }
                    option = (valmebex.mitavik.sdp.ice.OptionsAttribute)(object)iceOptions[index];
                    supported = supported || option.getTrickleOptionSet();
                    index++;
                }
            }
            return supported;
        }

        internal virtual void setRemoteSupportsTrickleIce(bool value)
        {
            __remoteSupportsTrickleIce = value;
        }

        internal virtual object getStateLock()
        {
            return __stateLock;
        }

        private void logInvalidStateTransition(valmebex.mitavik.StreamState state)
        {
            if (Log.getIsDebugEnabled())
            {
                // Both state names are lower-cased, e.g. "is currently closed. Cannot transition
                // to connecting state."
                Log.debug(StringExtensions.format("Stream {0} state for connection {1} is currently {2}. Cannot transition to {3} state.", new object[]{getId(), getConnectionId(), StringExtensions.toLower(getState().toString()), StringExtensions.toLower(state.toString())}));
            }
            return;
        }

        private void setConnectedTimestamp(long value)
        {
            _connectedTimestamp = value;
        }

        public virtual valmebex.mitavik.StreamType getType()
        {
            return _type;
        }

        private void raiseStateChange()
        {
            // The field is copied into a local first because removeOnStateChange can set it to
            // null between the check and the call.
            valmebex.mitavik.IAction0 handler = _onStateChange;
            if (handler != null)
            {
                try
                {
                    handler.invoke();
                }
                catch (System.Exception thrown) when (thrown is java.lang.Exception exception)
                {
                    // Only java.lang.Exception is caught and logged, so a listener failure never
                    // reaches the caller of setState. Other exception types still propagate.
                    Log.error(StringExtensions.format("Exception occurred while raising state change to the application code for stream {0}.", (object)getId()), exception);
                }
            }
            return;
        }

        // Empty hook for subclasses. setState calls it after a successful transition, after the
        // listeners, while the state lock is still held.
        protected internal virtual void processStateChange()
        {
        }

        // Empty hook that setStateLock calls only when the lock object actually changes.
        protected internal virtual void processStateLockChange()
        {
        }

        private void setType(valmebex.mitavik.StreamType value)
        {
            _type = value;
        }

        public virtual void addOnDirectionChange(valmebex.mitavik.IAction0 value)
        {
            // A null listener is ignored. Duplicates are not checked, so adding the same action
            // twice makes it run twice per event.
            if (value != null)
            {
                if (_onDirectionChange == null)
                {
                    // The invoker is created lazily with the first listener and reads
                    // __onDirectionChange each time it runs.
                    _onDirectionChange = new StreamBase.DirectionChangeInvoker(this);
                }
                __onDirectionChange.add(value);
            }
        }

        public virtual void addOnStateChange(valmebex.mitavik.IAction0 value)
        {
            if (value != null)
            {
                if (_onStateChange == null)
                {
                    _onStateChange = new StreamBase.StateChangeInvoker(this);
                }
                __onStateChange.add(value);
            }
        }

        // -1 means the stream has not yet reached Connected; otherwise it holds a ManagedStopwatch
        // timestamp.
        protected internal virtual long getConnectedTimestamp()
        {
            return _connectedTimestamp;
        }

        internal abstract valmebex.mitavik.StreamDirection getDirectionCapabilities();

        public virtual bool getIsTerminatingOrTerminated()
        {
            // True for any of Closing, Failing, Closed or Failed.
            return (!(getIsTerminating() || getIsTerminated()) ? 0 : 1) != 0;
        }

        public virtual bool getLocalReceive()
        {
            valmebex.mitavik.StreamDirection direction = getLocalDirection();
            // Receive is true for SendReceive or ReceiveOnly. Unset, Inactive and SendOnly give
            // false.
            return (!(Global.equals(direction, valmebex.mitavik.StreamDirection.SendReceive) || Global.equals(direction, valmebex.mitavik.StreamDirection.ReceiveOnly)) ? 0 : 1) != 0;
        }

        public virtual bool getLocalSend()
        {
            valmebex.mitavik.StreamDirection direction = getLocalDirection();
            return (!(Global.equals(direction, valmebex.mitavik.StreamDirection.SendReceive) || Global.equals(direction, valmebex.mitavik.StreamDirection.SendOnly)) ? 0 : 1) != 0;
        }

        public virtual bool getRemoteReceive()
        {
            valmebex.mitavik.StreamDirection direction = getRemoteDirection();
            // Same mapping as getLocalReceive, applied to the direction reported for the remote
            // side.
            return (!(Global.equals(direction, valmebex.mitavik.StreamDirection.SendReceive) || Global.equals(direction, valmebex.mitavik.StreamDirection.ReceiveOnly)) ? 0 : 1) != 0;
        }

        public virtual bool getRemoteSend()
        {
            valmebex.mitavik.StreamDirection direction = getRemoteDirection();
            return (!(Global.equals(direction, valmebex.mitavik.StreamDirection.SendReceive) || Global.equals(direction, valmebex.mitavik.StreamDirection.SendOnly)) ? 0 : 1) != 0;
        }

        internal virtual bool getRemoteSupportsTrickleIce()
        {
            return __remoteSupportsTrickleIce;
        }

        public virtual string getTag()
        {
            return _tag;
        }

        // Makes sure the media description and this stream agree on a media stream id. An id
        // already present in the SDP wins. Otherwise the stored id is written into the SDP, and if
        // there is none yet, the index is used, e.g. index 2 becomes "2". For remote descriptions
        // it also records trickle ICE support. The result is always null.
        internal virtual valmebex.mitavik.Error processSdpMediaDescription(valmebex.mitavik.sdp.Message sdpMessage, valmebex.mitavik.sdp.MediaDescription sdpMediaDescription, int index, bool isLocalDescription, bool isOffer, bool isRenegotiation)
        {
            valmebex.mitavik.sdp.MediaStreamIdAttribute mediaStreamIdAttribute = sdpMediaDescription.getMediaStreamIdentifierAttribute();
            if (mediaStreamIdAttribute != null)
            {
                setMediaStreamIdentification(mediaStreamIdAttribute.getIdentificationTag());
            }
            else
            {
                // This branch reuses an id taken from an earlier description, so renegotiation
                // keeps the same id.
                if (getMediaStreamIdentification() != null)
                {
                    sdpMediaDescription.addMediaAttribute(new valmebex.mitavik.sdp.MediaStreamIdAttribute(getMediaStreamIdentification()));
                }
                else
                {
                    string identification = IntegerExtensions.toString(java.lang.Integer.valueOf(index));
                    setMediaStreamIdentification(identification);
                    sdpMediaDescription.addMediaAttribute(new valmebex.mitavik.sdp.MediaStreamIdAttribute(identification));
                }
            }
            if (!isLocalDescription)
            {
                // Session-level ice-options are checked first and media-level ones only if those
                // do not enable trickle. For example, trickle found at either level sets the flag
                // to true.
                bool supportsTrickleIce = trickleIceSupported(sdpMessage.getSessionLevelIceOptionAttributes());
                if (!supportsTrickleIce)
                {
                    supportsTrickleIce = trickleIceSupported(sdpMediaDescription.getIceOptionAttributes());
                }
                setRemoteSupportsTrickleIce(supportsTrickleIce);
            }
            return null;
        }

        internal virtual void raiseDirectionChange()
        {
            // The local copy keeps the null check and the call consistent even if the last
            // listener is removed at the same moment.
            valmebex.mitavik.IAction0 handler = _onDirectionChange;
            if (handler != null)
            {
                try
                {
                    handler.invoke();
                }
                catch (System.Exception thrown) when (thrown is java.lang.Exception exception)
                {
                    Log.error(StringExtensions.format("Exception occurred while raising direction change to the application code for stream {0}.", (object)getId()), exception);
                }
            }
            return;
        }

        public virtual void removeOnDirectionChange(valmebex.mitavik.IAction0 value)
        {
            // A delegate wrapper may be a different object from the one registered. It is looked
            // up by its delegate id so the originally added instance is the one removed.
            if ((object)value is valmebex.mitavik.IActionDelegate0)
            {
                valmebex.mitavik.IAction0 registered = Global.findIActionDelegate0WithId(__onDirectionChange, ((valmebex.mitavik.IActionDelegate0)(object)value).getId());
                if (registered != null)
                {
                    value = registered;
                }
            }
            __onDirectionChange.remove(value);
            // When the list becomes empty the invoker is dropped, so raising the event skips the
            // invoker altogether.
            if (__onDirectionChange.size() == 0)
            {
                _onDirectionChange = null;
            }
        }

        public virtual void removeOnStateChange(valmebex.mitavik.IAction0 value)
        {
            if ((object)value is valmebex.mitavik.IActionDelegate0)
            {
                valmebex.mitavik.IAction0 registered = Global.findIActionDelegate0WithId(__onStateChange, ((valmebex.mitavik.IActionDelegate0)(object)value).getId());
                if (registered != null)
                {
                    value = registered;
                }
            }
            // Removing an action that was never added leaves the list unchanged. If the list is
            // then empty, the invoker is still cleared.
            __onStateChange.remove(value);
            if (__onStateChange.size() == 0)
            {
                _onStateChange = null;
            }
        }

        internal virtual void setConnectionId(string value)
        {
            _connectionId = value;
        }

        // Changes only the receive half of the local direction. SendReceive with false gives
        // SendOnly, SendOnly with true gives SendReceive, and ReceiveOnly with false gives
        // Inactive. Inactive or Unset become ReceiveOnly for true and SendOnly for false. Any
        // other pair leaves the direction unchanged.
        public virtual void setLocalReceive(bool value)
        {
            valmebex.mitavik.StreamDirection direction = getLocalDirection();
            if (direction == valmebex.mitavik.StreamDirection.SendReceive)
            {
                if (!value)
                {
                    setLocalDirection(valmebex.mitavik.StreamDirection.SendOnly);
                }
            }
            else
            {
                if (direction == valmebex.mitavik.StreamDirection.Inactive || direction == valmebex.mitavik.StreamDirection.Unset)
                {
                    if (value)
                    {
                        setLocalDirection(valmebex.mitavik.StreamDirection.ReceiveOnly);
                    }
                    else
                    {
                        setLocalDirection(valmebex.mitavik.StreamDirection.SendOnly);
                    }
                }
                else
                {
                    if (direction == valmebex.mitavik.StreamDirection.SendOnly)
                    {
                        if (value)
                        {
                            setLocalDirection(valmebex.mitavik.StreamDirection.SendReceive);
                        }
                    }
                    else
                    {
                        if (Global.equals(direction, valmebex.mitavik.StreamDirection.ReceiveOnly) && !value)
                        {
                            setLocalDirection(valmebex.mitavik.StreamDirection.Inactive);
                        }
                    }
                }
            }
            return;
        }

        // Mirror of setLocalReceive for the send half. SendReceive with false gives ReceiveOnly,
        // ReceiveOnly with true gives SendReceive, and SendOnly with false gives Inactive.
        // Inactive or Unset become SendOnly for true and ReceiveOnly for false.
        public virtual void setLocalSend(bool value)
        {
            valmebex.mitavik.StreamDirection direction = getLocalDirection();
            if (direction == valmebex.mitavik.StreamDirection.SendReceive)
            {
                if (!value)
                {
                    setLocalDirection(valmebex.mitavik.StreamDirection.ReceiveOnly);
                }
            }
            else
            {
                if (direction == valmebex.mitavik.StreamDirection.Inactive || direction == valmebex.mitavik.StreamDirection.Unset)
                {
                    if (value)
                    {
                        setLocalDirection(valmebex.mitavik.StreamDirection.SendOnly);
                    }
                    else
                    {
                        setLocalDirection(valmebex.mitavik.StreamDirection.ReceiveOnly);
                    }
                }
                else
                {
                    if (direction == valmebex.mitavik.StreamDirection.ReceiveOnly)
                    {
                        if (value)
                        {
                            setLocalDirection(valmebex.mitavik.StreamDirection.SendReceive);
                        }
                    }
                    else
                    {
                        if (Global.equals(direction, valmebex.mitavik.StreamDirection.SendOnly) && !value)
                        {
                            setLocalDirection(valmebex.mitavik.StreamDirection.Inactive);
                        }
                    }
                }
            }
            return;
        }

        internal abstract void setRemoteDirection(valmebex.mitavik.StreamDirection sd);

        // Returns whether the state machine accepted the move. On success, listeners and
        // processStateChange run inside the lock, so they see the new state before any other
        // transition can start.
        internal virtual bool setState(valmebex.mitavik.StreamState state)
        {
            lock (getStateLock())
            {
                if (!__stateMachine.transition(state))
                {
                    // A rejected move is logged at debug level unless it targets the current
                    // state. It is also not logged when it asks for Closing after the stream is
                    // already Closed or Failed, so a repeated close stays quiet.
                    if (!Global.equals(state, getState()))
                    {
                        if (!Global.equals(state, valmebex.mitavik.StreamState.Closing) || !Global.equals(getState(), valmebex.mitavik.StreamState.Closed) && !Global.equals(getState(), valmebex.mitavik.StreamState.Failed))
                        {
                            logInvalidStateTransition(state);
                        }
                    }
                    return false;
                }
                // The connected timestamp is updated each time the machine enters Connected, not
                // only the first time.
                if (Global.equals(getState(), valmebex.mitavik.StreamState.Connected))
                {
                    setConnectedTimestamp(ManagedStopwatch.getTimestamp());
                }
                if (Log.getIsInfoEnabled())
                {
                    if (Global.equals(getState(), valmebex.mitavik.StreamState.Connected))
                    {
                        // The time reported is getLastStateMillis from the state machine, read
                        // right after the move to Connected.
                        Log.info(StringExtensions.format("{0} stream {1} for connection {2} took {3}ms to connect (connectivity checks and secure key exchange).", new object[]{getType().toString(), getId(), getConnectionId(), LongExtensions.toString(java.lang.Long.valueOf(__stateMachine.getLastStateMillis()))}));
                    }
                    Log.info(StringExtensions.format("Setting {0} stream {1} state for connection {2} to {3}.", new object[]{StringExtensions.toLower(getType().toString()), getId(), getConnectionId(), StringExtensions.toLower(getState().toString())}));
                }
                // Application listeners are notified before the subclass hook runs.
                raiseStateChange();
                processStateChange();
            }
            return true;
        }

        internal virtual void setStateLock(object value)
        {
            // Assigning the same lock again does nothing and does not call processStateLockChange.
            if (!Global.equals(__stateLock, value))
            {
                __stateLock = value;
                processStateLockChange();
            }
            return;
        }

        public virtual void setTag(string value)
        {
            _tag = value;
        }

        // Lists, id and lock are set up before setType. The state machine is created last, so
        // getState cannot be used until the constructor returns.
        public StreamBase(valmebex.mitavik.StreamType type)
        {
            __onDirectionChange = new java.util.ArrayList();
            __onStateChange = new java.util.ArrayList();
            _onDirectionChange = null;
            _onStateChange = null;
            __remoteSupportsTrickleIce = false;
            __id = Guid.newGuid().toString().Replace("-", "");
            __stateLock = new java.lang.Object();
            setType(type);
            // -1 marks the stream as never connected; setState replaces it on reaching Connected.
            setConnectedTimestamp(-1L);
            __stateMachine = new valmebex.mitavik.StreamStateMachine();
        }

        public override string toString()
        {
            // The string form is whatever label the subclass provides.
            return getLabel();
        }

        public abstract valmebex.mitavik.StreamDirection getLocalDirection();
        public abstract valmebex.mitavik.StreamDirection getRemoteDirection();
        public abstract void setLocalDirection(valmebex.mitavik.StreamDirection sd);
        public abstract string getLabel();
        public abstract valmebex.mitavik.Error changeDirection(valmebex.mitavik.StreamDirection sd);
        public abstract valmebex.mitavik.StreamDirection getDirection();

        [EnclosingMethod(null, "addOnDirectionChange", "(Lfm.mitavik.IAction0;)V")]
        internal class DirectionChangeInvoker : java.lang.Object, valmebex.mitavik.IAction0
        {
            [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
            internal StreamBase owner;

            internal DirectionChangeInvoker(StreamBase stream)
            {
                owner = stream;
                return;
            }

            public virtual void invoke()
            {
                // Iterates over a snapshot so a listener can add or remove listeners during the
                // call. An exception from one action skips the remaining actions and is logged by
                // raiseDirectionChange.
                java.util.Iterator iterator = new java.util.ArrayList(owner.__onDirectionChange).iterator();
                while (iterator.hasNext())
                {
                    valmebex.mitavik.IAction0 action = (valmebex.mitavik.IAction0)iterator.next();
                    action.invoke();
                }
            }
        }

        [EnclosingMethod(null, "addOnStateChange", "(Lfm.mitavik.IAction0;)V")]
        internal class StateChangeInvoker : java.lang.Object, valmebex.mitavik.IAction0
        {
            [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
            internal StreamBase owner;

            internal StateChangeInvoker(StreamBase stream)
            {
                owner = stream;
                return;
            }

            public virtual void invoke()
            {
                // Same snapshot rule as for direction listeners. A throwing action stops the rest
                // of this pass, and raiseStateChange logs it.
                java.util.Iterator iterator = new java.util.ArrayList(owner.__onStateChange).iterator();
                while (iterator.hasNext())
                {
                    valmebex.mitavik.IAction0 action = (valmebex.mitavik.IAction0)iterator.next();
                    action.invoke();
                }
            }
        }
    }
}
