/*
 * Base class for a media transport. It holds negotiated RTP parameters, identity and stream
 * metadata, and a lifecycle state that gates every send, resend and receive call. Each public data
 * call checks that the state is Started and forwards to an abstract do* method that a subclass
 * implements. start and stop run their transitions under a lock supplied to the constructor. stop
 * first moves the state to Stopping, then polls volatile in-flight flags that the send and resend
 * paths set, and only calls doStop once those flags clear. Listeners are kept in lists; each event
 * gets one dispatcher, created lazily, which calls a snapshot of its list.
 */
using System;

namespace valmebex.mitavik
{
    internal abstract class MediaTransport : GardaRaTransport
    {
        #region Members

        /// <summary>
        /// A GUID with its dashes removed, fixed at construction; getId returns it and stop uses it
        /// in log messages.
        /// </summary>
        private string __id;
        /// <summary>
        /// start and stop lock on this object, which comes from the constructor argument. Because
        /// the field is internal, other code in the assembly can lock on the same object.
        /// </summary>
        internal readonly object __lock;
        /// <summary>
        /// Registered listeners for received control frames. _onReceiveControlFrames is non-null
        /// exactly while this list has entries, as long as changes go through the add and remove
        /// methods.
        /// </summary>
        private java.util.List __onReceiveControlFrames = new java.util.ArrayList();
        private java.util.List __onReceiveFrame = new java.util.ArrayList();
        private java.util.List __onStateChange = new java.util.ArrayList();
		private RtpParameters __parameters;
        /// <summary>
        /// In-flight flags. Each is true only while its send or resend call is past the state
        /// check. stop busy-waits until all three are false.
        /// </summary>
        private volatile bool __resendingPacket;
        private volatile bool __sendingControlFrame;
        private volatile bool __sendingFrame;
        /// <summary>
        /// Read without the lock by the send and receive paths. It changes only through
        /// raiseStateChange, apart from its initial value.
        /// </summary>
        internal MediaTransportState __state;
        private String _connectionId;
        private int _maxInputBitrate;
        private StreamType _mediaStreamType;
        /// <summary>
        /// Dispatchers invoked by the raise* methods. A null value means nobody is subscribed, so
        /// raising the event does nothing.
        /// </summary>
        private IAction1 _onReceiveControlFrames = null;
        private IAction1 _onReceiveFrame = null;
        private IAction1 _onStateChange = null;
        private String _streamId;		

        #endregion
        #region Constructors

        public MediaTransport(object lockObject)
        {
            this.__id = Guid.newGuid().toString().Replace("-", "");
            this.__state = MediaTransportState.New;
            this.__sendingFrame = false;
            this.__resendingPacket = false;
            this.__sendingControlFrame = false;
            // Publishes the cleared in-flight flags to other threads before the object is used.
            System.Threading.Thread.MemoryBarrier();
            this.__parameters = null;
			this.__lock = lockObject;
        }

        #endregion
        #region Methods

        public virtual void addRemoteSynchronizationSource(long remoteSynchronizationSource)
        {
            if (this.getParameters() != null)
            {
                this.getParameters().addRemoteSynchronizationSource(remoteSynchronizationSource);
            }
        }

        public virtual string getConnectionId()
        {
            return this._connectionId;
        }

        public virtual int getMaxInputBitrate()
        {
            return this._maxInputBitrate;
        }

        public virtual StreamType getMediaStreamType()
        {
            return this._mediaStreamType;
        }

        /// <summary>
        /// Needs parameters to be set; with no parameters this dereferences null. It returns
        /// whatever the negotiated formats yield for the name, which may be null.
        /// </summary>
        public virtual MediaFormat getNegotiatedFormatByFullName(string fullName)
        {
            return this.getParameters().getNegotiatedFormats().getByFullName(fullName);
        }

        public virtual MediaFormat getNegotiatedFormat(MediaFormat format)
        {
            return this.getNegotiatedFormatByFullName(format.getFullName());
        }

