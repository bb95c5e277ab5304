/*
 * An abstract base for a data channel. Label, ordering and subprotocol are fixed in the
 * constructor, while stream and connection ids are set later through internal setters. State lives
 * in a DataChannelStateMachine and changes only through setState, which runs under a replaceable
 * lock, logs the change, notifies registered state-change handlers through one
 * StateChangeDispatcher and then calls the processStateChange hook. Subclasses deliver incoming
 * data through raiseDataBytes and raiseDataString to the single receive handler, and implement the
 * promise-based sends that prepareAndSendMessage forwards to.
 */
namespace valmebex.mitavik
{
    public abstract partial class DataChannelBase : Dynamic, IDataChannel
    {
        /// <summary>
        /// The id is set once in the constructor from a new GUID with its dashes removed.
        /// </summary>
        private string __id;
        /// <summary>
        /// Registered state-change handlers are kept in a list, which allows duplicates.
        /// </summary>
        private java.util.List __onStateChange;
        /// <summary>
        /// The lock setState synchronizes on. It can be replaced through setStateLock.
        /// </summary>
        private object __stateLock;
        private string _connectionId;
        private IFunction1 _getRemoteConnectionInfo;
        private string _label;
        private IAction1 _onReceive;
        /// <summary>
        /// The dispatcher is created on the first non-null add and cleared once the handler list is
        /// empty, so raiseStateChange does nothing until a handler exists.
        /// </summary>
        private IAction1 _onStateChange;
        private bool _ordered;
        private string _streamId;
        private string _subprotocol;
        private DataChannelStateMachine __stateMachine;

        public DataChannelBase(string label, bool ordered, string subprotocol)
        {
            this.__onStateChange = new java.util.ArrayList();
            this._onStateChange = null;
            this.__id = Guid.newGuid().toString().Replace("-", "");
            this.__stateLock = new java.lang.Object();
            this.setLabel(label);
            this.setOrdered(ordered);
            this.setSubprotocol(subprotocol);
            this.__stateMachine = new DataChannelStateMachine();
        }

        protected internal abstract object getInstance();

        public abstract Future sendDataBytes(DataBuffer db);

        public abstract Future sendDataString(string str);

        /// <summary>
        /// A delegate wrapper is matched by id to the instance actually stored, so a different
        /// wrapper object with the same id still removes the registered handler.
        /// </summary>
        public virtual void removeOnStateChange(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 function1WithId = Global.findIActionDelegate1WithId(this.__onStateChange, ((IActionDelegate1)value).getId());
                if (function1WithId != null)
                {
                    value = function1WithId;
                }
            }
            this.__onStateChange.remove(value);
            // An emptied list drops the dispatcher. This also happens when removing from a list
            // that was already empty.
            if (this.__onStateChange.size() == 0)
            {
                this._onStateChange = null;
            }
        }

        public virtual void addOnStateChange(IAction1 value)
        {
            // Null is ignored. Adding the same handler twice stores it twice, and it is then
            // called twice per change.
            if (value != null)
            {
                if (this._onStateChange == null)
                {
                    this._onStateChange = new StateChangeDispatcher(this);
                }
                this.__onStateChange.add(value);
            }
        }

        public virtual DataChannelState getState()
        {
            return (DataChannelState)this.__stateMachine.getState();
        }

        /// <summary>
        /// A fresh args object carrying only the bytes is built for each call. An exception from
        /// the receive handler is not caught here and reaches the caller.
        /// </summary>
        protected internal virtual void raiseDataBytes(DataBuffer dataBytes)
        {
            IAction1 onReceive = this.getOnReceive();
            if (onReceive != null)
            {
                DataChannelReceiveArgs dataChannelReceiveArgs = new DataChannelReceiveArgs();
                dataChannelReceiveArgs.setDataBytes(dataBytes);
                onReceive.invoke(dataChannelReceiveArgs);
            }
        }

        private void setLabel(string value)
        {
            this._label = value;
        }

        private void setOrdered(bool value)
        {
            this._ordered = value;
        }

        private void setSubprotocol(string value)
        {
            this._subprotocol = value;
        }

        /// <summary>
        /// Closing counts as terminating, while Closed or Failed count as terminated;
        /// getIsTerminatingOrTerminated combines both.
        /// </summary>
        public virtual bool getIsTerminating()
        {
            return Global.equals(this.getState(), DataChannelState.Closing);
        }

        public virtual bool getIsTerminated()
        {
            return Global.equals(this.getState(), DataChannelState.Closed) || Global.equals(this.getState(), DataChannelState.Failed);
        }

        public virtual string getId()
        {
            return this.__id;
        }

        public virtual string getLabel()
        {
            return this._label;
        }

        public virtual string getStreamId()
        {
            return this._streamId;
        }

        public virtual string getConnectionId()
        {
            return this._connectionId;
        }

        internal abstract void promisedSendDataString(string str, Promise p);

        internal abstract void promisedSendDataBytes(DataBuffer db, Promise p);

        public virtual IAction1 getOnReceive()
        {
            return this._onReceive;
        }

        internal virtual object getStateLock()
        {
            return this.__stateLock;
        }

        private void logInvalidStateTransition(DataChannelState state)
        {
            if (Log.getIsDebugEnabled())
            {
                Log.debug(StringExtensions.format("Data channel {0} ({1}) state for stream {2} for connection {3} is currently {4}. Cannot transition to {5} state.", new object[] { this.getId(), this.getLabel(), this.getStreamId(), this.getConnectionId(), StringExtensions.toLower(this.getState().toString()), StringExtensions.toLower(state.toString()) }));
            }
        }

