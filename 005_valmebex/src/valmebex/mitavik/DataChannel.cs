/*
 * Wraps a ReliableChannel as the inner transport: outgoing bytes and strings are passed to it, and
 * its received data and state changes are turned into this channel's own events and states. The
 * inner channel is either handed to the internal constructor along with a state lock, or created
 * in processStateLockChange from this channel's label, ordering and subprotocol. Each send creates
 * a Promise, passes it through prepareAndSendMessage and then a promisedSend method, which gives
 * the inner channel a pair of action objects that settle the promise. clean ends the link by
 * setting Closed, removing listeners and dropping the inner channel.
 */
using valmebex;
using valmebex.mitavik;

namespace valmebex.mitavik {
    public partial class DataChannel : DataChannelBase {
        /// <summary>
        /// Null until set by the internal constructor or created in processStateLockChange; clean
        /// sets it back to null.
        /// </summary>
        private ReliableChannel _innerDataChannel;

        /// <summary>
        /// Passes an empty subprotocol.
        /// </summary>
        public DataChannel(string label, bool ordered) : this(label, ordered, "") {
        }

        public DataChannel(string label, bool ordered, string subprotocol) : base(label, ordered, subprotocol) {
        }

        /// <summary>
        /// Internal code reads the inner channel through this virtual getter rather than the field,
        /// so an override changes what every method here uses.
        /// </summary>
        internal virtual ReliableChannel getInnerDataChannel() {
            return _innerDataChannel;
        }

        /// <summary>
        /// Maps the inner state to the matching outer state, for example Open becomes Connected and
        /// Opening becomes Connecting; any other value leaves the current state as it is.
        /// </summary>
        private void processInnerChannelStateChange(ReliableChannel channel) {
            var channelState = channel.getState();
            if (channelState == ReliableChannelState.Opening) {
                this.setState(DataChannelState.Connecting);
            } else if (channelState == ReliableChannelState.Open) {
                this.setState(DataChannelState.Connected);
            } else if (channelState == ReliableChannelState.Closing) {
                this.setState(DataChannelState.Closing);
            } else if (channelState == ReliableChannelState.Closed) {
                this.setState(DataChannelState.Closed);
            } else if (channelState == ReliableChannelState.Failed) {
                this.setState(DataChannelState.Failed);
            }
        }

        internal virtual void setInnerDataChannel(ReliableChannel value) {
            _innerDataChannel = value;
        }

        /// <summary>
        /// For binary, string and state events, each add is preceded by a remove call with a
        /// handler whose getId returns the same text. The inner channel must be non-null;
        /// processStateLockChange makes sure of that before calling here.
        /// </summary>
        private void attachInnerEventListeners() {
            getInnerDataChannel().removeOnReceiveBinary(new ReceiveBinaryRemover(this));
            getInnerDataChannel().addOnReceiveBinary(new ReceiveBinaryHandler(this));
            getInnerDataChannel().removeOnReceiveString(new ReceiveStringRemover(this));
            getInnerDataChannel().addOnReceiveString(new ReceiveStringHandler(this));
            getInnerDataChannel().removeOnStateChange(new StateChangeRemover(this));
            getInnerDataChannel().addOnStateChange(new StateChangeHandler(this));
        }

        /// <summary>
        /// With an inner channel, the send result settles the promise through the two actions; with
        /// none, nothing is sent and the promise is not touched here.
        /// </summary>
        internal override void promisedSendDataBytes(DataBuffer dataBytes, Promise promise) {
            SendBytesResolvedAction resolved = null;
            SendBytesRejectedAction rejected = null;
            var innerChannel = getInnerDataChannel();
            if (innerChannel != null) {
                resolved = new SendBytesResolvedAction(this, promise, dataBytes);
                rejected = new SendBytesRejectedAction(this, promise);
                innerChannel.sendBytes(dataBytes, resolved, rejected);
            }

        }

        protected internal override object getInstance() {
            return this;
        }

        /// <summary>
        /// The state is set to Closed before listeners are removed and the reference is dropped.
        /// The inner channel must be non-null here, or the first removeOn call throws.
        /// </summary>
        internal virtual void clean() {
            setState(DataChannelState.Closed);
            var innerChannel = getInnerDataChannel();
            innerChannel.removeOnStateChange(new CleanStateChangeHandler(this));
            innerChannel.removeOnReceiveBinary(new CleanReceiveBinaryHandler(this));
            innerChannel.removeOnReceiveString(new CleanReceiveStringHandler(this));
            setInnerDataChannel(null);
        }