        public virtual MediaFormat getNegotiatedFormat(int payloadType)
        {
            if (this.hasNegotiatedPayloadType(payloadType))
            {
                // Reached only after hasNegotiatedPayloadType has confirmed that the boxed key is
                // in the registry.
                return (MediaFormat)HashMapExtensions.getItem(this.getParameters().getPayloadTypeRegistry()).get(java.lang.Integer.valueOf(payloadType));
            }
            return null;
        }

        public virtual int getNegotiatedPayloadType(MediaFormat format)
        {
            return this.getNegotiatedPayloadTypeByFullName(format.getFullName());
        }

        /// <summary>
        /// Returns -1 when no negotiated format has this full name, otherwise the format's
        /// registered payload type.
        /// </summary>
        public virtual int getNegotiatedPayloadTypeByFullName(string fullName)
        {
            MediaFormat payload = this.getNegotiatedFormatByFullName(fullName);
            if (payload != null)
            {
                return payload.getRegisteredPayloadType();
            }
            else
            {
                return -1;
            }
        }
		
        /// <summary>
        /// Result codes are 0 for success and negative for errors. sendFrame itself produces only
        /// the not-started code; any other value is passed through from doSendFrame.
        /// </summary>
        public static int getSendFrameErrorNotStarted()
        {
            return -1;
        }

        public static int getSendFrameErrorEncryptionFailed()
        {
            return -5;
        }

        public static int getSendFrameErrorFecFailure()
        {
            return -10;
        }

        public static int getSendFrameErrorMalformedRtpHeader()
        {
            return -9;
        }

        public static int getSendFrameErrorMissingRtpHeaders()
        {
            return -7;
        }

        public static int getSendFrameErrorNoBuffers()
        {
            return -3;
        }

        public static int getSendFrameErrorNoEncryptionContext()
        {
            return -2;
        }

        public static int getSendFrameErrorNoPacketizedBuffers()
        {
            return -4;
        }

        public static int getSendFrameErrorNoSynchronizationSource()
        {
            return -6;
        }

        public static int getSendFrameErrorNoTimestamp()
        {
            return -11;
        }

        public static int getSendFrameErrorUnknownPayloadType()
        {
            return -8;
        }

        public static int getSendFrameSuccess()
        {
            return 0;
        }

        public virtual String getStreamId()
        {
            return this._streamId;
        }

        /// <summary>
        /// Returns false, rather than failing, when no parameters are set.
        /// </summary>
        public virtual bool hasRemoteSynchronizationSource(long synchronizationSource)
        {
            return (this.getParameters() != null && this.getParameters().hasRemoteSynchronizationSource(synchronizationSource));
        }

        /// <summary>
        /// Needs parameters to be set, because it dereferences them without a check.
        /// </summary>
        public virtual bool hasNegotiatedPayloadType(int payloadType)
        {
            return this.getParameters().getPayloadTypeRegistry().containsKey(java.lang.Integer.valueOf(payloadType));
        }

        protected internal virtual void raiseReceiveFrame(MediaFrame frame)
        {
            // The handler is read into a local first, so a concurrent remove that nulls the field
            // cannot cause a null call between the check and the invoke.
            IAction1 onReceiveFrame = this._onReceiveFrame; if (onReceiveFrame != null) { onReceiveFrame.invoke(frame); }
        }

        protected internal virtual void raiseReceiveControlFrames(MediaControlFrame[] controlFrames)
        {
            IAction1 onReceiveControlFrames = this._onReceiveControlFrames; if (onReceiveControlFrames != null) { onReceiveControlFrames.invoke(controlFrames); }
        }

        protected internal virtual void raiseStateChange(MediaTransportState state)
        {
            // The state is stored before notifying, so a listener that calls getState sees the new
            // value. Listeners receive the transport itself.
            this.__state = state;
            IAction1 onStateChange = this._onStateChange; if (onStateChange != null) { onStateChange.invoke(this); }
        }

        /// <summary>
        /// Frames that arrive while the transport is not Started are dropped silently.
        /// </summary>
        public virtual void receiveControlFrames(MediaControlFrame[] controlFrames)
        {
            if (Global.equals(this.__state, MediaTransportState.Started))
            {
                doReceiveControlFrames(controlFrames);
            }
        }

