/*
 * Splits an SCTP transport into reliable data channels, indexed both by stream id and by label.
 * The constructor registers the given channels in one of two ways: by position when legacy
 * matching is set (stream ids 1, 3, 5 and so on), or by label otherwise. It also installs an
 * SctpMessageHandler, so each incoming SCTP message reaches processIncomingSctpMessage, which
 * routes it to a known channel or builds one from a DCEP open message. start moves the transport
 * from New to Opening and, when isDtlsServer is true, opens channels. Channel state changes return
 * through processChannelStateChange, which sets Connected or Failed, and stop closes the
 * stream-mapped channels and ends in Closed. Map and state updates run under the lock object
 * passed in, and channels this class creates share that lock.
 */
using System;
namespace valmebex.mitavik
{
	internal class ReliableTransport : java.lang.Object
	{
		#region Variables

		/// <summary>
		/// Maps the decimal string of an SCTP stream id to its channel. Incoming messages are
		/// routed through this map, and stop closes the channels held here.
		/// </summary>
		private global::java.util.HashMap __channelsByInnerStreamId;
		/// <summary>
		/// Maps a channel label to its channel. Only non-legacy registration fills it, and lookups
		/// here let a remote open message be matched to a channel that was created locally.
		/// </summary>
		private global::java.util.HashMap __channelsByLabel;
		private bool __isDtlsServer;
		private bool __legacyMatching;
		/// <summary>
		/// Shared lock supplied by the caller. It guards both maps and the state, and it is passed
		/// to every channel this class creates.
		/// </summary>
		private object __lock;
		/// <summary>
		/// Subscribers to the new-channel event. _onDataChannel fans out to this list, and a copy
		/// of it is taken on each invoke.
		/// </summary>
		private global::java.util.List __onDataChannel;
		private global::java.util.List __onStateChange;
		private global::valmebex.mitavik.ReliableTransportState __state;
		private global::valmebex.mitavik.Error _error;
		private global::System.String _id;
		private global::valmebex.mitavik.SctpTransport _innerTransport;
		/// <summary>
		/// Dispatcher built when the first subscriber is added and cleared when the list becomes
		/// empty. Callers test it for null to skip firing when nobody is listening.
		/// </summary>
		private global::valmebex.mitavik.IAction1 _onDataChannel;
		private global::valmebex.mitavik.IAction1 _onStateChange;
		private global::valmebex.mitavik.ReliableSctpProtocol _protocol;

		#endregion
		
		#region Properties

		public virtual  global::System.String getId()
		{
			return _id;
		}

		#endregion
		
		#region Constructors

