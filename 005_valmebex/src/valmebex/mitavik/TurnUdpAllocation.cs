/*
 * Implements a relay allocation that receives and sends datagrams on its own socket, alongside a
 * UDP or TCP server socket, at least one of which must be given. startReceiving begins a loop.
 * Each datagram is passed to the receive callback with the sender's address, and the next receive
 * is issued only while the socket is open and the base allocation has not expired. sendData sends
 * through the same socket and reports failure through a Holder instead of throwing. close shuts
 * down the base allocation, the allocation socket and, when present, the TCP server socket.
 */
using System;

namespace valmebex.mitavik
{
	internal class TurnUdpAllocation : TurnAllocation
	{
		private DatagramSocket _udpServerSocket;
		/// <summary>
		/// May be null when a UDP server socket was supplied instead; close checks for null before
		/// closing it.
		/// </summary>
		private StreamSocket _tcpServerSocket;
		private DatagramSocket _socket;
		private Object _receivingLock;
		private bool _receiving;
		private IAction3 _onReceive;

		public virtual DatagramSocket getUdpServerSocket()
		{
			return this._udpServerSocket;
		}

		public virtual StreamSocket getTcpServerSocket()
		{
			return this._tcpServerSocket;
		}

		/// <summary>
		/// Fails with a RuntimeException wrapping a java.lang.Exception when both server sockets
		/// are null, when socket is null or when onReceive is null; the lock and flag are
		/// initialised before these checks.
		/// </summary>
		public TurnUdpAllocation(DatagramSocket udpServerSocket, StreamSocket tcpServerSocket, DataBuffer transactionId, DataBuffer reservation, DatagramSocket socket, TransportAddress clientAddress, string username, string realm, long lifetime, IAction3 onReceive, IAction1 onExpires) : base(transactionId, reservation, clientAddress, username, realm, lifetime, onExpires)
		{
			this._receivingLock = new java.lang.Object();
			this._receiving = false;
			if (udpServerSocket == null && tcpServerSocket == null)
			{
				java.lang.Exception exception = new java.lang.Exception("UDP and TCP server sockets cannot both be null.");
				throw new java.lang.RuntimeException(exception);
			}
			if (socket == null)
			{
				java.lang.Exception exception1 = new java.lang.Exception("Socket cannot be null.");
				throw new java.lang.RuntimeException(exception1);
			}
			if (onReceive == null)
			{
				java.lang.Exception exception2 = new java.lang.Exception("Receive callback cannot be null.");
				throw new java.lang.RuntimeException(exception2);
			}
			this.setUdpServerSocket(udpServerSocket);
			this.setTcpServerSocket(tcpServerSocket);
			this.setSocket(socket);
			this._onReceive = onReceive;
		}

		/// <summary>
		/// Only the first call starts the receive loop; repeated calls return without issuing
		/// another receive.
		/// </summary>
		public virtual void startReceiving()
		{
			Object receivingLock = this._receivingLock;
			lock (receivingLock)
			{
				if (this._receiving)
				{
					return;
				}
				this._receiving = true;
			}
			this.doReceive();
		}

		/// <summary>
		/// On success the holder is cleared and true is returned; on a java.lang.Exception the
		/// exception is stored in the holder and false is returned, while other exceptions
		/// propagate.
		/// </summary>
		public virtual bool sendData(DataBuffer buffer, TransportAddress remoteAddress, Holder exception)
		{
			bool sent;
			try
			{
				this.getSocket().send(buffer, remoteAddress.getIPAddress(), remoteAddress.getPort());
				exception.setValue(null);
				sent = true;
			}
			catch (System.Exception exception1)
			{
				java.lang.Exception ex = global::ikvm.runtime.Util.mapException(exception1) as java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				else
				{
					exception.setValue(ex);
					sent = false;
				}
			}
			return sent;
		}

		/// <summary>
		/// A static bridge that lets the nested action classes reach the private receiveSuccess.
		/// </summary>
		internal static void invokeReceiveSuccess(TurnUdpAllocation allocation, DataBuffer buffer, string remoteIPAddress, int remotePort)
		{
			allocation.receiveSuccess(buffer, remoteIPAddress, remotePort);
		}

		/// <summary>
		/// The failure itself is ignored; receiving simply continues, subject to the closed and
		/// expired checks in doReceive.
		/// </summary>
		private void receiveFailure(java.lang.Exception ex)
		{
			this.doReceive();
		}

		/// <summary>
		/// A new TransportAddress is built from each datagram's sender. A java.lang.Exception
		/// thrown by the callback is swallowed so that one bad datagram does not stop the loop.
		/// </summary>
		private void receiveSuccess(DataBuffer buffer, string remoteIPAddress, int remotePort)
		{
			try
			{
				TransportAddress transportAddress = new TransportAddress(remoteIPAddress, remotePort);
				this._onReceive.invoke(this, transportAddress, buffer);
			}
			catch (System.Exception exception1)
			{
				java.lang.Exception ex = global::ikvm.runtime.Util.mapException(exception1) as java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
			}
			this.doReceive();
		}