        public virtual void receiveFrame(MediaFrame frame)
        {
            if (Global.equals(this.__state, MediaTransportState.Started))
            {
                doReceiveFrame(frame);
            }
        }

        public virtual void resendPacket(RtpPacketPair packet)
        {
            if (Global.equals(this.__state, MediaTransportState.Started))
            {
                // The flag is set, a barrier is applied, and then the state is checked again.
                // Either stop sees the flag and waits, or this call sees Stopping and skips
                // doResendPacket. A single check before the flag would let a resend run after
                // doStop. The result of doResendPacket is discarded.
                this.__resendingPacket = true;
                System.Threading.Thread.MemoryBarrier();
                try
                {
                    if (Global.equals(this.__state, MediaTransportState.Started))
                    {
                        doResendPacket(packet);
                    }
                }
                finally
                {
                    this.__resendingPacket = false;
                    System.Threading.Thread.MemoryBarrier();
                }
            }
        }

		/// <summary>
		/// A null value is ignored. The same handler may be added twice; it is then called twice
		/// per event, and each remove deletes one occurrence.
		/// </summary>
		public virtual void addOnReceiveControlFrames(IAction1 value)
		{
			if (value != null)
			{
				if (_onReceiveControlFrames == null)
				{
					_onReceiveControlFrames = new ReceiveControlFramesDispatcher(this);
				}
				__onReceiveControlFrames.add(value);
			}
		}

        public virtual void removeOnReceiveControlFrames(IAction1 value)
        {
            // Delegate wrappers are matched by id, so a different wrapper object with the same id
            // removes the stored entry. Any other value is removed by equality, and an absent
            // value leaves the list unchanged.
            if (value is IActionDelegate1)
            {
                IAction1 matchingValue = Global.findIActionDelegate1WithId(__onReceiveControlFrames, ((IActionDelegate1)value).getId());
                if (matchingValue != null)
                {
                    value = matchingValue;
                }
            }
            __onReceiveControlFrames.remove(value);
            // Once the last listener is gone, the dispatcher is dropped so that raising the event
            // becomes a no-op.
            if (__onReceiveControlFrames.size() == 0)
            {
                _onReceiveControlFrames = null;
            }
        }

        public virtual void addOnReceiveFrame(IAction1 value)
        {
			if (value != null)
			{
				if (_onReceiveFrame == null)
				{
					_onReceiveFrame = new ReceiveFrameDispatcher(this);
				}
				__onReceiveFrame.add(value);
			}
        }

        public virtual void removeOnReceiveFrame(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 matchingValue = Global.findIActionDelegate1WithId(__onReceiveFrame, ((IActionDelegate1)value).getId());
                if (matchingValue != null)
                {
                    value = matchingValue;
                }
            }
            __onReceiveFrame.remove(value);
            if (__onReceiveFrame.size() == 0)
            {
                _onReceiveFrame = null;
            }
        }

        public virtual void addOnStateChange(IAction1 value)
        {
            if (value != null)
			{
				if (_onStateChange == null)
				{
					_onStateChange = new StateChangeDispatcher(this);
				}
				__onStateChange.add(value);
			}
        }

