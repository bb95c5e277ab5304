/*
 * Passes each buffer given to send straight to this object's own receive handlers instead of
 * transmitting it, but only while the transport is started. The mode decides which buffers pass.
 * DeliverAllPackets passes every buffer. FilterOutINITChunks parses the buffer as an SCTP packet
 * and drops it when parsing returns null or its first chunk is an initiation chunk. start and stop
 * flip the active flag under a lock object supplied by the caller. Handlers are kept in a list,
 * and a ReceiveDispatcher calls each of them in turn.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using valmebex.mitavik;

namespace valmebex.mitavik
{
    internal class SctpInnerSctpTransport : Transport
    {
        /// <summary>
        /// Written under __lock in start and stop, but read without it in send and getIsClosed.
        /// </summary>
        private bool __active;
        /// <summary>
        /// Supplied by the constructor, so it may be the same object other code locks on.
        /// </summary>
        private object __lock;

        /// <summary>
        /// _onReceive is non-null exactly while this list holds at least one handler.
        /// </summary>
        private java.util.List __onReceive;
        private Scheduler __scheduler;
        private SctpInnerSctpTransportMode _mode;

        private IAction1 _onReceive;

        /// <summary>
        /// Lets the nested ReceiveDispatcher reach the handler list.
        /// </summary>
        internal static java.util.List getOnReceiveList(SctpInnerSctpTransport transport)
        {
            return transport.__onReceive;
        }

        public virtual void setMode(SctpInnerSctpTransportMode value)
        {
            _mode = value;
        }

        public virtual SctpInnerSctpTransportMode getMode()
        {
            return _mode;
        }

        /// <summary>
        /// Null handlers are ignored. The dispatcher is created on the first add. Duplicates are
        /// not checked, so a handler added twice runs twice per buffer.
        /// </summary>
        public override void addOnReceive(IAction1 value)
        {
            if (value != null)
            {
                if (_onReceive == null)
                {
                    _onReceive = new ReceiveDispatcher(this);
                }
                __onReceive.add(value);
            }
        }

        public override bool getIsClosed()
        {
            return !__active;
        }

        public override void removeOnReceive(IAction1 value)
        {
            // A delegate wrapper may be a different object from the stored one, so the stored
            // entry with the same id is removed instead. If none matches, value itself is removed.
            IActionDelegate1 actionDelegate = value as IActionDelegate1;
            if (actionDelegate != null)
            {
                IAction1 action = Global.findIActionDelegate1WithId(__onReceive, actionDelegate.getId());
                if (action != null)
                {
                    value = action;
                }
            }
            __onReceive.remove(value);
            // Clearing the dispatcher when the list empties makes send skip delivery entirely.
            if (__onReceive.size() == 0)
            {
                _onReceive = null;
            }
        }

        public SctpInnerSctpTransport(object lockObject, Scheduler scheduler, SctpInnerSctpTransportMode mode)
        {
            __onReceive = new java.util.ArrayList();
            _onReceive = null;
            __lock = lockObject;
            __scheduler = scheduler;
            setMode(mode);
        }

        public override void send(DataBuffer buffer)
        {
            bool flag = false;
            // Records whether the buffer passes the current mode's filter.
            if (this.__active)
            {
                try
                {
                    if (global::valmebex.mitavik.Global.equals(this.getMode(), SctpInnerSctpTransportMode.DeliverAllPackets))
                    {
                        flag = true;
                    }
                    else
                    {
                        if (global::valmebex.mitavik.Global.equals(this.getMode(), SctpInnerSctpTransportMode.FilterOutINITChunks))
                        {
                            SctpPacket sctpPacket = SctpPacket.parseBytes(buffer.toArray());
                            // Only the first chunk is checked: a packet starting with an
                            // initiation chunk is dropped whatever follows, and any other parsed
                            // packet is delivered.
                            if ((sctpPacket != null) && (sctpPacket.getChunks()[0].getType() != (sbyte)SctpChunkType.getInitiation()))
                            {
                                flag = true;
                            }
                        }
                    }
                    if (flag)
                    {
                        // The field is read once into a local, so the null check and the call use
                        // the same dispatcher even if a handler is removed in between.
                        IAction1 onReceive = this._onReceive;
                        if (onReceive != null)
                        {
                            onReceive.invoke(buffer);
                        }
                    }
                }
                catch (global::System.Exception exception)
                {
                    // Exceptions from parsing or from handlers that map to java.lang.Exception are
                    // swallowed here. A throwing handler therefore stops later handlers for this
                    // buffer, but the error never reaches the sender.
                    if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only on the change from stopped to started; calling start again returns
        /// false.
        /// </summary>
        public virtual bool start()
        {
            object __lock = this.__lock;
            bool result;
            lock (__lock)
            {
                if (!this.__active)
                {
                    this.__active = true;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true only on the change from started to stopped.
        /// </summary>
        public virtual bool stop()
        {
            object __lock = this.__lock;
            bool result;
            lock (__lock)
            {
                if (this.__active)
                {
                    this.__active = false;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        internal class ReceiveDispatcher : java.lang.Object, IAction1
        {
            internal SctpInnerSctpTransport transport;

            internal ReceiveDispatcher(SctpInnerSctpTransport transport)
            {
                this.transport = transport;
            }

            public virtual void invoke(DataBuffer buffer)
            {
                // Iterates over a copy, so handlers added or removed during dispatch don't disturb
                // this loop; the changes apply from the next buffer.
                java.util.Iterator iterator = new java.util.ArrayList(getOnReceiveList(transport)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 action = (IAction1)iterator.next();
                    action.invoke(buffer);
                }
            }

            /// <summary>
            /// The untyped entry point casts its argument, so a non-DataBuffer argument throws.
            /// </summary>
            public virtual void invoke(object obj)
            {
                invoke((DataBuffer)obj);
            }
        }
    }
}
