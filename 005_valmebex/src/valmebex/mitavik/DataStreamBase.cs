/*
 * Defines the abstract stream type for application data. Every direction query on it returns
 * SendReceive, and it keeps a set of data channels, supplied by subclasses through getChannels, in
 * step with the stream. When the stream's state changes, each channel gets a matching channel
 * state. When the state lock changes, each channel receives the stream id, the connection id and
 * the same lock object. A remote-connection-info function is stored under that lock and copied to
 * every channel whenever it changes. Requests for any other direction are refused, either with an
 * error result or with an exception.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using java.lang;
    using System = global::System;
    using java.util;
    
    /// <summary>
    /// Represents a base class for data streams implementing the <see cref="IDataStream" /> interface.
    /// </summary>
    [Signature("<TDataChannel:Lfm/mitavik/DataChannelBase<TTDataChannel;>;>Lfm/mitavik/Stream;Lfm/mitavik/IDataStream<TTDataChannel;>;Lfm/mitavik/IStream;")]
    [Implements(new string[]{"valmebex.mitavik.IDataStream", "valmebex.mitavik.IStream"})]
    public abstract class DataStreamBase : valmebex.mitavik.Stream, valmebex.mitavik.IDataStream, valmebex.mitavik.IStream
    {
        // Function that channels use for remote connection information. It is written only by
        // setGetRemoteConnectionInfo, under the state lock, so it always matches what was last
        // pushed to the channels.
        [Signature("Lfm/mitavik/IFunction1<Ljava/lang/String;Ljava/lang/Object;>;")]
        private valmebex.mitavik.IFunction1 __getRemoteConnectionInfo;
        
        // Subclasses supply their typed channel array here. It may return null, and every caller
        // below treats null as having no channels.
        [Signature("()[TTDataChannel;")]
        public abstract valmebex.mitavik.DataChannelBase[] getChannels();
        // Refuses any change of direction by returning a NotSupported error instead of throwing,
        // so callers must check the returned Error. The requested value is never examined.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(17)]
        public override valmebex.mitavik.Error changeDirection(valmebex.mitavik.StreamDirection newDirection)
        {
            return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.NotSupported, new java.lang.Exception("Changes to Stream Direction of Data Streams are not permitted."));
        }
        
        // Passes StreamType.Application to the base Stream, so every data stream reports itself as
        // an application stream.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 136, 130, 110})]
        public DataStreamBase() : 
                base(valmebex.mitavik.StreamType.Application)
        {
        }
        
        // Reports SendReceive whatever has been passed to the setters, because no direction value
        // is stored.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(42)]
        public override valmebex.mitavik.StreamDirection getDirection()
        {
            return valmebex.mitavik.StreamDirection.SendReceive;
        }

        // The capabilities match the fixed direction, so no direction other than SendReceive is
        // ever offered as supported.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(46)]
        internal
            override valmebex.mitavik.StreamDirection getDirectionCapabilities()
        {
            return valmebex.mitavik.StreamDirection.SendReceive;
        }
        
        // Returns the function as last stored by setGetRemoteConnectionInfo, or null if it was
        // never set. No lock is taken for this read.
        [Signature("()Lfm/mitavik/IFunction1<Ljava/lang/String;Ljava/lang/Object;>;")]
        [LineNumberTable(50)]
        internal virtual valmebex.mitavik.IFunction1 getGetRemoteConnectionInfo()
        {
            return this.__getRemoteConnectionInfo;
        }
        
        // Constant label shared by every data stream instance.
        [LineNumberTable(59)]
        public override string getLabel()
        {
            return "Data Stream";
        }
        
        // Local and remote directions are fixed at SendReceive, matching the setters below, which
        // reject any other value.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(68)]
        public override valmebex.mitavik.StreamDirection getLocalDirection()
        {
            return valmebex.mitavik.StreamDirection.SendReceive;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(77)]
        public override valmebex.mitavik.StreamDirection getRemoteDirection()
        {
            return valmebex.mitavik.StreamDirection.SendReceive;
        }

        // Mirrors the stream's new state onto every channel after the base class has handled the
        // change.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 121, 130, 103, 104, 103, 116, 115, 144, 115, 
            144, 115, 238, 56, 234, 78})]
        protected internal
            override void processStateChange()
        {
            // The base handling runs first, so the stream's state has already been updated by the
            // time it is read for each channel below.
            base.processStateChange();
            valmebex.mitavik.DataChannelBase[] a = this.getChannels();
            // A null channel array skips the loop, so a subclass with no channels yet does not
            // fail here.
            if (a != null)
            {
                valmebex.mitavik.DataChannelBase[] channels = a;
                int count = channels.Length;
                int i = 0;
                while (true)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    valmebex.mitavik.DataChannelBase dataChannelBase = channels[i];
                    // Only Connected, Closed and Failed are mapped, to the channel states of the
                    // same name. For any other stream state the channels keep whatever state they
                    // had. The stream state is read again for each channel rather than once before
                    // the loop.
                    if (valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.StreamState.Connected))
                    {
                        dataChannelBase.setState(valmebex.mitavik.DataChannelState.Connected);
                    }
                    else
                    {
                        if (valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.StreamState.Closed))
                        {
                            dataChannelBase.setState(valmebex.mitavik.DataChannelState.Closed);
                        }
                        else
                        {
                            if (valmebex.mitavik.Global.equals(this.getState(), valmebex.mitavik.StreamState.Failed))
                            {
                                dataChannelBase.setState(valmebex.mitavik.DataChannelState.Failed);
                            }
                        }
                    }
                    i++;
                }
            }
        }

        // Runs when the stream's lock changes and hands each channel the stream's identity and
        // lock, so that stream and channels serialize their work on one shared object.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 115, 162, 103, 104, 100, 113, 110, 110, 238, 
            61, 231, 70})]
        protected internal
            override void processStateLockChange()
        {
            // Base handling runs first so that getId, getConnectionId and getStateLock return the
            // updated values that are copied below.
            base.processStateLockChange();
            valmebex.mitavik.DataChannelBase[] a = this.getChannels();
            if (a != null)
            {
                valmebex.mitavik.DataChannelBase[] channels = a;
                
                int count = channels.Length;
                int i = 0;
                while (true)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    valmebex.mitavik.DataChannelBase dataChannelBase = channels[i];
                    dataChannelBase.setStreamId(this.getId());
                    dataChannelBase.setConnectionId(this.getConnectionId());
                    // Giving channels the same lock instance as the stream lets
                    // setGetRemoteConnectionInfo and channel state changes exclude each other.
                    dataChannelBase.setStateLock(this.getStateLock());
                    i++;
                }
            }
        }
                
        // Stores a new remote-connection-info function and forwards it to every channel, all while
        // holding the stream's state lock.
        [Signature("(Lfm/mitavik/IFunction1<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 112, 162, 110, 111, 104, 118, 41, 199, 112})]
        internal virtual void setGetRemoteConnectionInfo(valmebex.mitavik.IFunction1 value)
        {
            object obj;
            // The lock object is captured once, so the same instance is released in the finally
            // block even if the lock is replaced during the call.
            System.Threading.Monitor.Enter(obj = this.getStateLock());
            try
            {
                // Setting the value already stored does nothing, so channels are not re-notified.
                // For example, calling this twice with the same function updates the channels only
                // on the first call.
                if (!valmebex.mitavik.Global.equals(this.__getRemoteConnectionInfo, value))
                {
                    this.__getRemoteConnectionInfo = value;
                    valmebex.mitavik.DataChannelBase[] channels = this.getChannels();
                    // A null channel array gives a count of zero, so the new value is still stored
                    // on the stream even when there are no channels to forward it to.
                    int count = (channels == null) ? 0 : channels.Length;
                    int i = 0;
                    while (true)
                    {
                        if (i >= count)
                        {
                            break;
                        }
                        valmebex.mitavik.DataChannelBase dataChannelBase = channels[i];
                        dataChannelBase.setGetRemoteConnectionInfo(value);
                        i++;
                    }
                }
            }
            finally
            {
                // Released in finally, so an exception thrown by a channel setter does not leave
                // the lock held.
                System.Threading.Monitor.Exit(obj);
            }
        }

        // Accepts only SendReceive and stores nothing, because getLocalDirection is fixed. Any
        // other value throws a RuntimeException that wraps a plain Exception carrying the message.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 108, 162, 110, 150})]
        public
            override void setLocalDirection(valmebex.mitavik.StreamDirection value)
        {
            if (!valmebex.mitavik.Global.equals(value, valmebex.mitavik.StreamDirection.SendReceive))
            {
                var exception = new java.lang.Exception("Local direction other than SendReceive for DataStreams is not currently supported.");
                throw new java.lang.RuntimeException(exception);
            }
        }

        // Same rule as setLocalDirection, for the remote side: SendReceive is accepted silently
        // and anything else throws.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 106, 98, 110, 150})]
        internal
            override void setRemoteDirection(valmebex.mitavik.StreamDirection value)
        {
            if (!valmebex.mitavik.Global.equals(value, valmebex.mitavik.StreamDirection.SendReceive))
            {
                var exception = new java.lang.Exception("Remote direction other than SendReceive for DataStreams is not currently supported.");
                throw new java.lang.RuntimeException(exception);
            }
        }

        // Interface view of the typed getChannels. It returns the same array object as object[],
        // so a null from the subclass is passed through as null.
        object[] IDataStream.getChannels()
        {
            return this.getChannels();
        }
    }
}
