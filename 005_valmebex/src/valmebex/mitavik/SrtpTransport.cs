/*
 * Protects media for an RTP/RTCP transport pair with SRTP: outgoing frames and control frames are
 * encrypted through an SrtpContext, and incoming buffers are decrypted back into frames.
 * setProtectionParameters must run first, because it builds the SrtpContext from the local and
 * remote keys and salts. doStart then subscribes two delegate objects to the SrtpListener, and
 * doStop unsubscribes them and tears the context down. Received RTP goes from the listener through
 * processReceiveRtp and receiveDecryptedRtp into generateFrame, where the subclass's doCreateFrame
 * builds the frame. Sent frames go through encryptBuffer and sendEncryptedDataBuffer to the RTP
 * transport. A rollover counter and the highest timestamp seen are shared state, used to extend
 * 32-bit RTP timestamps into 64-bit frame timestamps.
 */
namespace valmebex.mitavik
{
	using System;
	using System.Collections;
	using System.Linq;
	using valmebex.mitavik;
	using valmebex.mitavik.diagnostics;

	internal abstract class SrtpTransport : MediaTransport
		
	{
		private static ILog __log;
		private SrtpProtectionParameters __localParameters;
		private SrtpProtectionParameters __remoteParameters;
		private SrtpContext __context;
		private SrtpListener __listener;
		private Transport __rtcpTransport;
		private java.util.ArrayList __receiveQueue;
		private Transport __rtpTransport;
		private java.util.ArrayList __sendQueue;
		private DurationTimer __timer;
		/// <summary>
		/// Every encryptRtp call in this class, from both encryptBuffer and doResendPacket, runs
		/// under this lock, so RTP encryption is serialized independently of RTCP encryption.
		/// </summary>
		private object encryptRtpLock;
		private object encryptRtcpLock;
		/// <summary>
		/// Counts 32-bit timestamp wraps and is used by getMediaFrameTimestamp; highestTimestamp at
		/// -1 means no timestamp has been seen yet.
		/// </summary>
		private long timestampRolloverCounter;
		private long highestTimestamp;
		
		static SrtpTransport()
		{
			__log = Log.getLogger(typeof(SrtpTransport));
		}
		
		public SrtpTransport(object lockObject, Transport rtpTransport, Transport rtcpTransport)
			: base(lockObject)
		{
			__listener = null;
			__context = null;
			__sendQueue = new java.util.ArrayList();
			__receiveQueue = new java.util.ArrayList();
			encryptRtpLock = new object();
			encryptRtcpLock = new object();
			timestampRolloverCounter = 0;
			highestTimestamp = -1;
			// Null transports are only logged and are still stored, so the failure shows up later,
			// when doStart or a send uses them.
			if (rtpTransport == null)
			{
				__log.error("Null RTP transport argument.");
			}
			if (rtcpTransport == null)
			{
				__log.error("Null RTCP transport argument.");
			}
			__rtpTransport = rtpTransport;
			__rtcpTransport = rtcpTransport;
		}

		public virtual SrtpProtectionParameters getLocalParameters()
		{
			return __localParameters;
		}

		public virtual SrtpListener getListener()
		{
			return __listener;
		}
		
		/// <summary>
		/// The listener can be replaced freely until the transport is started. Once it is started,
		/// replacing an existing listener throws, because the receive delegates are already
		/// subscribed to the old one.
		/// </summary>
		public virtual void setListener(SrtpListener value)
		{
			if (__listener != null && Global.equals(__state, MediaTransportState.Started))
			{
				java.lang.Exception ex = new java.lang.Exception("Cannot set new Listener when one has already been set and the transport has already been started.");
				throw new java.lang.RuntimeException(ex);
			}
			__listener = value;
		}
		
		public virtual SrtpProtectionParameters getRemoteParameters()
		{
			return __remoteParameters;
		}
		
		public virtual Transport getRtcpTransport()
		{
			return __rtcpTransport;
		}
		
		internal virtual void setRtcpTransport(Transport value)
		{
			__rtcpTransport = value;
		}

		public virtual Transport getRtpTransport()
		{
			return __rtpTransport;
		}
		