        /// <summary>
        /// Label, ordering and subprotocol are copied from the given inner channel. It is stored
        /// before the state lock is set, so if processStateLockChange runs as a result, it finds
        /// this channel and reuses it rather than building a new one.
        /// </summary>
        internal DataChannel(ReliableChannel innerChannel, object stateLock) : this(innerChannel.getLabel(), innerChannel.getOrdered(), innerChannel.getSubProtocol()) {
            setInnerDataChannel(innerChannel);
            setStateLock(stateLock);
        }

        /// <summary>
        /// Chains to ordered true and an empty subprotocol.
        /// </summary>
        public DataChannel(string label) : this(label, true) {
        }

        /// <summary>
        /// Builds a snapshot stamped with the current UTC time; the byte and message counters come
        /// from the inner channel, or are 0 when there is none.
        /// </summary>
        internal virtual DataChannelStats getStats() {
            var channel = getInnerDataChannel();
            var statsReport = new DataChannelStats();
            statsReport.setId(getId());
            statsReport.setTimestamp(DateExtensions.getUtcNow());
            statsReport.setLabel(getLabel());
            statsReport.setOrdered(getOrdered());
            statsReport.setProtocol(getSubprotocol());
            statsReport.setState(getState());
            statsReport.setBytesSent((channel != null ? channel.getBytesSent() : 0L));
            statsReport.setMessagesSent((channel != null ? channel.getMessagesSent() : 0L));
            statsReport.setBytesReceived((channel != null ? channel.getBytesReceived() : 0L));
            statsReport.setMessagesReceived((channel != null ? channel.getMessagesReceived() : 0L));
            return statsReport;
        }

        /// <summary>
        /// Runs the base handling first, then creates an inner channel only when none exists, using
        /// the current label, ordering, subprotocol and lock, and then attaches listeners in either
        /// case.
        /// </summary>
        protected internal override void processStateLockChange() {
            base.processStateLockChange();
            var innerChannel = getInnerDataChannel();
            if (innerChannel == null) {
                innerChannel = new ReliableChannel(getLabel(), getOrdered(), getSubprotocol(), getStateLock());
                setInnerDataChannel(innerChannel);
            }
            attachInnerEventListeners();
        }

        /// <summary>
        /// Same flow as promisedSendDataBytes, with the string as the payload.
        /// </summary>
        internal override void promisedSendDataString(string dataString, Promise promise) {
            SendStringResolvedAction resolved = null;
            SendStringRejectedAction rejected = null;
            var innerChannel = getInnerDataChannel();
            if (innerChannel != null) {
                resolved = new SendStringResolvedAction(this, promise, dataString);
                rejected = new SendStringRejectedAction(this, promise);
                innerChannel.sendString(dataString, resolved, rejected);
            }

        }

        /// <summary>
        /// The returned Future is the Promise that prepareAndSendMessage later settles.
        /// </summary>
        public override Future sendDataBytes(DataBuffer dataBytes) {
            var future = new Promise();
            prepareAndSendMessage(dataBytes, future);
            return future;
        }

        /// <summary>
        /// Skips prepareAndSendMessage and hands the message's bytes straight to
        /// promisedSendDataBytes.
        /// </summary>
        internal virtual Future sendDataMessage(DataMessage dataMessage) {
            var future = new Promise();
            var dataBytes = dataMessage.getBytes();
            promisedSendDataBytes(dataBytes, future);
            return future;
        }

        public override Future sendDataString(string dataString) {
            var future = new Promise();
            prepareAndSendMessage(dataString, future);
            return future;
        }

        // Anonymous Delegates

		internal class ReceiveBinaryRemover : java.lang.Object, IActionDelegate1, IAction1 {
			private readonly DataChannel channel;

			internal ReceiveBinaryRemover(DataChannel channel) {
				this.channel = channel;
			}

			/// <summary>
			/// Passes received bytes to raiseDataBytes, the same as ReceiveBinaryHandler does.
			/// </summary>
			public virtual void invoke(DataBuffer dataBytes) {
				channel.raiseDataBytes(dataBytes);
			}