        public virtual void removeOnStateChange(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 matchingValue = Global.findIActionDelegate1WithId(__onStateChange, ((IActionDelegate1)value).getId());
                if (matchingValue != null)
                {
                    value = matchingValue;
                }
            }
            __onStateChange.remove(value);
            if (__onStateChange.size() == 0)
            {
                _onStateChange = null;
            }
        }

        public virtual void sendControlFrames(params MediaControlFrame[] controlFrames)
        {
            if (Global.equals(this.__state, MediaTransportState.Started))
            {
                // Uses the same flag, barrier and recheck sequence as resendPacket, so stop cannot
                // run doStop while control frames are being sent.
                this.__sendingControlFrame = true;
                System.Threading.Thread.MemoryBarrier();
                try
                {
                    if (Global.equals(this.__state, MediaTransportState.Started))
                    {
                        doSendControlFrames(controlFrames);
                    }
                }
                finally
                {
                    this.__sendingControlFrame = false;
                    System.Threading.Thread.MemoryBarrier();
                }
            }
        }

        public virtual int sendFrame(MediaFrame frame)
        {
            if (Global.equals(this.__state, MediaTransportState.Started))
            {
                this.__sendingFrame = true;
                System.Threading.Thread.MemoryBarrier();
				// exited records that the flag has already been handled on a normal path. The
				// finally block therefore clears __sendingFrame only when doSendFrame throws.
				bool exited = false;
                try
                {
                    if (Global.equals(this.__state, MediaTransportState.Started))
                    {
                        int result = doSendFrame(frame);
						// On success the flag is cleared before returning, and doSendFrame's code
						// is returned unchanged, including its negative codes.
						exited = true;
                        this.__sendingFrame = false;
                        System.Threading.Thread.MemoryBarrier();
                        return result;
                    }
					else
					{
						// The state changed between the two checks, for example because stop set
						// Stopping. Execution then falls through to clear the flag and return the
						// not-started code (-1).
						exited = true;
					}
                }
                finally
                {
					if (!exited)
					{
						this.__sendingFrame = false;
						System.Threading.Thread.MemoryBarrier();
					}
                }
                this.__sendingFrame = false;
                System.Threading.Thread.MemoryBarrier();
            }
            return MediaTransport.getSendFrameErrorNotStarted();
        }

        public virtual void setParameters(RtpParameters value)
        {
            // Stored without the lock and without a state check, so parameters can be replaced or
            // cleared while the transport is running.
            this.__parameters = value;
        }

        public virtual RtpParameters getParameters()
        {
            return this.__parameters;
        }

        public virtual void setConnectionId(String value)
        {
            this._connectionId = value;
        }

        public virtual void setStreamId(String value)
        {
            this._streamId = value;
        }
        
        public virtual void setMediaStreamType(StreamType value)
        {
            this._mediaStreamType = value;
        }
        
        public virtual void setMaxInputBitrate(int value)
        {
            this._maxInputBitrate = value;
        }

        public virtual MediaTransportState getState()
        {
            return this.__state;
        }

        public virtual long[] getLocalSynchronizationSources()
        {
            // Returns null when no parameters are set, not an empty array.
            if (this.getParameters() != null)
            {
                return this.getParameters().getLocalSynchronizationSources();
            }
            return null;
        }

        public virtual long[] getRemoteSynchronizationSources()
        {
            if (this.getParameters() != null)
            {
                return this.getParameters().getRemoteSynchronizationSources();
            }
            return null;
        }

        public virtual string getId()
        {
            return this.__id;
        }

        /// <summary>
        /// Starts the connection.
        /// </summary>
        public virtual bool start()
        {
            lock (this.__lock)
            {
				// Returns false without calling doStart when already Started, Starting or Stopping.
				// If doStart returns false, the state ends as Failed.
				if ((!Global.equals(this.__state, MediaTransportState.Started)) && (!Global.equals(this.__state, MediaTransportState.Starting)) && (!Global.equals(this.__state, MediaTransportState.Stopping)))
				{
					// Starting is announced before doStart and Started after it. A restart is
					// allowed from New, Stopped or Failed. The lock is held through doStart and
					// through every listener call, so a concurrent stop blocks until the
					// transition finishes.
					raiseStateChange(MediaTransportState.Starting);
					if (doStart())
					{
						raiseStateChange(MediaTransportState.Started);
						return true;
					}
					raiseStateChange(MediaTransportState.Failed);
				}

                return false;
            }
        }

        public virtual bool stop()
		{
			lock (this.__lock)
			{
				// Only a Started transport can stop. A call in any other state returns false and
				// raises no events.
				if (!Global.equals(this.__state, MediaTransportState.Started))
				{
					return false;
				}				
				
				// Once Stopping is set, new send, resend and receive calls are turned away. start
				// also returns false until the state becomes Stopped.
				raiseStateChange(MediaTransportState.Stopping);
			}
            
            // The lock is released during this wait. The loop polls every 10 ms with no timeout,
            // so a doSendFrame that never returns keeps stop waiting.
            while (this.__sendingFrame || this.__sendingControlFrame || this.__resendingPacket)
            {
                ManagedThread.sleep(10);
            }
            
            lock (this.__lock)
            {
                try
                {
                    // The return value tells the caller whether doStop ended gracefully. False
                    // means the subclass reported that a forced shutdown was needed.
                    if (doStop())
					{
						Log.debug(StringExtensions.format("MediaTransport {0} shut down gracefully.", this.getId()));
                        return true;
                    }
					else
					{
						Log.debug(StringExtensions.format("MediaTransport {0} requires force shut down.", this.getId()));
                        return false;
					}
                }
                finally
                {
                    // Stopped is raised in finally, so the state ends as Stopped even if doStop
                    // returns false or throws.
                    raiseStateChange(MediaTransportState.Stopped);
                }
            }            
        }
        #endregion        

        /// <summary>
        /// Called under the lock. A false result makes start report false and leaves the state
        /// Failed.
        /// </summary>
        public abstract bool doStart();

        public abstract bool doStop();

        /// <summary>
        /// Its result is returned from sendFrame as-is, so implementations should use the codes
        /// above.
        /// </summary>
        public abstract int doSendFrame(MediaFrame packet);

        public abstract void doSendControlFrames(MediaControlFrame[] controlFrames);

        /// <summary>
        /// Its boolean result is ignored by resendPacket.
        /// </summary>
        public abstract bool doResendPacket(RtpPacketPair packetPair);

        /// <summary>
        /// Called only while the state is Started; the frame has not been filtered any further.
        /// </summary>
        public abstract void doReceiveFrame(MediaFrame packet);

        public abstract void doReceiveControlFrames(MediaControlFrame[] controlFrames);

        /// <summary>
        /// Dispatchers are installed as the single handler for each event and fan out to the
        /// listener list of the owning transport.
        /// </summary>
        internal class ReceiveControlFramesDispatcher : IAction1
        {
            internal MediaTransport transport;

            internal ReceiveControlFramesDispatcher(MediaTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(MediaControlFrame[] controlFrames)
            {
                // The loop iterates over a copy of the list, so listeners may add or remove
                // handlers during dispatch without affecting this round. An exception from one
                // listener skips the listeners after it.
                java.util.Iterator iterator = new java.util.ArrayList(transport.__onReceiveControlFrames).iterator();
                while (iterator.hasNext())
                {
                    IAction1 handler = (IAction1)iterator.next();
                    handler.invoke(controlFrames);
                }
            }

            public virtual void invoke(object obj)
            {
                // The untyped overload casts its argument, so an argument of any other type throws
                // an InvalidCastException.
                invoke((MediaControlFrame[])obj);
            }
        }

        internal class ReceiveFrameDispatcher : IAction1
        {
            internal MediaTransport transport;

            internal ReceiveFrameDispatcher(MediaTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(MediaFrame frame)
            {
                // Uses the same snapshot iteration as the control-frame dispatcher. Every listener
                // receives the same frame instance.
                java.util.Iterator iterator = new java.util.ArrayList(transport.__onReceiveFrame).iterator();
                while (iterator.hasNext())
                {
                    IAction1 handler = (IAction1)iterator.next();
                    handler.invoke(frame);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((MediaFrame)obj);
            }
        }

        internal class StateChangeDispatcher : IAction1
        {
            internal MediaTransport transport;

            internal StateChangeDispatcher(MediaTransport transport)
            {
                this.transport = transport;
            }

            /// <summary>
            /// The argument is whatever raiseStateChange passes, which is the transport itself.
            /// Each listener gets it after the state has been updated.
            /// </summary>
            public virtual void invoke(GardaRaTransport mediaTransport)
            {
                java.util.Iterator iterator = new java.util.ArrayList(transport.__onStateChange).iterator();
                while (iterator.hasNext())
                {
                    IAction1 handler = (IAction1)iterator.next();
                    handler.invoke(mediaTransport);
                }
            }

            public virtual void invoke(object obj)
            {
                // The untyped overload casts to the transport base type before dispatching.
                invoke((GardaRaTransport)obj);
            }
        }
	}
}