		/// <summary>
		/// If the two profile strings differ, it returns false and keeps the previous parameters
		/// and context. Otherwise it stores both sides and builds a new context from them.
		/// </summary>
		public virtual bool setProtectionParameters(SrtpProtectionParameters localParameters, SrtpProtectionParameters remoteParameters)
		{
			if (!Global.equals(localParameters.getProtectionProfileString(), remoteParameters.getProtectionProfileString()))
			{
				__log.error("SRTP protection profiles do not match.");
				return false;
			}
			this.__localParameters = localParameters;
			this.__remoteParameters = remoteParameters;
			this.__context = new SrtpContext(localParameters.getProtectionProfileString(), this.__localParameters.getKey(), this.__localParameters.getSalt(), this.__remoteParameters.getKey(), this.__remoteParameters.getSalt());
			return true;
		}
		
		public abstract MediaFrame doCreateFrame(RtpPacketHeader rph, DataBuffer db, MediaFormat mf);
		
		/// <summary>
		/// Returns null until parameters have created a context. The frame sequence number is the
		/// context's decryption packet index for the header's 16-bit number, and it is copied into
		/// the frame's buffer. The timestamp call updates the rollover state, so it must run once
		/// per received packet.
		/// </summary>
		public virtual MediaFrame generateFrame(RtpPacketHeader header, DataBuffer payload, MediaFormat packetFormat)
		{
			SrtpContext c = this.__context;
			if (c == null)
			{
				return null;
			}
			MediaFrame packet = this.doCreateFrame(header, payload, packetFormat);
			packet.setRtpTimestamp(header.getTimestamp());
			packet.setTimestamp(getMediaFrameTimestamp(header.getTimestamp()));
			packet.setRtpSequenceNumber(header.getSequenceNumber());
			packet.setSequenceNumber(c.getRtpDecryptionPacketIndex(header.getSequenceNumber()));
			packet.getBuffer().setSequenceNumber(packet.getSequenceNumber());
			packet.setSynchronizationSource(header.getSynchronizationSource());
			packet.setContributingSources(header.getContributingSources());
			return packet;
		}
		
		private void processReceiveRtp(DataBuffer buffer)
		{
			// The context is copied to a local because doStop can set the field to null while this
			// is running.
			SrtpContext c = this.__context;
			if (c != null)
			{
				IFunction1 tbtf = getTestReceivedRtpBuffer();
				if (tbtf != null)
				{
					// A test hook may swap in a different buffer. If it returns null, the packet
					// is dropped.
					buffer = (DataBuffer)tbtf.invoke(buffer);
					if (buffer == null)
					{
						return;
					}
				}
				RtpPacketPair packet = (RtpPacketPair)c.decryptRtp(buffer);
				if (packet == null)
				{
					__log.warn("Could not decrypt SRTP packet.");
					return;
				}
				// Rtp packet is valid.
				if (packet.getPayload() == null)
				{
					__log.debug(StringExtensions.format("Discarding RTP packet of length {0} and padding {1} due to payload length of 0.", IntegerExtensions.toString(java.lang.Integer.valueOf(packet.getCombinedSize())), IntegerExtensions.toString(java.lang.Integer.valueOf(packet.getHeader().getPaddingLength()))));
				}
				else
				{
					receiveDecryptedRtp(packet.getHeader(), packet.getPayload());
				}
			}
		}

		public virtual IFunction1 getTestReceivedRtpBuffer()
		{
			return _testReceivedRtpBuffer;
		}

		public virtual IFunction1 getTestSendingRtpBuffer()
		{
			return _testSendingRtpBuffer;
		}

		public virtual void setTestReceivedRtpBuffer(IFunction1 value)
		{
			_testReceivedRtpBuffer = value;
		}

		public virtual void setTestSendingRtpBuffer(IFunction1 value)
		{
			_testSendingRtpBuffer = value;
		}

		/// <summary>
		/// A payload type with no negotiated format is dropped without a log entry. The format is
		/// cloned so that marking it unencrypted doesn't change the negotiated instance.
		/// </summary>
		private void receiveDecryptedRtp(RtpPacketHeader header, DataBuffer payload)
		{
			if (header != null && payload != null)
			{
				MediaFormat format = this.getNegotiatedFormat(header.getPayloadType());
				if (format != null)
				{
					MediaFormat pf = (MediaFormat)format.clone();
					pf.setIsEncrypted(false);
					MediaFrame p = this.generateFrame(header, payload, pf);
					if (p != null)
					{
						receiveFrame(p);
					}
				}
			}
			else
			{
				__log.error("Null packet raised to SRTP transport.");
			}
		}

