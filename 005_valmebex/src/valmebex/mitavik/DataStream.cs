namespace valmebex.mitavik
{
    using valmebex.mitavik.sdp;
    using System;

    /// <summary>
    /// Represents a combination of data channels that are transported on a single STCP transport.
    /// </summary>
    public partial class DataStream : valmebex.mitavik.DataStreamBase
    {
        private DataChannelCollection __channels;
        private java.util.List __onChannel;
        private IAction1 _onChannel;
        private bool _legacyChannelMatching;
        private SctpTransport _sctpTransport;
        private ReliableTransport __reliableDataTransport;

        /// <summary>
        /// Gets a list of internal data channels.
        /// </summary>
        /// <returns>A list of internal data channels.</returns>
        public override DataChannelBase[] getChannels()
        {
            return (DataChannel[])this.__channels.getValues();
        }

        /// <summary>
        /// Sets whether legacy channel matching is enabled.
        /// </summary>
        /// <param name="value">Whether to enable legacy channel matching.</param>
        public virtual void setLegacyChannelMatching(bool value)
        {
            this._legacyChannelMatching = value;
        }

        /// <summary>
        /// Gets whether legacy channel matching is enabled.
        /// </summary>
        /// <returns>Whether legacy channel matching is enabled.</returns>
        public virtual bool getLegacyChannelMatching()
        {
            return this._legacyChannelMatching;
        }

        /// <summary>
        /// Sets the SCTP transport object.
        /// </summary>
        /// <param name="value">The SCTP transport object.</param>
        internal virtual void setSctpTransport(
            valmebex.mitavik.SctpTransport value)
        {
            this._sctpTransport = value;
        }

        /// <summary>
        /// Sets the reliable data transport object.
        /// </summary>
        /// <param name="value">The reliable data transport object.</param>
        internal virtual void setReliableDataTransport(
            valmebex.mitavik.ReliableTransport value)
        {
            // A non-null value hooks raiseNewDataChannel to the transport, so each channel it
            // reports becomes a DataChannel here. Null detaches the current transport, if any. The
            // delegate passed on removal is a new object whose getId matches the one registered on
            // add.
            if (value != null)
            {
                this.__reliableDataTransport = value;
                value.addOnDataChannel(new RaiseNewDataChannelOnAdd(this));
            }
            else
            {
                if (this.__reliableDataTransport != null)
                {
                    this.__reliableDataTransport.removeOnDataChannel(new RaiseNewDataChannelOnRemove(this));
                    this.__reliableDataTransport = null;
                }
            }
        }

        /// <summary>
        /// Gets the reliable data transport object.
        /// </summary>
        /// <returns>The reliable data transport object.</returns>
        internal virtual valmebex.mitavik.ReliableTransport getReliableDataTransport()
        {
            return this.__reliableDataTransport;
        }

        /// <summary>
        /// Gets the stream stats.
        /// </summary>
        /// <returns>The stream stats.</returns>
        internal virtual DataStreamStats getStats()
        {
            // Builds one stats entry per channel in the current channel order, stamped with the
            // current UTC time. Transport stats are set only when an RTP core transport exists.
            var channelStatsList = new java.util.ArrayList();
            var channels = this.getChannels();
            foreach (DataChannel channel in channels)
            {
                channelStatsList.add(channel.getStats());
            }
            var stats = new DataStreamStats();
            stats.setId(this.getId());
            stats.setTimestamp(DateExtensions.getUtcNow());
            stats.setType(this.getType());
            stats.setDataChannels((DataChannelStats[])channelStatsList.toArray(new DataChannelStats[0]));
            valmebex.mitavik.CoreTransport rtpTransport = this.getCoreTransportRtp();
            if (rtpTransport != null)
            {
                stats.setTransport(rtpTransport.getStats());
            }
            return stats;
        }

        /// <summary>
        /// Gets the SCTP (data) transport object.
        /// </summary>
        /// <returns>The SCTP transport object.</returns>
        internal virtual valmebex.mitavik.SctpTransport getSctpTransport()
        {
            return this._sctpTransport;
        }

        /// <summary>
        /// Adds a callback function for the on channel event.
        /// </summary>
        /// <param name="value">The callback function to add.</param>
        internal virtual void addOnChannel(valmebex.mitavik.IAction1 value)
        {
            // Null callbacks are ignored. The dispatcher is created on the first callback, so
            // raiseNewDataChannel skips dispatch while nobody is listening.
            if (value != null)
            {
                if (this._onChannel == null)
                {
                    this._onChannel = new OnChannelDispatcher(this);
                }
                this.__onChannel.add(value);
            }
        }

        /// <summary>
        /// Raise an new data channel event.
        /// </summary>
        private void raiseNewDataChannel(
            valmebex.mitavik.ReliableChannel innerChannel)
        {
            // The wrapper is built outside the lock. Adding the channel and binding it to this
            // stream's id, connection id and remote connection info happen under the state lock.
            // Listeners run after the lock is released, so a callback that takes the state lock
            // does not run inside it.
            var dataChannel = new valmebex.mitavik.DataChannel(innerChannel, this.getStateLock());
            lock (this.getStateLock())
            {
                this.__channels.add(dataChannel);
                dataChannel.setStreamId(this.getId());
                dataChannel.setConnectionId(this.getConnectionId());
                dataChannel.setGetRemoteConnectionInfo(this.getGetRemoteConnectionInfo());
            }
            // The field is read once, so a concurrent removeOnChannel that sets it to null cannot
            // cause a null dereference between the check and the call.
            var action = this._onChannel;
            if (action != null)
            {
                action.invoke(dataChannel);
            }
        }

        /// <summary>
        /// Removes a callback function for the on new channel event.
        /// </summary>
        /// <param name="value">The callback function to remove.</param>
        internal virtual void removeOnChannel(valmebex.mitavik.IAction1 value)
        {
            // A delegate wrapper can be a different object from the one that was added. Looking it
            // up by id finds the registered instance so remove can match it. When the list becomes
            // empty, the dispatcher is cleared so that no dispatch happens.
            if (value is valmebex.mitavik.IActionDelegate1)
            {
                var delegateValue = (valmebex.mitavik.IActionDelegate1)value;
                var action = Global.findIActionDelegate1WithId(this.__onChannel, delegateValue.getId());
                if (action != null)
                {
                    value = action;
                }
            }
            this.__onChannel.remove(value);
            if (this.__onChannel.size() == 0)
            {
                this._onChannel = null;
            }
        }

        /// <summary>
        /// Gets the SCTP port that will be used.
        /// </summary>
        /// <returns>The SCTP port that will be used.</returns>
        public virtual int getSctpPort()
        {
            // Without an SCTP transport, the default port 5000 is reported, the same value written
            // as the SDP format.
            if (this.getSctpTransport() != null)
            {
                return this.getSctpTransport().getLocalPort();
            }
            return 5000;
        }

        /// <summary>
        /// Processes pending channel/stream settings.
        /// </summary>
        protected internal override void processCachedSettings()
        {
            base.processCachedSettings();
        }

        /// <summary>
        /// Gets whether to use SDES encryption.
        /// </summary>
        /// <returns>Whether to use SDES encryption.</returns>
        public override bool getUseSdes()
        {
            return false;
        }

        /// <summary>
        /// Sets value whether to use SDES encryption.
        /// </summary>
        /// <param name="value">True, to use SDES encryption; otherwise, false.</param>
        public override void setUseSdes(bool value)
        {
            // Only false is accepted, because SDES cannot be enabled on a data stream. getUseSdes
            // always returns false.
            if (value)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("SDES encryption is not supported on Data Streams."));
            }
        }

        /// <summary>
        /// Creates an SDP media description.
        /// </summary>
        /// <param name="sdpMessage">The SDP message that contains this media description.</param>
        /// <param name="supportSdes">Whether to support SDES for this media description.</param>
        /// <param name="isOffer">Whether the media description is for an offer.</param>
        /// <param name="renegotiation">Whether the media description is for a renegotiation.</param>
        /// <returns>An SDP media description.</returns>
        public override MediaDescription createSdpMediaDescription(Message sdpMessage,
            bool supportSdes, bool isOffer, bool renegotiation)
        {
            // SDES is always passed to the base as false, whatever supportSdes says, because data
            // streams rely on DTLS.
            bool sdesBypass = false;
            var result = base.createSdpMediaDescription(sdpMessage, sdesBypass, isOffer, renegotiation);
            // DTLS is required. Without local DTLS parameters this throws instead of returning a
            // description.
            if (this.getLocalDtlsParameters() == null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Dtls is mandatory for Data Streams, but local Dtls parameters were not set prior to signalling exchnage."));
            }
            var sdpMedia = result.getMedia();
            // These override what the base produced: DTLS/SCTP transport, format 5000 and
            // application media type.
            sdpMedia.setTransportProtocol(sdp.sctp.Media.getDtlsSctpTransportProtocol());
            sdpMedia.setFormatDescription("5000");
            sdpMedia.setMediaType(sdp.MediaType.getApplication());
            // Example: two channels give 2 * 2 + 1 = 5 streams in the sctpmap attribute, and no
            // channels give 1.
            int maxStreams = (ArrayExtensions.getLength(getChannels()) * 2) + 1;
            result.addMediaAttribute(new sdp.sctp.MapAttribute(this.getSctpPort(), sdp.sctp.Media.getWebRtcDatachannelAssociationUsage(), maxStreams));
            // Data streams always advertise send-receive. processSdpMediaDescription rejects any
            // other direction.
            var directionAttribute = DirectionAttribute.generateDirectionAttribute(StreamDirection.SendReceive);
            result.addMediaAttribute(directionAttribute);
            return result;
        }

        /// <summary>
        /// Processes an SDP media description.
        /// </summary>
        /// <param name="sdpMessage">The SDP message that contains this media description.</param>
        /// <param name="sdpMediaDescription">The SDP media description to process.</param>
        /// <param name="index">The index / order of this SDP media description.</param>
        /// <param name="isLocalDescription">Whether the media description is local or remote.</param>
        /// <param name="isOffer">Whether the media description is for an offer.</param>
        /// <param name="isRenegotiation">Whether the media description is for a renegotiation.</param>
        /// <returns>An error; otherwise, null</returns>
        internal override Error processSdpMediaDescription(Message sdpMessage,
            MediaDescription sdpMediaDescription, int index, bool isLocalDescription,
            bool isOffer, bool isRenegotiation)
        {
            var result = base.processSdpMediaDescription(sdpMessage, sdpMediaDescription, index, isLocalDescription, isOffer, isRenegotiation);
            if (result == null)
            {
                // The direction falls back from media level to session level, then to SendReceive
                // when neither states one. Anything other than SendReceive is an error.
                var streamDirection = sdpMediaDescription.getStreamDirection();
                if (Global.equals(streamDirection, StreamDirection.None))
                {
                    streamDirection = sdpMessage.getSessionLevelDirection();
                }
                if (Global.equals(streamDirection, StreamDirection.None))
                {
                    streamDirection = StreamDirection.SendReceive;
                }
                if (!Global.equals(streamDirection, StreamDirection.SendReceive))
                {
                    return new Error(ErrorCode.InsuffientMedia, new java.lang.Exception("Data streams only support SendReceive direction; however, remote peer supplied " + streamDirection + " direction."));
                }
                // DTLS is checked after direction, so a direction error is reported first.
                if (!this.getUseDtls())
                {
                    return new Error(ErrorCode.InsuffientCryptographicSupport, new java.lang.Exception("Data streams must use Dtls encryption; however, the remote peer does not support it."));
                }

                // These defaults apply when the remote description has no sctpmap or
                // max-message-size attribute: 65535 streams, port 5000, 65535-byte messages.
                string remoteSctpProtocol = sdp.sctp.Media.getWebRtcDatachannelAssociationUsage();
                int remoteStreams = 65535;
                int remoteSctpPort = 5000;
                long remoteMaxMessageSize = 65535L;
                {
                    var mapAttribute = sdpMediaDescription.getSctpMapAttribute();
                    if (mapAttribute != null)
                    {
                        remoteSctpProtocol = mapAttribute.getSctpProtocol();
                        remoteStreams = mapAttribute.getStreams();
                        remoteSctpPort = mapAttribute.getPort();
                    }
                    var maxMessageSizeAttribute = sdpMediaDescription.getSctpMaxMessageSizeAttribute();
                    if (maxMessageSizeAttribute != null)
                    {
                        remoteMaxMessageSize = maxMessageSizeAttribute.getMaxMessageSize();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Cleans up all resources associated with this data stream.
        /// </summary>
        internal override void close()
        {
            // Base cleanup runs first, then both transport references are cleared.
            base.close();
            this.setSctpTransport(null);
            this.setReliableDataTransport(null);
        }

        /// <summary>
        /// Creates a data stream.
        /// </summary>
        /// <param name="channels">An array of data channels.</param>
        public DataStream(DataChannel[] channels) : base()
        {
            // A channel can belong to only one stream, so a channel that already has a stream id
            // throws. Ids are set before the batch add, so a throw leaves earlier channels in the
            // array marked with this stream's id but not added. A null array or element throws
            // NullReferenceException.
            this.__onChannel = new java.util.ArrayList();
            this._onChannel = null;
            this.__channels = new DataChannelCollection();
            foreach (var channel in channels)
            {
                if (channel.getStreamId() != null)
                {
                    throw new java.lang.RuntimeException(new java.lang.Exception("Data channel (" + channel.getLabel() + ") is already associated with another data stream."));
                }
                channel.setStreamId(this.getId());
            }
            this.__channels.addMany(channels);
        }

        /// <summary>
        /// Creates a data stream.
        /// </summary>
        /// <param name="channel">A data channel.</param>
        public DataStream(DataChannel channel) : this(new DataChannel[] { channel })
        {
        }

        /// <summary>
        /// Fans one new channel out to every registered callback.
        /// </summary>
        internal class OnChannelDispatcher : valmebex.mitavik.IAction1
        {
            private DataStream stream;

            internal OnChannelDispatcher(DataStream stream)
            {
                this.stream = stream;
            }

            public virtual void invoke(DataChannel channel)
            {
                // Iterates over a copy, so callbacks can add or remove callbacks during dispatch
                // without disturbing the loop.
                var iterator = new java.util.ArrayList((java.util.Collection)this.stream.__onChannel).iterator();
                while (iterator.hasNext())
                {
                    var action = (valmebex.mitavik.IAction1)iterator.next();
                    action.invoke(channel);
                }
            }

            /// <summary>
            /// The untyped overload casts, so an argument that is not a DataChannel throws
            /// InvalidCastException.
            /// </summary>
            public virtual void invoke(object obj)
            {
                this.invoke((DataChannel)obj);
            }
        }

        /// <summary>
        /// Adapts the reliable transport's new-channel event to raiseNewDataChannel. The fixed id
        /// identifies this handler.
        /// </summary>
        internal class RaiseNewDataChannelOnAdd : valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            private DataStream stream;

            internal RaiseNewDataChannelOnAdd(DataStream stream)
            {
                this.stream = stream;
            }

            public virtual void invoke(valmebex.mitavik.ReliableChannel innerChannel)
            {
                this.stream.raiseNewDataChannel(innerChannel);
            }

            public virtual string getId()
            {
                return "valmebex.mitavik.DataStream.raiseNewDataChannel";
            }

            /// <summary>
            /// An argument that is not a ReliableChannel throws InvalidCastException.
            /// </summary>
            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ReliableChannel)obj);
            }
        }

        /// <summary>
        /// Same behaviour and id as RaiseNewDataChannelOnAdd. Used when detaching the reliable
        /// transport.
        /// </summary>
        internal class RaiseNewDataChannelOnRemove : valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            private DataStream stream;

            internal RaiseNewDataChannelOnRemove(DataStream stream)
            {
                this.stream = stream;
            }

            public virtual void invoke(valmebex.mitavik.ReliableChannel innerChannel)
            {
                this.stream.raiseNewDataChannel(innerChannel);
            }

            public virtual string getId()
            {
                return "valmebex.mitavik.DataStream.raiseNewDataChannel";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ReliableChannel)obj);
            }
        }
    }
}