		public ReliableTransport(object lockObject, global::valmebex.mitavik.SctpTransport innerTransport, global::valmebex.mitavik.ReliableChannel[] channels, bool legacyMatching)
		{
			__onDataChannel = new global::java.util.ArrayList();
			__onStateChange = new global::java.util.ArrayList();
			_onDataChannel = default(global::valmebex.mitavik.IAction1);
			_onStateChange = default(global::valmebex.mitavik.IAction1);
			__lock = lockObject;
			// The new Guid's text with its dashes removed.
			this.setId(global::valmebex.mitavik.Guid.newGuid().toString().Replace(@"-", @""));
			// Sets the initial state. No state handlers can exist yet, so no event fires here.
			this.setState(global::valmebex.mitavik.ReliableTransportState.New);
			__channelsByInnerStreamId = new global::java.util.HashMap();
			__channelsByLabel = new global::java.util.HashMap();
			this.setProtocol(global::valmebex.mitavik.ReliableSctpProtocol.RtcDataChannelSctpProtocol);
			this.setInnerTransport(innerTransport);
			// Legacy matching pairs channels by their position in the array, so both peers must
			// pass channels in the same order.
			if (legacyMatching)
			{
				global::valmebex.mitavik.ReliableChannel channel = default(global::valmebex.mitavik.ReliableChannel);
				int index = 0;
				while (index < channels.Length)
				{
					channel = ((global::valmebex.mitavik.ReliableChannel)channels[index]);
					// Stream ids are odd numbers taken from the array index. Index 0 gives 1,
					// index 1 gives 3, and index 2 gives 5.
					int channelId = (2 * index) + 1;
					this.registerChannelLegacy(channelId, ((global::java.lang.Integer)global::java.lang.Integer.valueOf(channelId)).toString(), channel);
					index++;
				}
			}
			else
			{
				// In this path channels get no stream id yet. The id is assigned in start when
				// isDtlsServer is true, or when a remote open message names the label.
				try
				{
					global::valmebex.mitavik.ReliableChannel[] channelArray = channels;
					int count = channelArray.Length;
					int index = 0;
					while (index < count)
					{
						global::valmebex.mitavik.ReliableChannel channel = ((global::valmebex.mitavik.ReliableChannel)channelArray[index]);
						this.registerChannel(channel);
						index++;
					}
				}
                catch (System.Exception _ex)
				{
					// Converts the caught exception to a java.lang.Exception. If the conversion
					// gives null, the original exception is rethrown unchanged.
					global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(_ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (mapped == null) throw;
					// Any mapped failure during registration becomes this RuntimeException, whose
					// message asks for unique labels or legacy matching.
					throw new global::java.lang.RuntimeException(new global::java.lang.Exception("Could not prepare ReliableTransport for data stream. Data channels within data stream must have unique labels. If index-based matching of data channels is required, set DataStream.LegacyDataChannelMatching to true."));
				}
			}
			// Stored only after every channel is registered. It is set before the message handler
			// is installed, so the first incoming message already sees the final mode.
			this.set_LegacyMatching(legacyMatching);
			// From here on, every SCTP message on the inner transport goes to
			// processIncomingSctpMessage.
			this.getInnerTransport().setOnMessage(new global::valmebex.mitavik.ReliableTransport.SctpMessageHandler(this));
		}

		#endregion

		#region Methods

		[global::IKVM.Attributes.SignatureAttribute(@"(Lfm/mitavik/IAction1<Lfm/mitavik/ReliableTransport;>;)V")]
		public virtual  void removeOnStateChange(global::valmebex.mitavik.IAction1 value)
		{
			// A delegate that carries an id is swapped for the stored entry with the same getId().
			// This lets a new instance remove a handler that was added earlier.
			if (value is global::valmebex.mitavik.IActionDelegate1)
			{
				global::valmebex.mitavik.IAction1 actionToRemove = global::valmebex.mitavik.Global.findIActionDelegate1WithId(this.__onStateChange, ((global::valmebex.mitavik.IActionDelegate1)value).getId());
				if (actionToRemove != null)
				{
					value = actionToRemove;
				}
			}
			__onStateChange.remove(value);
			// Once the last subscriber is gone, the dispatcher is dropped, so raiseStateChange
			// does nothing.
			if (__onStateChange.size() == 0)
			{
				_onStateChange = default(global::valmebex.mitavik.IAction1);
			}
		}
		[global::IKVM.Attributes.SignatureAttribute(@"(Lfm/mitavik/IAction1<Lfm/mitavik/ReliableTransport;>;)V")]
		public virtual  void addOnStateChange(global::valmebex.mitavik.IAction1 value)
		{
			// Null values are ignored. Duplicates are added again and will be invoked once for
			// each time they were added.
			if (value != null)
			{
				if (_onStateChange == null)
				{
					_onStateChange = (new global::valmebex.mitavik.ReliableTransport.StateChangeDispatcher(this));
				}
				__onStateChange.add(value);
			}
		}
		public virtual  void stop()
		{
			lock(this.__lock)
			{
				// The state changes before the message handler is detached, so subscribers see
				// Closing while channels are still mapped.
				this.setState(global::valmebex.mitavik.ReliableTransportState.Closing);
				// Detaches the handler so no new message can create or route channels during
				// shutdown.
				this.getInnerTransport().setOnMessage(null);
				// Only channels that have a stream id are closed. Non-legacy channels known only
				// by label, never opened, are not in this map.
				global::java.util.Iterator channelIter = global::valmebex.mitavik.HashMapExtensions.getValues(this.__channelsByInnerStreamId).iterator();
				while (channelIter.hasNext())
				{
					global::valmebex.mitavik.ReliableChannel channel = (global::valmebex.mitavik.ReliableChannel) channelIter.next();
					// Tries to drop the transport's handler before closing the channel. Every
					// handler variant reports the same getId(), so the channel's close events are
					// meant to skip processChannelStateChange.
					channel.removeOnStateChange(new global::valmebex.mitavik.ReliableTransport.StopChannelStateChangeRemover(this));
					channel.close();
				}
				this.setState(global::valmebex.mitavik.ReliableTransportState.Closed);
			}
		}
		public virtual  global::valmebex.mitavik.ReliableTransportState getState()
		{
			return __state;
		}
		public virtual  global::valmebex.mitavik.Error getError()
		{
			return _error;
		}
		public virtual  bool start(bool isDtlsServer)
		{
			lock(this.__lock)
			{
				// The flag is stored even when the call returns false.
				this.__isDtlsServer = isDtlsServer;
				// Start works only once. A second call, or a call after stop, returns false and
				// changes nothing.
				if (!(global::valmebex.mitavik.Global.equals(this.getState(), global::valmebex.mitavik.ReliableTransportState.New)))
				{
					return false;
				}
				this.setState(global::valmebex.mitavik.ReliableTransportState.Opening);
				// When isDtlsServer is false, no channel is opened here. Channels become active
				// when the remote side sends open messages.
				if (this.__isDtlsServer)
				{
					if (this.get_LegacyMatching())
					{
						// The constructor already gave legacy channels their stream ids, so they
						// only need opening.
						global::java.util.Iterator channelIter = global::valmebex.mitavik.HashMapExtensions.getValues(this.__channelsByInnerStreamId).iterator();
						while (channelIter.hasNext())
						{
							global::valmebex.mitavik.ReliableChannel channel = (global::valmebex.mitavik.ReliableChannel) channelIter.next();
							this.openChannel(channel);
						}
					}
					else
					{
						// Gives label-registered channels odd stream ids in the order the label
						// map yields them. For example, three channels get 1, 3 and 5.
						int nextLegacyChannelId = 0;
						global::java.util.Iterator channelIter = global::valmebex.mitavik.HashMapExtensions.getValues(this.__channelsByLabel).iterator();
						while (channelIter.hasNext())
						{
							global::valmebex.mitavik.ReliableChannel channel = (global::valmebex.mitavik.ReliableChannel) channelIter.next();
							channel.setInnerTransportStreamId(1 + (nextLegacyChannelId * 2));
							// Each channel is indexed by stream id before it is opened, so replies
							// on that stream find it.
							global::valmebex.mitavik.HashMapExtensions.add(this.__channelsByInnerStreamId, ((global::java.lang.Integer)global::java.lang.Integer.valueOf(channel.getInnerTransportStreamId())).toString(), channel);
							this.openChannel(channel);
							nextLegacyChannelId++;
						}
					}
				}
				// Returns true whenever the state moved from New to Opening, whether or not any
				// channel was opened.
				return true;
			}
		}
		[global::IKVM.Attributes.SignatureAttribute(@"(Lfm/mitavik/IAction1<Lfm/mitavik/ReliableChannel;>;)V")]
		public virtual  void addOnDataChannel(global::valmebex.mitavik.IAction1 value)
		{
			if (value != null)
			{
				if (_onDataChannel == null)
				{
					_onDataChannel = (new global::valmebex.mitavik.ReliableTransport.DataChannelDispatcher(this));
				}
				__onDataChannel.add(value);
			}
		}
		[global::IKVM.Attributes.SignatureAttribute(@"(Lfm/mitavik/IAction1<Lfm/mitavik/ReliableChannel;>;)V")]
		public virtual  void removeOnDataChannel(global::valmebex.mitavik.IAction1 value)
		{
			if (value is global::valmebex.mitavik.IActionDelegate1)
			{
				global::valmebex.mitavik.IAction1 actionToRemove = global::valmebex.mitavik.Global.findIActionDelegate1WithId(this.__onDataChannel, ((global::valmebex.mitavik.IActionDelegate1)value).getId());
				if (actionToRemove != null)
				{
					value = actionToRemove;
				}
			}
			__onDataChannel.remove(value);
			if (__onDataChannel.size() == 0)
			{
				_onDataChannel = default(global::valmebex.mitavik.IAction1);
			}
		}
		/// <summary>
		/// Lets DataChannelDispatcher read the subscriber list.
		/// </summary>
		internal static global::java.util.List getOnDataChannelHandlers(global::valmebex.mitavik.ReliableTransport transport)
		{
			return transport.__onDataChannel;
		}
		/// <summary>
		/// Routes one SCTP message. A known stream id goes straight to its channel. An unknown id
		/// with a DCEP open message is bound to a channel with a matching label, or to a newly
		/// created channel. An unknown id without an open message is logged and dropped.
		/// </summary>
		private  void processIncomingSctpMessage(global::valmebex.mitavik.SctpMessage msg)
		{
			// Tracks whether this call created the channel, so the catch block can undo that
			// registration if delivery fails.
			bool newlyCreatedDataChannel = false;
			string innerTransportStreamId = ((global::java.lang.Integer)global::java.lang.Integer.valueOf(msg.getStreamId())).toString();
			string dcepLabel = default(string);
			global::valmebex.mitavik.ReliableChannel channel = default(global::valmebex.mitavik.ReliableChannel);
			try
			{
				channel = default(global::valmebex.mitavik.ReliableChannel);
				lock(this.__lock)
				{
					global::valmebex.mitavik.Holder channelHolder = new global::valmebex.mitavik.Holder(null);
					// The stream id is looked up as its decimal string, the same key form used
					// when channels are added.
					bool found = global::valmebex.mitavik.HashMapExtensions.tryGetValue(this.__channelsByInnerStreamId, innerTransportStreamId, channelHolder);
					channel = (global::valmebex.mitavik.ReliableChannel)((global::valmebex.mitavik.Holder)channelHolder).getValue();
					if (!found)
					{
						global::valmebex.mitavik.ReliableRtcDcepDataChannelOpen rtcDcepDataChannelOpen = global::valmebex.mitavik.ReliableRtcDcepMessage.tryParseAsDataChannelOpenMessage(msg);
						if (rtcDcepDataChannelOpen != null)
						{
							// The types Reliable, PartialReliableREXMIT and PartialReliableTimed
							// give 1 (ordered). Any other type gives 0.
							int receivedChannelOrdered = (global::valmebex.mitavik.Global.equals(rtcDcepDataChannelOpen.getChannelType(), global::valmebex.mitavik.ReliableChannelType.Reliable) || global::valmebex.mitavik.Global.equals(rtcDcepDataChannelOpen.getChannelType(), global::valmebex.mitavik.ReliableChannelType.PartialReliableREXMIT) || global::valmebex.mitavik.Global.equals(rtcDcepDataChannelOpen.getChannelType(), global::valmebex.mitavik.ReliableChannelType.PartialReliableTimed)) ? 1 : 0;
							dcepLabel = rtcDcepDataChannelOpen.getLabel();
							global::valmebex.mitavik.Holder channelHolder0 = new global::valmebex.mitavik.Holder(channel);
							// The holder starts with the null channel, so a miss leaves channel
							// null and a hit replaces it with the labeled channel.
							bool exists = global::valmebex.mitavik.HashMapExtensions.tryGetValue(this.__channelsByLabel, dcepLabel, channelHolder0);
							channel = (global::valmebex.mitavik.ReliableChannel)((global::valmebex.mitavik.Holder)channelHolder0).getValue();
							// In non-legacy mode, a label that is already known binds that channel
							// to the remote's stream id. A channel with the same label is
							// therefore reused rather than duplicated.
							if (!this.get_LegacyMatching() && exists)
							{
								channel.setInnerTransportStreamId(msg.getStreamId());
								global::valmebex.mitavik.HashMapExtensions.add(this.__channelsByInnerStreamId, innerTransportStreamId, channel);
								// The channel stays ordered if either side asked for ordering. For
								// example, a local unordered channel that receives a Reliable open
								// becomes ordered.
								channel.setOrdered(channel.getOrdered() || receivedChannelOrdered != 0);
								// A subprotocol already set locally wins, and the remote's
								// subprotocol only fills a null one.
								channel.setSubProtocol((((channel.getSubProtocol() == null)) ? rtcDcepDataChannelOpen.getSubProtocol() : channel.getSubProtocol()));
							}
							// No channel matched by stream id or by label, so one is built from
							// the open message's label, ordering and subprotocol, using the shared
							// lock.
							if (channel == null)
							{
								global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format(@"Reliable Data: remote peer requested communication on channel {0}, which has not yet been created. Creating a new channel.", (object)innerTransportStreamId));
								channel = new global::valmebex.mitavik.ReliableChannel(rtcDcepDataChannelOpen.getLabel(), receivedChannelOrdered != 0, rtcDcepDataChannelOpen.getSubProtocol(), __lock);
								newlyCreatedDataChannel = true;
								// Legacy mode keys the new channel by the remote stream id.
								// Non-legacy mode also adds it to the label map through
								// registerChannel.
								if (this.get_LegacyMatching())
								{
									this.registerChannelLegacy(msg.getStreamId(), innerTransportStreamId, channel);
								}
								else
								{
									global::valmebex.mitavik.HashMapExtensions.add(this.__channelsByInnerStreamId, innerTransportStreamId, channel);
									channel.setInnerTransportStreamId(msg.getStreamId());
									this.registerChannel(channel);
								}
								// Subscribers are told about the new channel while the lock is
								// held and before the open message itself is delivered to it.
								global::valmebex.mitavik.IAction1 onDataChannel = _onDataChannel;
								if (onDataChannel != null)
								{
									onDataChannel.invoke(channel);
								}
							}
						}
						else
						{
							global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format(@"Reliable Data: attempt to communicate on an unassigned channel {0}.", (object)innerTransportStreamId));
							return;
						}
					}
				}
				// Delivery happens outside the lock, which keeps the lock free while the channel
				// handles the message.
				channel.receiveSctpMessage(msg);
			}
            catch (System.Exception _ex)
			{
				// A mapped failure is logged and not rethrown. Any other exception propagates.
				global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(_ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (mapped == null) throw;
				global::java.lang.Exception ex = mapped;
				global::valmebex.mitavik.Log.error(@"Reliable Data: Could not process incoming Sctp Message.", ex);
				// Undoes the map entries for a channel created in this call. A channel that
				// already existed keeps its mappings.
				if (newlyCreatedDataChannel)
				{
					lock(this.__lock)
					{
						global::valmebex.mitavik.HashMapExtensions.remove(this.__channelsByInnerStreamId, innerTransportStreamId);
						if (dcepLabel != null)
						{
							global::valmebex.mitavik.HashMapExtensions.remove(this.__channelsByLabel, dcepLabel);
						}
					}
				}
			}
		}
		/// <summary>
		/// Recomputes the transport state from channel states. An Open channel triggers a scan of
		/// every stream-mapped channel: any Failed channel sets Failed, and all channels Open sets
		/// Connected. A Failed channel sets Failed directly. Other channel states leave the
		/// transport state unchanged.
		/// </summary>
		private  void processChannelStateChange(global::valmebex.mitavik.ReliableChannel channel)
		{
			global::valmebex.mitavik.ReliableChannelState channelState = channel.getState();
			lock(this.__lock)
			{
				if (channelState == global::valmebex.mitavik.ReliableChannelState.Open)
				{
					// These start as "all open" and "none failed" and are updated by the scan. An
					// empty map would therefore give Connected.
					int allChannelsOpen = 1;
					int anyChannelFailed = 0;
					global::java.util.Iterator channelIter = global::valmebex.mitavik.HashMapExtensions.getValues(this.__channelsByInnerStreamId).iterator();
					while (channelIter.hasNext())
					{
						global::valmebex.mitavik.ReliableChannel c = (global::valmebex.mitavik.ReliableChannel) channelIter.next();
						// Bitwise AND keeps the value at 1 only while every channel seen so far is
						// Open.
						allChannelsOpen &= (((global::valmebex.mitavik.Global.equals(c.getState(), global::valmebex.mitavik.ReliableChannelState.Open))) ? 1 : 0);
						if (global::valmebex.mitavik.Global.equals(c.getState(), global::valmebex.mitavik.ReliableChannelState.Failed))
						{
							// If several channels have failed, the error of the last one in
							// iteration order is kept.
							this.setError(c.getError());
							anyChannelFailed = 1;
						}
					}
					if (anyChannelFailed != 0)
					{
						this.setState(global::valmebex.mitavik.ReliableTransportState.Failed);
					}
					else
					{
						if (allChannelsOpen != 0)
						{
							this.setState(global::valmebex.mitavik.ReliableTransportState.Connected);
						}
					}
				}
				else
				{
					if (channelState == global::valmebex.mitavik.ReliableChannelState.Failed)
					{
						this.setError(channel.getError());
						this.setState(global::valmebex.mitavik.ReliableTransportState.Failed);
					}
				}
			}
		}