		public override void doReceiveControlFrames(MediaControlFrame[] controlFrames)
		{
			raiseReceiveControlFrames(controlFrames);
		}
		
		public override void doReceiveFrame(MediaFrame frame)
		{
			raiseReceiveFrame(frame);
		}
		
		/// <summary>
		/// Re-encrypts the stored header and payload under the RTP lock. An exception and a null
		/// result both return false without sending.
		/// </summary>
		public override bool doResendPacket(RtpPacketPair packet)
		{
			SrtpContext c = this.__context;
			if (c == null)
			{
				Log.error("Cannot send frame. No context set. Did you SetParameters and Start?");
				return false;
			}
			DataBuffer encryptedDataBuffer = null;
			try
			{
				lock (encryptRtpLock)
				{
					encryptedDataBuffer = c.encryptRtp(packet.getHeader(), packet.getPayload());
				}
			}
			catch (Exception ex)
			{
				Log.error(StringExtensions.format("Encrypt failed. Srtp transport cannot send: {0}", ex.Message));
				return false;
			}
			if (encryptedDataBuffer == null)
			{
				Log.error("Encrypt failed. Srtp transport cannot send.");
				return false;
			}
			return sendEncryptedDataBuffer(encryptedDataBuffer);
		}
		
		/// <summary>
		/// Every control frame is wrapped as an RtcpPacket and the whole array is encrypted into
		/// one buffer for the RTCP transport. An encryption exception is logged and nothing is
		/// sent. With no RTCP transport, nothing is sent.
		/// </summary>
		public override void doSendControlFrames(MediaControlFrame[] controlFrames)
		{
			Transport __rtcpTransport = this.__rtcpTransport;
			if (__rtcpTransport != null)
			{
				RtcpPacket[] packets = new RtcpPacket[controlFrames.Length];
				for (int f = 0; f < controlFrames.Length; f++)
				{
					packets[f] = new RtcpPacket(controlFrames[f].getDataBuffer());
				}
				DataBuffer encryptDataBuffer = null;
				try
				{
					encryptDataBuffer = encryptRtcp(packets);
				}
				catch (Exception ex)
				{
					__log.error("Could not encrypt RTCP packet.", ikvm.runtime.Util.mapException(ex) as java.lang.Exception);
				}
				// If packet is null we cannot do anything with it.
				if (encryptDataBuffer != null)
				{
					__rtcpTransport.send(encryptDataBuffer);
				}
			}
		}
		
		/// <summary>
		/// Produces one control frame per decrypted packet, in packet order, and passes them on
		/// together.
		/// </summary>
		private void receiveDecryptedRtcp(RtcpPacket[] packets)
		{
			MediaControlFrame[] frames = new MediaControlFrame[packets.Length];
			for (int f = 0; f < packets.Length; f++)
			{
				RtcpPacket p = packets[f];
				frames[f] = MediaControlFrame.parse(p);
			}
			receiveControlFrames(frames);
		}
		
		/// <summary>
		/// Uses an encrypted buffer that the frame already holds if there is one. Otherwise it
		/// encrypts the packetized buffer and attaches the result to the frame. The result of each
		/// per-packet send is not checked: success is returned once every buffer has been handed to
		/// sendEncryptedDataBuffer.
		/// </summary>
		public override int doSendFrame(MediaFrame frame)
		{
			if (this.__context == null)
			{
				__log.error("Cannot send frame. No context set. Did you SetParameters and Start?");
				return getSendFrameErrorNoEncryptionContext();
			}
			MediaBuffer encryptedMediaBuffer = frame.getBuffer(true, true);
			if (encryptedMediaBuffer == null)
			{
				MediaBuffer decryptedMediaBuffer = frame.getBuffer(true);
				if (decryptedMediaBuffer == null)
				{
					__log.error("Frame has no packetized buffers to send.");
					return getSendFrameErrorNoPacketizedBuffers();
				}
				encryptedMediaBuffer = encryptBuffer(decryptedMediaBuffer);
				if (encryptedMediaBuffer == null)
				{
					return getSendFrameErrorEncryptionFailed();
				}
				frame.addBuffer(encryptedMediaBuffer);
			}
			DataBuffer[] buffers = encryptedMediaBuffer.getDataBuffers();
			int length = buffers.Length;
			for (int f = 0; f < length; f++)
			{
				DataBuffer encryptedDataBuffer = buffers[f];
				sendEncryptedDataBuffer(encryptedDataBuffer);
			}
			return getSendFrameSuccess();
		}
		