			/// <summary>
			/// Returns the same text as ReceiveBinaryHandler and CleanReceiveBinaryHandler.
			/// </summary>
			public virtual string getId() {
				return "fm.mitavik.DataChannelBase<fm.mitavik.DataChannel>.raiseDataBytes";
			}

			/// <summary>
			/// Untyped entry point; an argument that is not a DataBuffer throws
			/// InvalidCastException.
			/// </summary>
			public virtual void invoke(object obj) {
				invoke((DataBuffer)obj);
			}
		}
		/// <summary>
		/// Success callback for a byte send; it resolves the promise with the buffer that was sent.
		/// </summary>
		internal class SendBytesResolvedAction : java.lang.Object, IAction0 {
			private readonly DataChannel channel;
			private readonly Promise promise;
			private readonly DataBuffer dataBytes;

			internal SendBytesResolvedAction(DataChannel channel, Promise promise, DataBuffer dataBytes) {
				this.channel = channel;
				this.promise = promise;
				this.dataBytes = dataBytes;
			}

			public virtual void invoke() {
				promise.resolve(dataBytes);
			}
		}
		/// <summary>
		/// Failure callback for a byte send; it rejects the promise with the exception the inner
		/// channel reports.
		/// </summary>
		internal class SendBytesRejectedAction : java.lang.Object, IAction1 {
			private readonly DataChannel channel;
			private readonly Promise promise;

			internal SendBytesRejectedAction(DataChannel channel, Promise promise) {
				this.channel = channel;
				this.promise = promise;
			}

			public virtual void invoke(java.lang.Exception e) {
				promise.reject(e);
			}

			public virtual void invoke(object obj) {
				invoke((java.lang.Exception)obj);
			}
		}
		/// <summary>
		/// Success callback for a string send; it resolves the promise with the string that was
		/// sent.
		/// </summary>
		internal class SendStringResolvedAction : java.lang.Object, IAction0 {
			private readonly DataChannel channel;
			private readonly Promise promise;
			private readonly string dataString;

			internal SendStringResolvedAction(DataChannel channel, Promise promise, string dataString) {
				this.channel = channel;
				this.promise = promise;
				this.dataString = dataString;
			}

			public virtual void invoke() {
				promise.resolve(dataString);
			}
		}
		/// <summary>
		/// Failure callback for a string send; it rejects the promise with the inner channel's
		/// exception.
		/// </summary>
		internal class SendStringRejectedAction : java.lang.Object, IAction1 {
			private readonly DataChannel channel;
			private readonly Promise promise;

			internal SendStringRejectedAction(DataChannel channel, Promise promise) {
				this.channel = channel;
				this.promise = promise;
			}

			public virtual void invoke(java.lang.Exception e) {
				promise.reject(e);
			}

			public virtual void invoke(object obj) {
				invoke((java.lang.Exception)obj);
			}
		}
		/// <summary>
		/// Listener added for inner binary data; each call raises this channel's byte event.
		/// </summary>
		internal class ReceiveBinaryHandler : java.lang.Object, IActionDelegate1, IAction1 {
			private readonly DataChannel channel;

			internal ReceiveBinaryHandler(DataChannel channel) {
				this.channel = channel;
			}

			public virtual void invoke(DataBuffer dataBytes) {
				channel.raiseDataBytes(dataBytes);
			}

			public virtual string getId() {
				return "fm.mitavik.DataChannelBase<fm.mitavik.DataChannel>.raiseDataBytes";
			}

			public virtual void invoke(object obj) {
				invoke((DataBuffer)obj);
			}
		}
		/// <summary>
		/// Passes received strings to raiseDataString, the same as ReceiveStringHandler; its getId
		/// text matches that handler's.
		/// </summary>
		internal class ReceiveStringRemover : java.lang.Object, IActionDelegate1, IAction1 {
			private readonly DataChannel channel;

			internal ReceiveStringRemover(DataChannel channel) {
				this.channel = channel;
			}

			public virtual void invoke(string dataString) {
				channel.raiseDataString(dataString);
			}

			public virtual string getId() {
				return "fm.mitavik.DataChannelBase<fm.mitavik.DataChannel>.raiseDataString";
			}