		#endregion

		#region Properties

		private void setError(global::valmebex.mitavik.Error value)
		{
			this._error = value;
		}
		/// <summary>
		/// Raises the state event only on a real change. For example, setting Opening twice fires
		/// once. The lock is the shared one, so calls from code that already holds it can re-enter.
		/// </summary>
		public virtual  void setState(global::valmebex.mitavik.ReliableTransportState value)
		{
			lock(this.__lock)
			{
				if (!(global::valmebex.mitavik.Global.equals(__state, value)))
				{
					this.__state = value;
					this.raiseStateChange();
				}
			}
		}
		private  bool get_LegacyMatching()
		{
			return __legacyMatching;
		}
		/// <summary>
		/// Binds a channel to the inner transport and a fixed stream id, then subscribes the
		/// transport to the channel's state changes.
		/// </summary>
		private  void registerChannelLegacy(int intId, string stringId, global::valmebex.mitavik.ReliableChannel channel)
		{
			channel.setInnerTransport(getInnerTransport());
			channel.setInnerTransportStreamId(intId);
			global::valmebex.mitavik.HashMapExtensions.add(__channelsByInnerStreamId, stringId, channel);
			// Removal comes before adding, and the remover's getId() equals the handler's. This is
			// meant to keep a single transport handler on the channel if it is registered again.
			channel.removeOnStateChange(new global::valmebex.mitavik.ReliableTransport.LegacyChannelStateChangeRemover(this));
			channel.addOnStateChange(new global::valmebex.mitavik.ReliableTransport.LegacyChannelStateChangeHandler(this));
		}
		/// <summary>
		/// Indexes a channel by label only. Its stream id is set later in start or
		/// processIncomingSctpMessage.
		/// </summary>
		private  void registerChannel(global::valmebex.mitavik.ReliableChannel channel)
		{
			global::valmebex.mitavik.HashMapExtensions.add(__channelsByLabel, channel.getLabel(), channel);
			channel.setInnerTransport(getInnerTransport());
			channel.removeOnStateChange(new global::valmebex.mitavik.ReliableTransport.ChannelStateChangeRemover(this));
			channel.addOnStateChange(new global::valmebex.mitavik.ReliableTransport.ChannelStateChangeHandler(this));
		}
		public virtual  global::valmebex.mitavik.SctpTransport getInnerTransport()
		{
			return _innerTransport;
		}
		private  void setId(global::System.String value)
		{
			this._id = value;
		}
		private  void setProtocol(global::valmebex.mitavik.ReliableSctpProtocol value)
		{
			this._protocol = value;
		}
		public virtual  void setInnerTransport(global::valmebex.mitavik.SctpTransport value)
		{
			this._innerTransport = value;
		}
		private  void set_LegacyMatching(bool value)
		{
			this.__legacyMatching = value;
		}
		/// <summary>
		/// Reads the dispatcher into a local once, so the null check and the invoke use the same
		/// value.
		/// </summary>
		private  void raiseStateChange()
		{
			global::valmebex.mitavik.IAction1 handlers = _onStateChange;
			if (handlers != null)
			{
				handlers.invoke(this);
			}
		}
		private  void openChannel(global::valmebex.mitavik.ReliableChannel channel)
		{
			channel.open();
		}
		public virtual  global::valmebex.mitavik.ReliableSctpProtocol getProtocol()
		{
			return _protocol;
		}
		/// <summary>
		/// Lets StateChangeDispatcher read the subscriber list.
		/// </summary>
		internal static global::java.util.List getOnStateChangeHandlers(global::valmebex.mitavik.ReliableTransport transport)
		{
			return transport.__onStateChange;
		}
		/// <summary>
		/// Lets the channel state handlers reach the private processChannelStateChange.
		/// </summary>
		internal static void callProcessChannelStateChange(global::valmebex.mitavik.ReliableTransport transport, global::valmebex.mitavik.ReliableChannel channel)
		{
			transport.processChannelStateChange(channel);
		}
		/// <summary>
		/// Lets SctpMessageHandler reach the private processIncomingSctpMessage.
		/// </summary>
		internal static void callProcessIncomingSctpMessage(global::valmebex.mitavik.ReliableTransport transport, global::valmebex.mitavik.SctpMessage msg)
		{
			transport.processIncomingSctpMessage(msg);
		}