		/// <summary>
		/// Data buffers and RTP headers are paired by index. A missing header, an exception or a
		/// null result fails the whole buffer with null, so no partial set is returned. The
		/// duration timer measures each encryptRtp call, which means doStart must have created it.
		/// </summary>
		private MediaBuffer encryptBuffer(MediaBuffer buffer)
		{
			SrtpContext c = this.__context;
			if (c == null)
			{
				return null;
			}
			DataBuffer[] bufferList = buffer.getDataBuffers();
			RtpPacketHeader[] headerList = buffer.getRtpHeaders();
			DataBuffer[] encryptedBufferArr = new DataBuffer[bufferList.Length];
			for (int f = 0; f < bufferList.Length; f++)
			{
				RtpPacketHeader h = headerList[f];
				if (h == null)
				{
					__log.error("Malformed RTP packet in frame. Transport cannot send.");
					return null;
				}
				DataBuffer encryptedDataBuffer = null;
				try
				{
					lock (encryptRtpLock)
					{
						try
						{
							__timer.beginSample();
							encryptedDataBuffer = c.encryptRtp(headerList[f], bufferList[f]);
						}
						finally
						{
							__timer.endSample();
						}
					}
				}
				catch (Exception ex)
				{
					__log.error(StringExtensions.format("Encrypt failed. Srtp transport cannot send: {0}", ex.Message));
					return null;
				}
				if (encryptedDataBuffer == null)
				{
					__log.error("Encrypt failed. Srtp transport cannot send.");
					return null;
				}
				encryptedBufferArr[f] = encryptedDataBuffer;
			}
			// The clone is marked encrypted and given the encrypted data buffers, one per input
			// buffer.
			MediaBuffer copy = buffer.clone();
			copy.getFormat().setIsEncrypted(true);
			copy.setDataBuffers(encryptedBufferArr);
			return copy;
		}
		