			public virtual void invoke(object obj) {
				invoke((string)obj);
			}
		}
		/// <summary>
		/// Listener added for inner string data; each call raises this channel's string event.
		/// </summary>
		internal class ReceiveStringHandler : java.lang.Object, IActionDelegate1, IAction1 {
			private readonly DataChannel channel;

			internal ReceiveStringHandler(DataChannel channel) {
				this.channel = channel;
			}

			public virtual void invoke(string dataString) {
				channel.raiseDataString(dataString);
			}

			public virtual string getId() {
				return "fm.mitavik.DataChannelBase<fm.mitavik.DataChannel>.raiseDataString";
			}

			public virtual void invoke(object obj) {
				invoke((string)obj);
			}
		}
		/// <summary>
		/// Used in the remove call before StateChangeHandler is added; its getId text matches that
		/// handler's.
		/// </summary>
		internal class StateChangeRemover : java.lang.Object, IActionDelegate1, IAction1 {
			private readonly DataChannel channel;

			internal StateChangeRemover(DataChannel channel) {
				this.channel = channel;
			}

			/// <summary>
			/// Receives the inner channel itself, whose current state is then read and mapped.
			/// </summary>
			public virtual void invoke(ReliableChannel innerChannel) {
				channel.processInnerChannelStateChange(innerChannel);
			}

			public virtual string getId() {
				return "fm.mitavik.DataChannel.processInnerChannelStateChange";
			}

			public virtual void invoke(object obj) {
				invoke((ReliableChannel)obj);
			}
		}
		/// <summary>
		/// Listener added for inner state changes; it passes the inner channel to
		/// processInnerChannelStateChange.
		/// </summary>
		internal class StateChangeHandler : java.lang.Object, IActionDelegate1, IAction1 {
			private readonly DataChannel channel;

			internal StateChangeHandler(DataChannel channel) {
				this.channel = channel;
			}

			public virtual void invoke(ReliableChannel innerChannel) {
				channel.processInnerChannelStateChange(innerChannel);
			}

			public virtual string getId() {
				return "fm.mitavik.DataChannel.processInnerChannelStateChange";
			}

			public virtual void invoke(object obj) {
				invoke((ReliableChannel)obj);
			}
		}
		/// <summary>
		/// Handler passed to removeOnStateChange in clean; its getId text is the same as the two
		/// state-change classes above.
		/// </summary>
		internal class CleanStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1 {
			private readonly DataChannel channel;

			internal CleanStateChangeHandler(DataChannel channel) {
				this.channel = channel;
			}

			public virtual void invoke(ReliableChannel innerChannel) {
				channel.processInnerChannelStateChange(innerChannel);
			}

			public virtual string getId() {
				return "fm.mitavik.DataChannel.processInnerChannelStateChange";
			}

			public virtual void invoke(object obj) {
				invoke((ReliableChannel)obj);
			}
		}
		/// <summary>
		/// Handler passed to removeOnReceiveBinary in clean; its getId text matches the binary
		/// handlers.
		/// </summary>
		internal class CleanReceiveBinaryHandler : java.lang.Object, IActionDelegate1, IAction1 {
			private readonly DataChannel channel;

			internal CleanReceiveBinaryHandler(DataChannel channel) {
				this.channel = channel;
			}

			public virtual void invoke(DataBuffer dataBytes) {
				channel.raiseDataBytes(dataBytes);
			}

			public virtual string getId() {
				return "fm.mitavik.DataChannelBase<fm.mitavik.DataChannel>.raiseDataBytes";
			}

			public virtual void invoke(object obj) {
				invoke((DataBuffer)obj);
			}
		}
		/// <summary>
		/// Handler passed to removeOnReceiveString in clean; its getId text matches the string
		/// handlers.
		/// </summary>
		internal class CleanReceiveStringHandler : java.lang.Object, IActionDelegate1, IAction1 {
			private readonly DataChannel channel;

			internal CleanReceiveStringHandler(DataChannel channel) {
				this.channel = channel;
			}

			public virtual void invoke(string dataString) {
				channel.raiseDataString(dataString);
			}

			public virtual string getId() {
				return "fm.mitavik.DataChannelBase<fm.mitavik.DataChannel>.raiseDataString";
			}

			public virtual void invoke(object obj) {
				// A non-string argument throws InvalidCastException.
				invoke((string)obj);
			}
		}
    }
}