		#endregion

		#region Nested Types

		/// <summary>
		/// Single fan-out target stored in _onDataChannel. It forwards one new channel to every
		/// subscriber in __onDataChannel.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute(@"Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/ReliableChannel;>;")]
		[global::IKVM.Attributes.EnclosingMethodAttribute(null, "addOnDataChannel", @"(Lfm.mitavik.IAction1;)V")]
		internal class DataChannelDispatcher : java.lang.Object, valmebex.mitavik.IAction1
		{
			#region Variables

			internal global::valmebex.mitavik.ReliableTransport transport;

			#endregion
			
			#region Methods
			
			public virtual  void invoke(object obj)
			{
				this.invoke((global::valmebex.mitavik.ReliableChannel)obj);
			}
			public virtual  void invoke(global::valmebex.mitavik.ReliableChannel channel)
			{
				// Iterates over a copy, so subscribers that add or remove handlers during the call
				// do not change this round.
				global::java.util.Iterator actionIter = new global::java.util.ArrayList(global::valmebex.mitavik.ReliableTransport.getOnDataChannelHandlers(transport)).iterator();
				while (actionIter.hasNext())
				{
					global::valmebex.mitavik.IAction1 action = (global::valmebex.mitavik.IAction1) actionIter.next();
					action.invoke((global::valmebex.mitavik.ReliableChannel)channel);
				}
			}