        private void raiseStateChange()
        {
            // The field is read once into a local, so the null check and the invoke use the same
            // dispatcher.
            IAction1 onStateChange = this._onStateChange;
            if (onStateChange != null)
            {
                try
                {
                    // The handlers receive whatever the subclass returns from getInstance. An
                    // exception in one handler is logged here and stops the handlers after it, but
                    // setState still goes on and returns true.
                    onStateChange.invoke(this.getInstance());
                }
                catch (java.lang.Exception ex)
                {
                    Log.error(StringExtensions.format("Exception occurred while raising state change to the application code for data stream {0}.", (object)this.getId()), ex);
                }
            }
        }

        /// <summary>
        /// This empty hook runs after every successful transition, once handlers have been
        /// notified.
        /// </summary>
        protected internal virtual void processStateChange()
        {
        }

        /// <summary>
        /// This empty hook runs only when setStateLock installs a different lock object.
        /// </summary>
        protected internal virtual void processStateLockChange()
        {
        }

        internal virtual IFunction1 getGetRemoteConnectionInfo()
        {
            return this._getRemoteConnectionInfo;
        }

        public virtual bool getIsTerminatingOrTerminated()
        {
            return this.getIsTerminating() || this.getIsTerminated();
        }

        public virtual bool getOrdered()
        {
            return this._ordered;
        }

        public virtual string getSubprotocol()
        {
            return this._subprotocol;
        }

        internal virtual void prepareAndSendMessage(string msg, Promise promise)
        {
            this.promisedSendDataString(msg, promise);
        }

        internal virtual void prepareAndSendMessage(DataBuffer buffer, Promise promise)
        {
            this.promisedSendDataBytes(buffer, promise);
        }

        protected internal virtual void raiseDataString(string dataString)
        {
            IAction1 onReceive = this.getOnReceive();
            if (onReceive != null)
            {
                DataChannelReceiveArgs dataChannelReceiveArgs = new DataChannelReceiveArgs();
                dataChannelReceiveArgs.setDataString(dataString);
                onReceive.invoke(dataChannelReceiveArgs);
            }
        }

        internal virtual void setConnectionId(string value)
        {
            this._connectionId = value;
        }

        internal virtual void setGetRemoteConnectionInfo(IFunction1 value)
        {
            this._getRemoteConnectionInfo = value;
        }

        public virtual void setOnReceive(IAction1 value)
        {
            this._onReceive = value;
        }

        /// <summary>
        /// The check, logging, handler calls and processStateChange all happen while the lock is
        /// held, so state handlers run inside it.
        /// </summary>
        internal virtual bool setState(DataChannelState state)
        {
            lock (this.getStateLock())
            {
                if (!this.__stateMachine.transition(state))
                {
                    // Repeating the current state, or asking for Closing when already Closed or
                    // Failed, fails quietly. For example, a Closing request from Closed returns
                    // false with no debug log, while Connected from Closed is logged.
                    if (!Global.equals(state, this.getState()) && (!Global.equals(state, DataChannelState.Closing) || (!Global.equals(this.getState(), DataChannelState.Closed) && !Global.equals(this.getState(), DataChannelState.Failed))))
                    {
                        this.logInvalidStateTransition(state);
                    }
                    return false;
                }
                if (Log.getIsInfoEnabled())
                {
                    // By this point getState already returns the new state, so connect timing is
                    // logged only on entering Connected.
                    if (Global.equals(this.getState(), DataChannelState.Connected))
                    {
                        Log.info(StringExtensions.format("Data channel {0} ({1} for stream {2} for connection {3} took {4}ms to connect.", new object[] { this.getId(), this.getLabel(), this.getStreamId(), this.getConnectionId(), LongExtensions.toString(java.lang.Long.valueOf(this.__stateMachine.getLastStateMillis())) }));
                    }
                    Log.info(StringExtensions.format("Setting data channel {0} ({1}) state for stream {2} for connection {3} to {4}.", new object[] { this.getId(), this.getLabel(), this.getStreamId(), this.getConnectionId(), StringExtensions.toLower(this.getState().toString()) }));
                }
                this.raiseStateChange();
                this.processStateChange();
                return true;
            }
        }

        internal virtual void setStateLock(object value)
        {
            // Setting the same lock again leaves everything unchanged and skips the hook.
            if (!Global.equals(this.__stateLock, value))
            {
                this.__stateLock = value;
                this.processStateLockChange();
            }
        }

        internal virtual void setStreamId(string value)
        {
            this._streamId = value;
        }

        /// <summary>
        /// Fans one state-change event out to every handler registered on the owning channel.
        /// </summary>
        internal class StateChangeDispatcher : java.lang.Object, IAction1
        {
            internal DataChannelBase channel;

            internal StateChangeDispatcher(DataChannelBase channel)
            {
                this.channel = channel;
            }

            public virtual void invoke(object dataChannel)
            {
                // The handlers are iterated over a copy, so a handler that adds or removes
                // handlers does not disturb the current pass.
                java.util.Iterator iterator = new java.util.ArrayList(this.channel.__onStateChange).iterator();
                while (iterator.hasNext())
                {
                    IAction1 action1 = (IAction1)iterator.next();
                    action1.invoke(dataChannel);
                }
            }
        }
    }
}