		public virtual DatagramSocket getSocket()
		{
			return this._socket;
		}

		public virtual bool getIsClosed()
		{
			return this.getSocket().getIsClosed();
		}

		/// <summary>
		/// Fresh action objects are created for every receive. If receiveAsync throws, the socket
		/// is closed, and doReceive then finds it closed and issues no further receives.
		/// </summary>
		private void receive()
		{
			try
			{
				this.getSocket().receiveAsync(new TurnUdpAllocation.ReceiveSuccessAction(this), new TurnUdpAllocation.ReceiveFailureAction(this));
			}
			catch (System.Exception exception1)
			{
				java.lang.Exception ex = global::ikvm.runtime.Util.mapException(exception1) as java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				else
				{
					if (Log.getIsDebugEnabled())
					{
						Log.debug(StringExtensions.format("Could not receive on allocation socket. {0}", java.lang.Throwable.instancehelper_getMessage(ex)));
					}
					this.getSocket().close();
					return;
				}
			}
		}

		/// <summary>
		/// The loop ends silently once the socket is closed or the allocation has expired, with no
		/// close callback of its own.
		/// </summary>
		private void doReceive()
		{
			if (!this.getIsClosed() && !this.getIsExpired())
			{
				this.receive();
			}
		}

		private void setUdpServerSocket(DatagramSocket value)
		{
			this._udpServerSocket = value;
		}

		private void setTcpServerSocket(StreamSocket value)
		{
			this._tcpServerSocket = value;
		}

		private void setSocket(DatagramSocket value)
		{
			this._socket = value;
		}

		/// <summary>
		/// The steps run in order inside one try: if the base close or the socket close throws, the
		/// later closes are skipped and only a warning is logged.
		/// </summary>
		public override void close()
		{
			try
			{
				base.close();
				this.getSocket().close();
				if (this.getTcpServerSocket() != null)
				{
					this.getTcpServerSocket().close();
				}
			}
			catch (System.Exception exception1)
			{
				java.lang.Exception ex = global::ikvm.runtime.Util.mapException(exception1) as java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				else
				{
					Log.warn("UDP allocation was unable to close all associated sockets.", ex);
					return;
				}
			}
		}

		/// <summary>
		/// Local and public addresses come from the allocation's own socket, not from either server
		/// socket.
		/// </summary>
		public override string getLocalIPAddress()
		{
			return this.getSocket().getLocalIPAddress();
		}

		public override int getLocalPort()
		{
			return this.getSocket().getLocalPort();
		}

		public override string getPublicIPAddress()
		{
			return this.getSocket().getPublicIPAddress();
		}

		internal static void invokeReceiveFailure(TurnUdpAllocation allocation, java.lang.Exception ex)
		{
			allocation.receiveFailure(ex);
		}

		/// <summary>
		/// Adapts the socket's three-argument success callback, unboxing the port before
		/// forwarding.
		/// </summary>
		internal class ReceiveSuccessAction : java.lang.Object, IActionDelegate3, IAction3
		{
			internal TurnUdpAllocation allocation;

			public virtual void invoke(DataBuffer buffer, string remoteIPAddress, java.lang.Integer remotePort)
			{
				TurnUdpAllocation.invokeReceiveSuccess(this.allocation, buffer, remoteIPAddress, remotePort.intValue());
			}

			internal ReceiveSuccessAction(TurnUdpAllocation allocation)
			{
				this.allocation = allocation;
			}

			public virtual string getId()
			{
				return "fm.mitavik.TurnUdpAllocation.receiveSuccess";
			}

			public virtual void invoke(object obj1, object obj2, object obj3)
			{
				this.invoke((DataBuffer)obj1, (string)obj2, (java.lang.Integer)obj3);
			}
		}

		/// <summary>
		/// Adapts the socket's one-argument failure callback; the untyped invoke casts its argument
		/// to java.lang.Exception.
		/// </summary>
		internal class ReceiveFailureAction : java.lang.Object, IActionDelegate1, IAction1
		{
			internal TurnUdpAllocation allocation;

			internal ReceiveFailureAction(TurnUdpAllocation allocation)
			{
				this.allocation = allocation;
			}

			public virtual void invoke(java.lang.Exception ex)
			{
				TurnUdpAllocation.invokeReceiveFailure(this.allocation, ex);
			}

			public virtual string getId()
			{
				return "fm.mitavik.TurnUdpAllocation.receiveFailure";
			}

			public virtual void invoke(object obj)
			{
				this.invoke((java.lang.Exception)obj);
			}
		}
	}
}