			#endregion
			internal DataChannelDispatcher(global::valmebex.mitavik.ReliableTransport a) : base()
			{
				this.transport = a;
			}
		}

		/// <summary>
		/// Single fan-out target stored in _onStateChange. It forwards the transport to every
		/// subscriber in __onStateChange.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute(@"Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/ReliableTransport;>;")]
		[global::IKVM.Attributes.EnclosingMethodAttribute(null, "addOnStateChange", @"(Lfm.mitavik.IAction1;)V")]
		internal class StateChangeDispatcher : java.lang.Object, valmebex.mitavik.IAction1
		{
			#region Variables

			internal global::valmebex.mitavik.ReliableTransport transport;

			#endregion
			
			#region Methods
			
			public virtual  void invoke(object obj)
			{
				this.invoke((global::valmebex.mitavik.ReliableTransport)obj);
			}
			public virtual  void invoke(global::valmebex.mitavik.ReliableTransport sender)
			{
				// Iterates over a copy of the list, for the same reason as DataChannelDispatcher.
				global::java.util.Iterator actionIter = new global::java.util.ArrayList(global::valmebex.mitavik.ReliableTransport.getOnStateChangeHandlers(transport)).iterator();
				while (actionIter.hasNext())
				{
					global::valmebex.mitavik.IAction1 action = (global::valmebex.mitavik.IAction1) actionIter.next();
					action.invoke((global::valmebex.mitavik.ReliableTransport)sender);
				}
			}