		/// <summary>
		/// Returns null when no context is set; the caller then sends nothing.
		/// </summary>
		private DataBuffer encryptRtcp(RtcpPacket[] packets)
		{
			SrtpContext c = this.__context;
			if (c != null)
			{
				lock (encryptRtcpLock)
				{
					return c.encryptRtcp((RtcpPacket[])packets);
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns false when there is no RTP transport, or when the test hook replaces the buffer
		/// with null; true means the buffer went to send.
		/// </summary>
		private bool sendEncryptedDataBuffer(DataBuffer encryptedDataBuffer)
		{
			Transport __rtpTransport = this.__rtpTransport;
			if (__rtpTransport == null)
			{
				return false;
			}
			
			// Swap out this RTP buffer with a test buffer if we have been set.
			IFunction1 tbtf = getTestSendingRtpBuffer();
			if (tbtf != null)
			{
				encryptedDataBuffer = (DataBuffer)tbtf.invoke(encryptedDataBuffer);
				if (encryptedDataBuffer == null)
				{
					return false;
				}
			}

			__rtpTransport.send(encryptedDataBuffer);
			return true;
		}
		
		/// <summary>
		/// The first timestamp is returned unchanged. Example: highest 4294967000 with counter 0,
		/// then timestamp 100 arrives. Since 4294967000 - 2147483648 &gt; 100, the counter becomes
		/// 1 and highest becomes 100, and the result is 4294967296 + 100. A late 4294967100 after
		/// that is more than 2147483648 above 100, so it uses counter - 1 = 0 and returns
		/// 4294967100, with state unchanged. With the counter at 0 that same branch gives -1 and a
		/// negative result.
		/// </summary>
		public virtual long getMediaFrameTimestamp(long timestamp)
		{
			if (highestTimestamp == -1)
			{
				highestTimestamp = timestamp;
				return timestamp;
			}
			long incrementor;
			if (highestTimestamp < 2147483648L)
			{
				if (timestamp - highestTimestamp > 2147483648L)
				{
					incrementor = (timestampRolloverCounter - 1) % 4294967296L;
				}
				else
				{
					incrementor = timestampRolloverCounter;
					highestTimestamp = Math.Max(highestTimestamp, timestamp);
				}
			}
			else
			{
				if (highestTimestamp - 2147483648L > timestamp)
				{
					incrementor = (timestampRolloverCounter + 1) % 4294967296L;
					highestTimestamp = timestamp;
					timestampRolloverCounter = incrementor;
				}
				else
				{
					incrementor = timestampRolloverCounter;
					highestTimestamp = Math.Max(highestTimestamp, timestamp);
				}
			}
			return 4294967296L * incrementor + timestamp;
		}
		
		/// <summary>
		/// A buffer that fails SRTCP decryption is logged as a warning and dropped.
		/// </summary>
		private void processReceiveRtcp(DataBuffer buffer)
		{
			SrtpContext c = this.__context;
			if (c != null)
			{
				RtcpPacket[] packets = c.decryptRtcp(buffer);
				if (packets == null)
				{
					__log.warn("Could not decrypt SRTCP packet.");
					return;
				}
				receiveDecryptedRtcp(packets);
			}
		}
		
		/// <summary>
		/// Checks run in order: context, open RTP transport, open RTCP transport, parameters,
		/// listener. A new encryption timer is created. Each handler is removed before it is added
		/// so that a repeated start leaves a single subscription.
		/// </summary>
		public override bool doStart()
		{
			if (__context == null)
			{
				__log.error("Parameters must be set prior to calling Start().");
				return false;
			}
			if (getRtpTransport().getIsClosed())
			{
				__log.error("Cannot start SRTP transport. Inner RTP transport is closed.");
				return false;
			}
			if (getRtcpTransport().getIsClosed())
			{
				__log.error("Cannot start SRTP transport. Inner RTCP transport is closed.");
				return false;
			}
			if (getParameters() == null)
			{
				__log.error("Cannot start SRTP transport. Parameters must be set.");
				return false;
			}
			if (getListener() == null)
			{
				__log.error("Cannot start SRTP transport. A Listener must be set.");
				return false;
			}
			__timer = Timers.getDurationTimer("SRTP Encrypt");
			__listener.removeOnReceiveRtp(new ReceiveRtpDelegate(this));
			__listener.addOnReceiveRtp(new ReceiveRtpDelegate(this));
			__listener.removeOnReceiveRtcp(new ReceiveRtcpDelegate(this));
			__listener.addOnReceiveRtcp(new ReceiveRtcpDelegate(this));
			return true;
		}
		
		/// <summary>
		/// Unsubscribes both handlers, destroys the context and the timer, and clears both
		/// parameter sets. setProtectionParameters has to be called again before the next start.
		/// </summary>
		public override bool doStop()
		{
			__listener.removeOnReceiveRtp(new ReceiveRtpDelegate(this));
			__listener.removeOnReceiveRtcp(new ReceiveRtcpDelegate(this));
			__context.destroy();
			__context = null;
			__localParameters = null;
			__remoteParameters = null;
			__timer.destroy();
			__timer = null;
			return true;
		}

		/* Test Hooks. */
		private IFunction1 _testReceivedRtpBuffer = null;
		private IFunction1 _testSendingRtpBuffer = null;

		/// <summary>
		/// Forwards RTP buffers from the listener to processReceiveRtp; the untyped invoke casts
		/// the argument to DataBuffer.
		/// </summary>
		internal class ReceiveRtpDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private SrtpTransport transport;

			internal ReceiveRtpDelegate(SrtpTransport transport)
			{
				this.transport = transport;
			}

			public virtual void invoke(DataBuffer buffer)
			{
				transport.processReceiveRtp(buffer);
			}

			/// <summary>
			/// Returns the same constant for every instance, so the separate delegate objects
			/// created for add and remove report the same id.
			/// </summary>
			public virtual string getId()
			{
				return "fm.mitavik.SrtpTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.processReceiveRtp";
			}

			public virtual void invoke(object obj)
			{
				invoke((DataBuffer)obj);
			}
		}

		/// <summary>
		/// Forwards RTCP buffers from the listener to processReceiveRtcp, with the same untyped
		/// cast.
		/// </summary>
		internal class ReceiveRtcpDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private SrtpTransport transport;

			internal ReceiveRtcpDelegate(SrtpTransport transport)
			{
				this.transport = transport;
			}

			public virtual void invoke(DataBuffer buffer)
			{
				transport.processReceiveRtcp(buffer);
			}

			public virtual string getId()
			{
				return "fm.mitavik.SrtpTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.processReceiveRtcp";
			}

			public virtual void invoke(object obj)
			{
				invoke((DataBuffer)obj);
			}
		}

	}
}