			#endregion
			internal StateChangeDispatcher(global::valmebex.mitavik.ReliableTransport a) : base()
			{
				this.transport = a;
			}
		}

		/// <summary>
		/// Instance passed to a channel's removeOnStateChange in registerChannel. Its fixed getId()
		/// identifies the transport's state handler.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute(@"Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/ReliableChannel;>;")]
		[global::IKVM.Attributes.EnclosingMethodAttribute(null, "registerChannel", @"(Lfm.mitavik.ReliableChannel;)V")]
		[global::IKVM.Attributes.ImplementsAttribute(new string[] {@"fm.mitavik.IActionDelegate1"})]
		internal class ChannelStateChangeRemover : java.lang.Object, valmebex.mitavik.IActionDelegate1
		{
			#region Variables

			internal global::valmebex.mitavik.ReliableTransport transport;

			#endregion
			
			#region Properties
			
			[global::IKVM.Attributes.SignatureAttribute(@"()Ljava/lang/String;")]
			public virtual  global::System.String getId()
			{
				#pragma warning disable 162
				// This is the same id that ChannelStateChangeHandler and the legacy variants
				// return, so any of them identifies the same subscription.
				return "fm.mitavik.ReliableTransport.processChannelStateChange";
				#pragma warning restore 162
			}
			
			#endregion
			#region Methods
			
			public virtual  void invoke(object obj)
			{
				this.invoke((global::valmebex.mitavik.ReliableChannel)obj);
			}
			public virtual  void invoke(global::valmebex.mitavik.ReliableChannel channel)
			{
				global::valmebex.mitavik.ReliableTransport.callProcessChannelStateChange(transport, channel);
			}

			#endregion
			internal ChannelStateChangeRemover(global::valmebex.mitavik.ReliableTransport a) : base()
			{
				this.transport = a;
			}
		}

		/// <summary>
		/// Subscribed to each label-registered channel. Every state change of that channel runs
		/// processChannelStateChange.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute(@"Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/ReliableChannel;>;")]
		[global::IKVM.Attributes.EnclosingMethodAttribute(null, "registerChannel", @"(Lfm.mitavik.ReliableChannel;)V")]
		[global::IKVM.Attributes.ImplementsAttribute(new string[] {@"fm.mitavik.IActionDelegate1"})]
		internal class ChannelStateChangeHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1
		{
			#region Variables

			internal global::valmebex.mitavik.ReliableTransport transport;

			#endregion
			
			#region Properties
			
			[global::IKVM.Attributes.SignatureAttribute(@"()Ljava/lang/String;")]
			public virtual  global::System.String getId()
			{
				#pragma warning disable 162
				return "fm.mitavik.ReliableTransport.processChannelStateChange";
				#pragma warning restore 162
			}
			
			#endregion
			#region Methods
			
			public virtual  void invoke(object obj)
			{
				this.invoke((global::valmebex.mitavik.ReliableChannel)obj);
			}
			public virtual  void invoke(global::valmebex.mitavik.ReliableChannel channel)
			{
				global::valmebex.mitavik.ReliableTransport.callProcessChannelStateChange(transport, channel);
			}

			#endregion
			internal ChannelStateChangeHandler(global::valmebex.mitavik.ReliableTransport a) : base()
			{
				this.transport = a;
			}
		}

		/// <summary>
		/// Legacy counterpart of ChannelStateChangeRemover, used in registerChannelLegacy with the
		/// same id.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute(@"Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/ReliableChannel;>;")]
		[global::IKVM.Attributes.EnclosingMethodAttribute(null, "registerChannelLegacy", @"(ILjava.lang.String;Lfm.mitavik.ReliableChannel;)V")]
		[global::IKVM.Attributes.ImplementsAttribute(new string[] {@"fm.mitavik.IActionDelegate1"})]
		internal class LegacyChannelStateChangeRemover : java.lang.Object, valmebex.mitavik.IActionDelegate1
		{
			#region Variables

			internal global::valmebex.mitavik.ReliableTransport transport;

			#endregion
			
			#region Properties
			
			[global::IKVM.Attributes.SignatureAttribute(@"()Ljava/lang/String;")]
			public virtual  global::System.String getId()
			{
				#pragma warning disable 162
				return "fm.mitavik.ReliableTransport.processChannelStateChange";
				#pragma warning restore 162
			}
			
			#endregion
			#region Methods
			
			public virtual  void invoke(object obj)
			{
				this.invoke((global::valmebex.mitavik.ReliableChannel)obj);
			}
			public virtual  void invoke(global::valmebex.mitavik.ReliableChannel channel)
			{
				global::valmebex.mitavik.ReliableTransport.callProcessChannelStateChange(transport, channel);
			}

			#endregion
			internal LegacyChannelStateChangeRemover(global::valmebex.mitavik.ReliableTransport a) : base()
			{
				this.transport = a;
			}
		}

		/// <summary>
		/// Subscribed to each legacy-registered channel, and it forwards state changes like
		/// ChannelStateChangeHandler.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute(@"Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/ReliableChannel;>;")]
		[global::IKVM.Attributes.EnclosingMethodAttribute(null, "registerChannelLegacy", @"(ILjava.lang.String;Lfm.mitavik.ReliableChannel;)V")]
		[global::IKVM.Attributes.ImplementsAttribute(new string[] {@"fm.mitavik.IActionDelegate1"})]
		internal class LegacyChannelStateChangeHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1
		{
			#region Variables

			internal global::valmebex.mitavik.ReliableTransport transport;

			#endregion
			
			#region Properties
			
			[global::IKVM.Attributes.SignatureAttribute(@"()Ljava/lang/String;")]
			public virtual  global::System.String getId()
			{
				#pragma warning disable 162
				return "fm.mitavik.ReliableTransport.processChannelStateChange";
				#pragma warning restore 162
			}
			
			#endregion
			#region Methods
			
			public virtual  void invoke(object obj)
			{
				this.invoke((global::valmebex.mitavik.ReliableChannel)obj);
			}
			public virtual  void invoke(global::valmebex.mitavik.ReliableChannel channel)
			{
				global::valmebex.mitavik.ReliableTransport.callProcessChannelStateChange(transport, channel);
			}

			#endregion
			internal LegacyChannelStateChangeHandler(global::valmebex.mitavik.ReliableTransport a) : base()
			{
				this.transport = a;
			}
		}

		/// <summary>
		/// Installed on the inner transport by the constructor and detached in stop. Each SCTP
		/// message goes to processIncomingSctpMessage.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute(@"Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/SctpMessage;>;")]
		[global::IKVM.Attributes.EnclosingMethodAttribute(null, "<init>", @"(Ljava.lang.Object;Lfm.mitavik.SctpTransport;[Lfm.mitavik.ReliableChannel;Z)V")]
		[global::IKVM.Attributes.ImplementsAttribute(new string[] {@"fm.mitavik.IActionDelegate1"})]
		internal class SctpMessageHandler : java.lang.Object, valmebex.mitavik.IActionDelegate1
		{
			#region Variables

			internal global::valmebex.mitavik.ReliableTransport transport;

			#endregion
			
			#region Properties
			
			[global::IKVM.Attributes.SignatureAttribute(@"()Ljava/lang/String;")]
			public virtual  global::System.String getId()
			{
				#pragma warning disable 162
				return "fm.mitavik.ReliableTransport.processIncomingSctpMessage";
				#pragma warning restore 162
			}
			
			#endregion
			#region Methods
			
			public virtual  void invoke(object obj)
			{
				this.invoke((global::valmebex.mitavik.SctpMessage)obj);
			}
			public virtual  void invoke(global::valmebex.mitavik.SctpMessage msg)
			{
				global::valmebex.mitavik.ReliableTransport.callProcessIncomingSctpMessage(transport, msg);
			}

			#endregion
			internal SctpMessageHandler(global::valmebex.mitavik.ReliableTransport a) : base()
			{
				this.transport = a;
			}
		}

		/// <summary>
		/// Used by stop to unsubscribe the transport from each channel before closing it. It
		/// carries the shared processChannelStateChange id.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute(@"Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/ReliableChannel;>;")]
		[global::IKVM.Attributes.EnclosingMethodAttribute(null, "stop", @"()V")]
		[global::IKVM.Attributes.ImplementsAttribute(new string[] {@"fm.mitavik.IActionDelegate1"})]
		internal class StopChannelStateChangeRemover : java.lang.Object, valmebex.mitavik.IActionDelegate1
		{
			#region Variables

			internal global::valmebex.mitavik.ReliableTransport transport;

			#endregion
			
			#region Properties
			
			[global::IKVM.Attributes.SignatureAttribute(@"()Ljava/lang/String;")]
			public virtual  global::System.String getId()
			{
				#pragma warning disable 162
				return "fm.mitavik.ReliableTransport.processChannelStateChange";
				#pragma warning restore 162
			}
			
			#endregion
			#region Methods
			
			public virtual  void invoke(object obj)
			{
				this.invoke((global::valmebex.mitavik.ReliableChannel)obj);
			}
			public virtual  void invoke(global::valmebex.mitavik.ReliableChannel channel)
			{
				global::valmebex.mitavik.ReliableTransport.callProcessChannelStateChange(transport, channel);
			}

			#endregion
			internal StopChannelStateChangeRemover(global::valmebex.mitavik.ReliableTransport a) : base()
			{
				this.transport = a;
			}
		}

		#endregion
	}
}
